/*
 * Each time the object is enabled, schedules turning one array of objects on and another off, each
 * after its own delay in seconds and only when its flag is set.
 */
using UnityEngine;

public class ActivateDeactive : MonoBehaviour
{
    [Header("----- Activate -----")]
    public bool _b_Activate;
    public float _f_ActivateAfter;
    public GameObject[] ActivaeObjects;

    [Space(10)]
    [Header("----- De Activate -----")]
    public bool _b_DeActivate;
    public float _f_DeActivateAfter;
    public GameObject[] DeActivaeObjects;


    // Use this for initialization
    void OnEnable()
    {
        if (_b_Activate)
        {
            // Invoke finds the method by its name string, so renaming either method silently stops
            // the call.
            Invoke("ObjectToActivate", _f_ActivateAfter);
        }
        if (_b_DeActivate)
        {
            Invoke("ObjectToDeActivate", _f_DeActivateAfter);
        }
    }


    public void ObjectToActivate()
    {
        for (int i = 0; i < ActivaeObjects.Length; i++)
        {
            ActivaeObjects[i].SetActive(true);
        }
    }
    public void ObjectToDeActivate()
    {
        for (int i = 0; i < DeActivaeObjects.Length; i++)
        {
            DeActivaeObjects[i].SetActive(false);
        }
    }
}
