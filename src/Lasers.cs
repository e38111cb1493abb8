/*
 * Loops a laser cycle from each enable: 5 to 7 quick blinks of 0.15 seconds off and on, then off
 * for 4 to 7 whole seconds, then on for 8 or 9 seconds before a new cycle starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lasers : MonoBehaviour
{
    public GameObject _Laser;

    private void OnEnable()
    {
        StartCoroutine(Laser());
    }

    IEnumerator Laser()
    {
        int BlinkTimes = Random.Range(5, 8);
        for (int i = 0; i < BlinkTimes; i++)
        {
            yield return new WaitForSeconds(0.15f);
            _Laser.SetActive(false);
            yield return new WaitForSeconds(0.15f);
            _Laser.SetActive(true);
        }
        yield return new WaitForSeconds(0.15f);
        _Laser.SetActive(false);
        yield return new WaitForSeconds(Random.Range(4, 8));
        _Laser.SetActive(true);
        yield return new WaitForSeconds(Random.Range(8, 10));
        StartCoroutine(Laser());
    }
}
