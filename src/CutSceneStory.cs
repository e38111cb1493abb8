/*
 * Types each Story entry into txt one character every 0.05 seconds, with a one-second pause and a
 * cleared text between entries. After the last entry it activates and deactivates the listed
 * objects. Each entry is played by a new PlayText coroutine started from the previous one, with
 * CurrentIndex as the shared position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneStory : MonoBehaviour
{
    public string[] Story;
    public Text txt;
    private int CurrentIndex;
    public GameObject[] ObjectsToActivate;
    public GameObject[] ObjectsToDeActivate;

    private void OnEnable()
    {
        // Each enable types the story again from its first entry.
        CurrentIndex = 0;
        txt.text = string.Empty;
        StartCoroutine("PlayText");
    }

    void Update()
    {

    }

    IEnumerator PlayText()
    {
        string CurrentWord = Story[CurrentIndex];
        foreach (char letter in CurrentWord)
        {
            txt.text += letter;
            yield return new WaitForSeconds(0.05f);
        }
        CurrentIndex++;
        // Once the index passes the end, the final entry stays on screen while the object swaps
        // run.
        if (CurrentIndex < Story.Length)
        {
            yield return new WaitForSeconds(1f);
            txt.text = string.Empty;
            StartCoroutine("PlayText");
        }
        else
        {
            for(int i = 0;i < ObjectsToActivate.Length; i++)
            {
                ObjectsToActivate[i].SetActive(true);
            }
            for (int i = 0; i < ObjectsToDeActivate.Length; i++)
            {
                ObjectsToDeActivate[i].SetActive(false);
            }
        }
    }
}
