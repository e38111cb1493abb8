/*
 * Reads its pages from UC.GM.Story on each enable and shows them one at a time. Btn_Next types the
 * next entry into txt letter by letter, just as pressing Enter does while the grandparent is
 * active. When no entries remain, WinTrigger only sets GameManager.Level_Complete. Otherwise it
 * applies the object swaps, can raise GameManager.GM.GameStartEvent, and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Instructions : MonoBehaviour
{
    public UIController UC;
    private string[] Story;
    public Text txt;
    public GameObject NextBtn;
    private int CurrentIndex;
    public GameObject[] ObjectToActivate;
    public GameObject[] ObjectToDeActivate;

    public bool WinTrigger;
    public bool invokeGameStart;

    private void OnEnable()
    {
        // Story is read on enable and typed from its first entry.
        Story = UC.GM.Story;
        CurrentIndex = 0;
        for (int i = 0; i < ObjectToActivate.Length; i++)
        {
            // Null entries in either list are skipped, so empty slots cause no error.
            if (ObjectToActivate[i] != null)
            {
                ObjectToActivate[i].SetActive(false);
            }
        }
        Btn_Next();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (transform.parent.parent.gameObject.activeInHierarchy)
            {
                Btn_Next();
            }
        }
    }

    IEnumerator PlayText()
    {
        string CurrentWord = Story[CurrentIndex];
        CurrentIndex++;
        foreach (char letter in CurrentWord)
        {
            txt.text += letter;
            yield return new WaitForSeconds(0.05f);
        }
        NextBtn.SetActive(true);
    }

    public void Btn_Next()
    {
        // An empty Story goes straight to the finishing branch during OnEnable.
        if (CurrentIndex < Story.Length)
        {
            StopCoroutine("PlayText");
            txt.text = string.Empty;
            StartCoroutine("PlayText");
        }
        else
        {
            // With WinTrigger set, only the flag is set: no swaps are applied and the panel stays
            // active, so each later call sets the flag again.
            if (WinTrigger)
            {
                GameManager.Level_Complete = true;
            }
            else
            {
                for (int i = 0; i < ObjectToActivate.Length; i++)
                {
                    if (ObjectToActivate[i] != null)
                    {
                        ObjectToActivate[i].SetActive(true);
                    }
                }
                for (int i = 0; i < ObjectToDeActivate.Length; i++)
                {
                    if (ObjectToDeActivate[i] != null)
                    {
                        ObjectToDeActivate[i].SetActive(false);
                    }
                }
                if (invokeGameStart)
                {
                    GameManager.GM.GameStartEvent.Invoke();
                }
                gameObject.SetActive(false);
            }

        }
    }
}
