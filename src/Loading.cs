/*
 * Runs a timed splash sequence. After five seconds it fades to black, then swaps Disclaimer for
 * AccountLogo. It waits seven seconds, fades again, and deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public GameObject Disclaimer;
    public GameObject AccountLogo;
    public Image FadeScreen;

    private void OnEnable()
    {
        StartCoroutine("_Loading");
    }

    IEnumerator _Loading()
    {
        yield return new WaitForSeconds(5f);
        FadeToBlack();
        yield return new WaitForSeconds(2.5f);
        Disclaimer.SetActive(false);
        AccountLogo.SetActive(true);
        yield return new WaitForSeconds(7f);
        FadeToBlack();
        yield return new WaitForSeconds(2.5f);
        this.gameObject.SetActive(false);
    }

    void FadeToBlack()
    {
        FadeScreen.color = Color.black;
        FadeScreen.canvasRenderer.SetAlpha(0.0f);
        FadeScreen.CrossFadeAlpha(1.0f, 2f, false);
        // Each fade to black schedules its own fade back 2.5 seconds later, matching the
        // coroutine's 2.5-second waits, so each swap lands at about the moment the screen starts
        // to clear.
        Invoke("FadeFromBlack", 2.5f);
    }

    void FadeFromBlack()
    {
        FadeScreen.color = Color.black;
        FadeScreen.canvasRenderer.SetAlpha(1.0f);
        FadeScreen.CrossFadeAlpha(0.0f, 2f, false);
    }
}
