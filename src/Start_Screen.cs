/*
 * On enable, types every Story line into txt at one character per 0.05 seconds, with a newline
 * between lines and a 0.75-second pause after each, then activates FadeObj. Story comes from
 * UC.GM.Starting_Story unless Use_End is set, in which case this class does not assign it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Start_Screen : MonoBehaviour
{
    public UIController UC;
    private string[] Story;
    public Text txt;
    public GameObject FadeObj;
    public bool Use_End;

    private void OnEnable()
    {
        if (!Use_End)
        {
            Story = UC.GM.Starting_Story;
        }
        StartCoroutine("PlayText");
    }

    IEnumerator PlayText()
    {
        for (int i = 0; i < Story.Length; i++)
        {
            if (i != 0)
            {
                txt.text += "\n";
            }
            string CurrentWord = Story[i];
            foreach (char letter in CurrentWord)
            {
                txt.text += letter;
                yield return new WaitForSeconds(0.05f);
            }
            yield return new WaitForSeconds(0.75f);
        }
        FadeObj.SetActive(true);
    }
}
