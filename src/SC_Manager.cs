/*
 * Keeps one instance alive across scenes to decide when to show the rate-us panel and to handle
 * its two buttons. The show flag, the unlocked-level count and the played count all live in
 * PlayerPrefs. Both buttons are disabled, play the panel's animation, wait one unscaled second,
 * then hide the root and enable the buttons again. Rating also saves the flag that stops the panel
 * and opens the store page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class SC_Manager : MonoBehaviour
{
    public static SC_Manager SC_Instance = null;

    [Header("========== RateUsPanel ==========")]
    public GameObject RPU_Root;
    public GameObject RPU_Panel;
    public GameObject RPU_RateButton;
    public GameObject RPU_NotNowButton;

    int LevelsUnlocked = 0;
    int RPU_LevelsPlayed = 0;

    [Header("========== ExitPanel ==========")]

    GameManager GM;
    bool ShowRateUs = true;

    private void Start()
    {
        // A later copy destroys itself, so the first instance stays the only one.
        if (SC_Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        SC_Instance = this;
        DontDestroyOnLoad(gameObject);

        ShowRateUs = PlayerPrefsX.GetBool("isShowRateUs", true);

        LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked", 1);
        RPU_LevelsPlayed = PlayerPrefs.GetInt("PlayedLevelsCount", 0);
    }

    private void Update()
    {

    }

    // Example Yes Event
    public void EP_YesEvent()
    {
        Application.Quit();
    }

    // Rate US
    public void RateUsPanelEvent()
    {
        // Re-reads PlayerPrefs on each call rather than relying on the values cached at Start.
        ShowRateUs = PlayerPrefsX.GetBool("isShowRateUs", true);
        LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked", 1);
        RPU_LevelsPlayed = PlayerPrefs.GetInt("PlayedLevelsCount", 0);

        if (ShowRateUs)
        {
            // While exactly two levels are unlocked, the panel opens on every call and the played
            // count is left unchanged.
            if (LevelsUnlocked == 2)
            {
                RPU_Root.SetActive(true);
                RPU_Panel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
            }
            else if (RPU_LevelsPlayed >= 3)
            {
                // From 0, calls raise the count to 1, 2 and 3 without showing the panel; the
                // fourth call finds 3, resets the count to 0 and shows it.
                RPU_LevelsPlayed = 0;
                PlayerPrefs.SetInt("PlayedLevelsCount", RPU_LevelsPlayed);
                RPU_Root.SetActive(true);
                RPU_Panel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
            }
            else
            {
                RPU_LevelsPlayed++;
                PlayerPrefs.SetInt("PlayedLevelsCount", RPU_LevelsPlayed);
            }
        } 
    }

    // RPU Not Now (Action)
    public void RPU_NotNow()
    {
        // Disabling both buttons stops a second press from starting another coroutine during the
        // animation.
        RPU_NotNowButton.GetComponent<Button>().interactable = false;
        RPU_RateButton.GetComponent<Button>().interactable = false;

        RPU_Panel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        StartCoroutine("RPU_NotNowWait");
    }
    IEnumerator RPU_NotNowWait()
    {
        // Real-time waiting still finishes when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1);

        RPU_Root.SetActive(false);

        RPU_NotNowButton.GetComponent<Button>().interactable = true;
        RPU_RateButton.GetComponent<Button>().interactable = true;
    }

    // RPU Rate US (Action)
    public void RPU_RateUS()
    {
        RPU_NotNowButton.GetComponent<Button>().interactable = false;
        RPU_RateButton.GetComponent<Button>().interactable = false;

        RPU_Panel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        StartCoroutine("RPU_RateUsWait");
    }
    IEnumerator RPU_RateUsWait()
    {
        // The flag is saved before the wait, so it is already stored when the store page opens.
        PlayerPrefsX.SetBool("isShowRateUs", false);

        yield return new WaitForSecondsRealtime(1);

        RPU_Root.SetActive(false);
        RPU_NotNowButton.GetComponent<Button>().interactable = true;
        RPU_RateButton.GetComponent<Button>().interactable = true;

        Rate();
    }

    void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busgame");
    }

}
