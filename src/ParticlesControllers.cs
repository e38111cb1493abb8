/*
 * Each cycle waits 3 to 7 whole seconds, shows obj and runs animator at normal speed for five
 * seconds, then freezes the animator and hides obj before the next cycle starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticlesControllers : MonoBehaviour
{
    public GameObject obj;
    public Animator animator;

    private void OnEnable()
    {
        StartCoroutine(particlesControl());
    }

    IEnumerator particlesControl()
    {
        yield return new WaitForSeconds(Random.Range(3, 8));
        obj.SetActive(true);
        animator.speed = 1;
        yield return new WaitForSeconds(5);
        animator.speed = 0;
        obj.SetActive(false);
        StartCoroutine(particlesControl());
    }
}
