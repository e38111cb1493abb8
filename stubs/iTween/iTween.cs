// Stand-in for the iTween animation package: RotateTo turns an object's x, y or z angle to the
// value given, linearly over "time" seconds.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    int axis;
    float from, to, time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.axis = args.ContainsKey("x") ? 0 : args.ContainsKey("y") ? 1 : 2;
        tween.to = (float)args[tween.axis == 0 ? "x" : tween.axis == 1 ? "y" : "z"];
        tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        tween.from = Angle(target.transform.eulerAngles, tween.axis);
    }

    static float Angle(Vector3 angles, int axis) { return axis == 0 ? angles.x : axis == 1 ? angles.y : angles.z; }

    void Update()
    {
        elapsed += Time.deltaTime;
        float angle = from + (to - from) * Mathf.Clamp01(elapsed / time);
        Vector3 e = transform.eulerAngles;
        transform.eulerAngles = new Vector3(axis == 0 ? angle : e.x, axis == 1 ? angle : e.y, axis == 2 ? angle : e.z);
        if (elapsed >= time) enabled = false;
    }
}
