/*
 * One and a half seconds after each enable, flips Lights_Obj ten times at 0.15-second steps and
 * then leaves it off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shoot_ : MonoBehaviour
{
    public GameObject Lights_Obj;

    private void OnEnable()
    {
        StartCoroutine(CameraLights());
    }

    IEnumerator CameraLights()
    {
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < 10; i++)
        {
            // The toggle reads activeInHierarchy, so while a parent is inactive every step sets
            // the object active.
            Lights_Obj.SetActive(!Lights_Obj.activeInHierarchy);
            yield return new WaitForSeconds(0.15f);
        }
        Lights_Obj.SetActive(false);
    }
}
