/*
 * On enable, fades this object's Image to black and swaps the listed objects on and off under the
 * dark screen. It then fades back, sets GameManager.Level_Complete when Win is set, and
 * deactivates itself once the fade out has had two seconds to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneFade : MonoBehaviour
{
    public GameObject[] ObjectToactivate;
    public GameObject[] ObjectToDeactivate;
    public bool Win;

    private void OnEnable()
    {
        StartCoroutine("Activate");
    }

    void Update()
    {

    }

    public IEnumerator Activate()
    {
        // The cross-fade lasts two seconds but only one is waited, so the swap happens about
        // halfway in; FadeFromBlack then sets alpha straight to full before fading out.
        FadeToBlack(this.gameObject.GetComponent<Image>());
        yield return new WaitForSeconds(1f);
        for(int i = 0;i < ObjectToactivate.Length; i++)
        {
            ObjectToactivate[i].SetActive(true);
        }
        for (int i = 0; i < ObjectToDeactivate.Length; i++)
        {
            ObjectToDeactivate[i].SetActive(false);
        }
        FadeFromBlack(this.gameObject.GetComponent<Image>());
        if (Win)
        {
            GameManager.Level_Complete = true;
        }
        yield return new WaitForSeconds(2f);
        this.gameObject.SetActive(false);
    }

    void FadeToBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(0.0f);
        blackScreen.CrossFadeAlpha(1.0f, 2f, false);
    }

    void FadeFromBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(1.0f);
        blackScreen.CrossFadeAlpha(0.0f, 2f, false);
    }
}
