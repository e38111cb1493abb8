/*
 * Drives the Animator's "Counter" integer with random values from 1 to 4, never the value it
 * already holds. It changes at once when the value is 0, and otherwise every seven seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneRandomAnimation : MonoBehaviour
{
    private Animator Anim;
    private int Previous;

    void Start()
    {
        Anim = GetComponent<Animator>();

        StartCoroutine("Change_Anim");
    }

    void Update()
    {

    }

    IEnumerator Change_Anim()
    {
        Previous = Anim.GetInteger("Counter");
        if (Previous == 0)
        {
            Anim.SetInteger("Counter", Random_Num(Previous));
        }

        else
        {
            yield return new WaitForSeconds(7f);
            Anim.SetInteger("Counter", Random_Num(Previous));
        }
        StartCoroutine("Change_Anim");
    }

    int Random_Num(int Previous)
    {
        int Number;
        // With int bounds, Random.Range excludes the upper bound, so Number is 1 to 4; a draw
        // equal to Previous is redrawn by recursion.
        Number = Random.Range(1, 5);
        if (Number == Previous)
        {
            return Random_Num(Previous);
        }
        else
        {
            return Number;
        }
    }
}
