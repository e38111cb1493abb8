/*
 * Each enable spawns the next prefab from Cars, wrapping back to the first after the last. It then
 * repeats every eight seconds by starting a fresh coroutine each round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarSpawner : MonoBehaviour
{
    public GameObject[] Cars;
    public int currentIndex;

    private void OnEnable()
    {
        StartCoroutine(instantiateCar());
    }

    public IEnumerator instantiateCar()
    {
        Instantiate(Cars[currentIndex]);
        currentIndex++;
        if (currentIndex == Cars.Length)
        {
            currentIndex = 0;
        }
        yield return new WaitForSeconds(8);
        StartCoroutine(instantiateCar());
    }
}
