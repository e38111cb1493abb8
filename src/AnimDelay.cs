using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimDelay : MonoBehaviour
{
    public float delay;

    void Start()
    {
        StartCoroutine(StartAnim());
    }

    void Update()
    {

    }

    /// <summary>
    /// Started from Start, so the tween plays after delay seconds.
    /// </summary>
    public IEnumerator StartAnim()
    {
        yield return new WaitForSeconds(delay);
        GetComponent<EasyTween>().OpenCloseObjectAnimation();
    }
}
