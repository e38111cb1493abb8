/*
 * On enable, starts a fade through GameManager.GM and waits two seconds before fading back. Inside
 * that dark window it can hide the player car and invokes fadeEvent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fade_Call : MonoBehaviour
{
    public CustomEvents fadeEvent;
    public bool DeactivatePlayerCar;

    private void OnEnable()
    {
        StartCoroutine(callFade());
    }

    IEnumerator callFade()
    {
        GameManager.GM.FadeToBlack();
        yield return new WaitForSeconds(2f);
        if(DeactivatePlayerCar)
        {
            GameManager.GM.PlayerCar.SetActive(false);
        }
        fadeEvent.Invoke();
        GameManager.GM.FadeFromBlack();
    }
}
