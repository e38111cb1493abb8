/*
 * On enable, fades this object's Image from transparent to black over one second and activates
 * _Instruction when that wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogues_Panel : MonoBehaviour
{
    public GameObject _Instruction;

    private void OnEnable()
    {
        StartCoroutine("FadeToBlack_Wait");
    }

    void Update()
    {

    }

    void FadeToBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(0.0f);
        // CrossFadeAlpha works on the canvas renderer's alpha rather than the color, so the color
        // stays black while the alpha goes from 0 to 1.
        blackScreen.CrossFadeAlpha(1.0f, 1, false);
    }

    void FadeFromBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(1.0f);
        blackScreen.CrossFadeAlpha(0.0f, 1, false);
    }

    IEnumerator FadeToBlack_Wait()
    {
        FadeToBlack(this.gameObject.GetComponent<Image>());
        yield return new WaitForSeconds(1f);
        _Instruction.SetActive(true);
    }
}
