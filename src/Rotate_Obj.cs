/*
 * Each time the object is enabled, starts a separate iTween rotation for every enabled axis toward
 * its chosen local angle, taking five seconds at constant speed.
 */
using UnityEngine;

public class Rotate_Obj : MonoBehaviour
{
  
    public bool rotateX;
	public float Rotate_Xvalue;
    public bool rotateY;
    public float Rotate_Yvalue;
    public bool rotateZ;
	public float Rotate_Zvalue;

	void OnEnable () {
        if (rotateX)
            iTween.RotateTo(gameObject, iTween.Hash("x", Rotate_Xvalue, "time", 5f, "islocal", true, "easetype", iTween.EaseType.linear));

        if (rotateY)
            iTween.RotateTo(gameObject, iTween.Hash("y", Rotate_Yvalue, "time", 5f, "islocal", true, "easetype", iTween.EaseType.linear));

        if (rotateZ)
            iTween.RotateTo(gameObject, iTween.Hash("z", Rotate_Zvalue, "time", 5f, "islocal", true, "easetype", iTween.EaseType.linear));
    }
}
