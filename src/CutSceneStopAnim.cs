/*
 * TimeToStop seconds after Start, freezes this object's Animator on its current frame by setting
 * its speed to zero while leaving it enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneStopAnim : MonoBehaviour
{
    public float TimeToStop;

    void Start()
    {
        StartCoroutine("StopAnim");
    }

    void Update()
    {

    }

    public IEnumerator StopAnim()
    {
        yield return new WaitForSeconds(TimeToStop);
        this.gameObject.GetComponent<Animator>().speed = 0f;
    }
}
