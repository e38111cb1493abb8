/*
 * On enable, makes the first N level buttons interactable, where N is read from the
 * "LevelsUnlocked" preference and defaults to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelChecker : MonoBehaviour
{
    public GameObject[] Levels;

    private void OnEnable()
    {
        for(int i = 0;i < PlayerPrefs.GetInt("LevelsUnlocked",1);i++)
        {
            Levels[i].GetComponent<Button>().interactable = true;
        }
    }

    void Update()
    {

    }
}
