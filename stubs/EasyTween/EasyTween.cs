// Stand-in for the EasyTween UI animation package: each OpenCloseObjectAnimation flips the object
// between open (scale 1) and closed (scale 0), animating its scale over duration seconds. When its
// object is hidden, it goes back to the state and scale that it began with.
using System.Collections;
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    public bool open;
    public float duration = 0.5f;
    bool startOpen;
    Vector3 startScale;

    void Awake()
    {
        startOpen = open;
        startScale = transform.localScale;
    }

    void OnDisable()
    {
        open = startOpen;
        transform.localScale = startScale;
    }

    public void OpenCloseObjectAnimation()
    {
        open = !open;
        StopCoroutine("Animate");
        if (gameObject.activeInHierarchy) StartCoroutine("Animate");
        else transform.localScale = open ? new Vector3(1, 1, 1) : Vector3.zero;
    }

    IEnumerator Animate()
    {
        float from = transform.localScale.x, to = open ? 1 : 0;
        for (float t = 0; t < duration; )
        {
            yield return null;
            t += Time.unscaledDeltaTime;
            float s = from + (to - from) * Mathf.Clamp01(t / duration);
            transform.localScale = new Vector3(s, s, s);
        }
    }
}
