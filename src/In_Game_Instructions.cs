/*
 * Works as a paged text panel. Btn_Next types the next Story entry into txt one character at a
 * time. Once every entry has been shown, it applies the object swaps, writes Objective into
 * Current_Text and hides itself, also setting GameManager.Level_Complete when WinTrigger is set.
 * Pressing Enter acts like Btn_Next while the grandparent object is active in the hierarchy.
 * OnEnable resets the page and hides the objects that will be shown at the end, so each enable
 * replays from the first entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class In_Game_Instructions : MonoBehaviour
{
    public string[] Story;
    public Text txt;
    public GameObject NextBtn;
    private int CurrentIndex;
    public GameObject[] ObjectToActivate;
    public GameObject[] ObjectToDeActivate;
    public string Objective;
    public Text Current_Text;

    public bool WinTrigger;

    private void OnEnable()
    {
        Current_Text.text = string.Empty;
        CurrentIndex = 0;
        for (int i = 0; i < ObjectToActivate.Length; i++)
        {
            ObjectToActivate[i].SetActive(false);
        }
        Btn_Next();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            if(transform.parent.parent.gameObject.activeInHierarchy)
            {
                Btn_Next();
            }
        }
    }

    IEnumerator PlayText()
    {
        string CurrentWord = Story[CurrentIndex];
        // CurrentIndex advances before typing, so Btn_Next compares against the next page; with
        // three entries, the fourth call finds 3 and finishes.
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
        if (CurrentIndex < Story.Length)
        {
            // Stopping the running coroutine first lets a press skip the rest of the current page,
            // and clearing the text makes the new page start empty.
            StopCoroutine("PlayText");
            txt.text = string.Empty;
            StartCoroutine("PlayText");
        }
        else
        {
            if(WinTrigger)
            {
                for (int i = 0; i < ObjectToActivate.Length; i++)
                {
                    ObjectToActivate[i].SetActive(true);
                }
                for (int i = 0; i < ObjectToDeActivate.Length; i++)
                {
                    ObjectToDeActivate[i].SetActive(false);
                }
                Current_Text.text = Objective;
                GameManager.Level_Complete = true;
                gameObject.SetActive(false);
            }
            else
            {
                for (int i = 0; i < ObjectToActivate.Length; i++)
                {
                    ObjectToActivate[i].SetActive(true);
                }
                for (int i = 0; i < ObjectToDeActivate.Length; i++)
                {
                    ObjectToDeActivate[i].SetActive(false);
                }
                Current_Text.text = Objective;
                gameObject.SetActive(false);
            }

        }
    }
}
