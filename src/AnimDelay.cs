using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimDelay : MonoBehaviour
{
    public float delay;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Nothing here starts this coroutine; a caller must use StartCoroutine to apply the delay.
    /// </summary>
    public IEnumerator StartAnim()
    {
        yield return new WaitForSeconds(delay);
        GetComponent<EasyTween>().OpenCloseObjectAnimation();
    }
}
