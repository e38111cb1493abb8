/*
 * Runs the menu scene as timed panel changes under a shared fade screen. Awake chooses the entry
 * from the static GameManager.MenuScreen: "MainMenu" opens the menu, "LevelSelect" passes through
 * the first loading panel to level selection, and any other value plays the splash. The first two
 * choices then clear the value. Button handlers start coroutines that fade to black, swap panels
 * after FadeWaitTime and request ads, and LevelLoader ends in a scene load. FadeToBlack schedules
 * its own FadeFromBlack, so every fade to black clears again without a separate call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuControllers : MonoBehaviour
{
    public GameObject MainMenuPanel;
    public GameObject LevelSelectPanel;
    public GameObject SplashPanel;
    public GameObject RatePanel;
    public GameObject RatePopUp;
    public Image FadeScreen;
    public GameObject Loading_1;
    public GameObject Loading_2;
    public GameObject[] MenuButtons;
    public GameObject Disclaimer;
    public GameObject AccountLogo;

    public string Privacy_Link;
    public string Account_Link;
    public string Rate_Link;

    public GameObject MainMenuEnvironment;

    /// <summary>
    /// FadeWaitTime sets both the cross-fade length and the delay before the automatic fade back,
    /// and the transitions wait the same time before swapping panels, so the swap lands on a fully
    /// black screen.
    /// </summary>
    public float FadeWaitTime = 1;
    public float LoadingTime = 5f;

    private void Awake()
    {
        if (GameManager.MenuScreen == "MainMenu")
        {
            MainMenuEnvironment.SetActive(true);
            MainMenuPanel.SetActive(true);
            Menu_Anims();
            StartCoroutine(mainMenuAd());
            GameManager.MenuScreen = string.Empty;
        }
        else if (GameManager.MenuScreen == "LevelSelect")
        {
            StartCoroutine(Laoading_To_LevelSelection());
            GameManager.MenuScreen = string.Empty;
        }
        else
        {
            SplashPanel.SetActive(true);
            StartCoroutine("_Loading");
        }
        FadeFromBlack();
    }

    public void BtnPlay()
    {
        Menu_Anims();
        StartCoroutine("MainMenu_To_LevelSelection");
    }

    public void Rateus()
    {
        // The "RateClicked" preference is set to 1 before the store page opens, with Rate_Link
        // appended as the app id.
        PlayerPrefs.SetInt("RateClicked", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Rate_Link);
    }

    public void Moregames()
    {
        Application.OpenURL(Account_Link);
    }

    public void Policy_Btn()
    {
        Application.OpenURL(Privacy_Link);
    }

    public void BtnBack()
    {
        StartCoroutine("LevelSelection_To_MainMenu");
    }

    /// <summary>
    /// levelIndex is passed on to SceneManager.LoadScene as a build index; the static rate pop-up
    /// counter is incremented first.
    /// </summary>
    public void LevelLoader(int levelIndex)
    {
        GameManager.RatePopUpCounter++;
        StartCoroutine("LevelSelection_To_GamePlay", levelIndex);
    }


    public IEnumerator Laoading_To_LevelSelection()
    {
        Loading_1.SetActive(true);
        StartCoroutine(loading1Ad());
        yield return new WaitForSeconds(LoadingTime);

        FadeToBlack();
        yield return new WaitForSeconds(FadeWaitTime);
        Loading_1.SetActive(false);
        LevelSelectPanel.SetActive(true);
        MainMenuEnvironment.SetActive(true);
        Rate_Pop_Checker();
        Menu_Anims();
    }

    IEnumerator loading1Ad()
    {
        // The zero-second wait defers the ad call to a later frame instead of running it inside
        // the calling coroutine.
        yield return new WaitForSeconds(0);
        Debug.Log("Loading_1 ad");
        ConsoliAds.Instance.ShowInterstitial(1);
    }
    public IEnumerator MainMenu_To_LevelSelection()
    {
        yield return new WaitForSeconds(0.75f);
        FadeToBlack();
        yield return new WaitForSeconds(FadeWaitTime);
        Loading_1.SetActive(true);
        MainMenuPanel.SetActive(false);
        StartCoroutine(loading1Ad());
        yield return new WaitForSeconds(LoadingTime);

        // The second fade to black hides the change from the loading panel to level selection, and
        // the automatic fade back reveals it.
        FadeToBlack();
        yield return new WaitForSeconds(FadeWaitTime);
        Loading_1.SetActive(false);
        LevelSelectPanel.SetActive(true);
        MainMenuEnvironment.SetActive(true);
        Rate_Pop_Checker();
        Menu_Anims();
    }

    public IEnumerator LevelSelection_To_MainMenu()
    {
        FadeToBlack();
        yield return new WaitForSeconds(FadeWaitTime);
        LevelSelectPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        StartCoroutine(mainMenuAd());
        FadeFromBlack();
    }

    public IEnumerator LevelSelection_To_GamePlay(int LevelIndex)
    {
        FadeToBlack();
        yield return new WaitForSeconds(FadeWaitTime);
        Loading_2.SetActive(true);
        LevelSelectPanel.SetActive(false);
        StartCoroutine(loading2Ad());
        yield return new WaitForSeconds(LoadingTime);
        FadeToBlack();
        yield return new WaitForSeconds(FadeWaitTime);
        SceneManager.LoadScene(LevelIndex);
    }

    IEnumerator loading2Ad()
    {
        yield return new WaitForSeconds(0);
        Debug.Log("Loading_2 ad");
        ConsoliAds.Instance.ShowInterstitial(2);
        ConsoliAds.Instance.HideBanner();
    }

    /// <summary>
    /// The splash uses fixed waits rather than FadeWaitTime, so how dark the screen is at each swap
    /// depends on that field. With the default of 1, the fade back has already started when the
    /// swap happens at the two-second mark.
    /// </summary>
    IEnumerator _Loading()
    {
        yield return new WaitForSeconds(3f);
        FadeToBlack();
        yield return new WaitForSeconds(2f);
        Disclaimer.SetActive(false);
        AccountLogo.SetActive(true);
        yield return new WaitForSeconds(7f);
        FadeToBlack();
        yield return new WaitForSeconds(2f);
        SplashPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        MainMenuEnvironment.SetActive(true);
        StartCoroutine(mainMenuAd());
        Menu_Anims();
    }

    IEnumerator mainMenuAd()
    {
        yield return new WaitForSeconds(0);
        Debug.Log("Main menu ad");
        ConsoliAds.Instance.ShowInterstitial(0);
        ConsoliAds.Instance.ShowBanner(8);
    }

    void FadeToBlack()
    {
        FadeScreen.color = Color.black;
        FadeScreen.canvasRenderer.SetAlpha(0.0f);
        FadeScreen.CrossFadeAlpha(1.0f, FadeWaitTime, false);
        Invoke("FadeFromBlack", FadeWaitTime);
    }

    void FadeFromBlack()
    {
        FadeScreen.color = Color.black;
        FadeScreen.canvasRenderer.SetAlpha(1.0f);
        FadeScreen.CrossFadeAlpha(0.0f, FadeWaitTime, false);
    }

    /// <summary>
    /// Every entry in MenuButtons needs an EasyTween component.
    /// </summary>
    public void Menu_Anims()
    {
        for (int i = 0; i < MenuButtons.Length; i++)
        {
            MenuButtons[i].GetComponent<EasyTween>().OpenCloseObjectAnimation();
        }
    }

    public void RatePanel_Close()
    {
        StartCoroutine(_RatePanelClose());
    }
    public void RatePanel_NotNow()
    {
        // "Not now" also sets the static GameManager.DontShowPop flag before running the same
        // closing tween.
        GameManager.DontShowPop = true;
        StartCoroutine(_RatePanelClose());
    }

    IEnumerator _RatePanelClose()
    {
        // Closing plays the pop-up's tween and waits 0.75 seconds for it before hiding the panel.
        RatePopUp.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSeconds(0.75f);
        RatePanel.SetActive(false);
    }

    public void _RatePanelRate()
    {
        PlayerPrefs.SetInt("RateClicked", 1);
        StartCoroutine(_RatePanelClose());
        // RatePanel is hidden at once here, so the delayed SetActive(false) from the close
        // coroutine repeats a state already set.
        RatePanel.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Rate_Link);
    }

    /// <summary>
    /// Whether the rate panel appears is decided by SC_Manager.SC_Instance.RateUsPanelEvent, which
    /// runs on each arrival at level selection.
    /// </summary>
    public void Rate_Pop_Checker()
    {
        SC_Manager.SC_Instance.RateUsPanelEvent();
    }

    public void ExitFromMain()
    {
        FindObjectOfType<exit>().Exit();
    }
}
