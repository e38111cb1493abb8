/*
 * TimeToWait seconds after Start, or after any StartBeep call, the rigidbody becomes dynamic with
 * gravity, gets an upward and spinning kick, and the explosion is shown. Fire follows two seconds
 * later, and three seconds after that the listed objects are swapped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TruckExplode : MonoBehaviour
{
    public float TimeToWait;
    private Rigidbody R_body;
    public GameObject ExplosionObj;
    public GameObject Fire;
    public GameObject[] ObjectsToActivate;
    public GameObject[] ObjectsToDeactivate;

    void Start()
    {
        R_body = GetComponent<Rigidbody>();
        StartBeep();
    }

    public void StartBeep()
    {
        StartCoroutine("_Wait");
    }

    IEnumerator _Wait()
    {
        yield return new WaitForSeconds(TimeToWait);
        StartCoroutine("Car_Explosion");
    }

    IEnumerator Car_Explosion()
    {
        R_body.isKinematic = false;
        ExplosionObj.SetActive(true);
        R_body.useGravity = true;
        // VelocityChange ignores mass, so the body gains 7 units per second along its own up axis
        // and an angular velocity of 7 on x and z whatever its weight.
        R_body.AddForce(transform.up * 7f, ForceMode.VelocityChange);
        R_body.AddTorque(new Vector3(7f, 0f, 7f), ForceMode.VelocityChange);
        yield return new WaitForSeconds(2f);
        Fire.SetActive(true);
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < ObjectsToActivate.Length; i++)
        {
            ObjectsToActivate[i].SetActive(true);
        }
        for (int i = 0; i < ObjectsToDeactivate.Length; i++)
        {
            ObjectsToDeactivate[i].SetActive(false);
        }
    }
}
