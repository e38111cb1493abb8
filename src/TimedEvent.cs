/*
 * Each time the object is enabled, invokes triggerEvent once after waitTime seconds.
 */
using UnityEngine;
using System.Collections;


public class TimedEvent : MonoBehaviour {

    public float waitTime;
    public CustomEvents triggerEvent;


	void OnEnable () {
        StartCoroutine(_wait());
    }

    IEnumerator _wait()
    {
        yield return new WaitForSeconds(waitTime);
        triggerEvent.Invoke();
    }

}
