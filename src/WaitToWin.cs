/*
 * Three seconds after each enable, marks the level complete through the static
 * GameManager.Level_Complete flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaitToWin : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine("Wait");
    }

    void Update()
    {

    }

    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(3f);
        GameManager.Level_Complete = true;
    }
}
