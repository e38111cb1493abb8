/*
 * Runs the menu scene through its splash, loading, level select, link, rate prompt and quit flows.
 * It also checks a scene holding only a Loading component and reads PlayerPrefsX directly.
 * GameManager.MenuScreen and PlayerPrefs values such as LevelsUnlocked are set before Load(0), and
 * the checks that follow depend on them. The SC_Manager rate prompt is followed across scene loads
 * to confirm that one instance carries over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Reads whether the level select button for the given level can be pressed.
    /// </summary>
    static bool Interactable(int level) { return Find<Button>("Level_" + level).interactable; }

    /// <summary>
    /// With MenuScreen empty the menu opens on the splash. The disclaimer gives way to the logo by
    /// 5.1 s. By 14.1 s the main menu and its environment are shown, both ad requests are logged,
    /// and the Play tween is open at full scale.
    /// </summary>
    [Fact]
    public void SplashShowsDisclaimerThenLogoThenMainMenuWithItsAdsAndTweens()
    {
        Load(0);
        Assert.True(Active("Disclaimer"));
        Run(5.1f);
        Assert.False(Active("Disclaimer"));
        Assert.True(Active("AccountLogo"));
        Run(9);
        Assert.False(Active("SplashPanel"));
        Assert.True(Active("MainMenuPanel") && Active("MainMenuEnvironment"));
        Assert.True(Logged("ShowInterstitial(0)") && Logged("ShowBanner(8)"));
        Assert.True(Find<EasyTween>("Btn_Play").open);
        Assert.Equal(1, Find("Btn_Play").transform.localScale.x);
    }

    /// <summary>
    /// Counts over 1100 frames how often the fade screen goes from clear to black, which must
    /// happen exactly twice before the component hides its own object.
    /// </summary>
    [Fact]
    public void LoadingAloneDipsToBlackTwiceAndHidesItself()
    {
        Scene(() =>
        {
            Loading loading = Scenes.Add<Loading>("Loading");
            loading.Disclaimer = Scenes.Obj("Disclaimer", loading.gameObject);
            loading.AccountLogo = Scenes.Obj("AccountLogo", loading.gameObject, false);
            loading.FadeScreen = Scenes.Add<Image>("FadeScreen");
        });
        int dips = 0;
        // Starting in the black state keeps the first black frames from counting as a dip.
        bool black = true;
        for (int i = 0; i < 1100; i++)
        {
            Host.Frame();
            float alpha = Find<Image>("FadeScreen").canvasRenderer.GetAlpha();
            if (!black && alpha > 0.99f) dips++;
            // Between 0.01 and 0.99 the last state is kept, so a fade counts once, only when it
            // reaches black.
            black = alpha > 0.99f ? true : alpha < 0.01f ? false : black;
        }
        Assert.Equal(2, dips);
        Assert.False(Active("Loading"));
    }

    /// <summary>
    /// With three levels unlocked, Play shows Loading_1 by 2 s and level select by 8 s, where
    /// buttons 1 and 3 can be pressed and button 4 cannot. LevelLoader raises RatePopUpCounter at
    /// once, hides the banner behind Loading_2 and loads build index 1 by 7.1 s.
    /// </summary>
    [Fact]
    public void PlayLeadsThroughLoadingToLevelSelectBackToMenuAndLevelLoaderLoadsTheLevel()
    {
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        GameManager.MenuScreen = "MainMenu";
        Load(0);
        Assert.True(Active("MainMenuPanel"));
        Find<MenuControllers>("MenuControllers").BtnPlay();
        Run(2);
        Assert.True(Active("Loading_1"));
        Assert.False(Active("MainMenuPanel"));
        Run(6);
        Assert.True(Active("LevelSelectPanel"));
        Assert.True(Interactable(1) && Interactable(3));
        Assert.False(Interactable(4));

        Find<MenuControllers>("MenuControllers").BtnBack();
        Run(1.1f);
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("LevelSelectPanel"));

        Find<MenuControllers>("MenuControllers").LevelLoader(1);
        Assert.Equal(1, GameManager.RatePopUpCounter);
        Run(1.1f);
        Assert.True(Active("Loading_2"));
        Assert.True(Logged("HideBanner()"));
        Run(6);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Each link call logs an OpenURL line, and Rateus stores RateClicked as 1. After NotNow the
    /// rate panel is still up at 0.5 s and gone by 0.8 s, while _RatePanelRate hides it at once.
    /// </summary>
    [Fact]
    public void MenuLinksOpenTheirAddressesSaveTheRateAndExitQuits()
    {
        GameManager.MenuScreen = "MainMenu";
        Load(0);
        var menu = Find<MenuControllers>("MenuControllers");
        menu.Rateus();
        menu.Moregames();
        menu.Policy_Btn();
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.busgame"));
        Assert.True(Logged("OpenURL https://example.com/more-games") && Logged("OpenURL https://example.com/privacy"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateClicked"));

        Find("RatePanel").SetActive(true);
        menu.RatePanel_NotNow();
        Assert.True(GameManager.DontShowPop);
        Run(0.5f);
        Assert.True(Active("RatePanel"));
        Run(0.3f);
        Assert.False(Active("RatePanel"));
        Find("RatePanel").SetActive(true);
        menu._RatePanelRate();
        Assert.False(Active("RatePanel"));

        menu.ExitFromMain();
        Assert.True(Host.Quit);
    }

    /// <summary>
    /// With two levels unlocked and the menu opening on level select, the prompt is up by 6.1 s.
    /// Under timeScale 0, NotNow disables the rate button and still closes the prompt and restores
    /// the button within 1.1 s.
    /// </summary>
    [Fact]
    public void RateUsOpensOnArrivalAtTwoLevelsClosesAfterARealSecondAndOutlivesSceneLoads()
    {
        PlayerPrefs.SetInt("LevelsUnlocked", 2);
        GameManager.MenuScreen = "LevelSelect";
        Load(0);
        SC_Manager rateUs = SC_Manager.SC_Instance;
        Run(6.1f);
        Assert.True(Active("RPU_Root"));
        Assert.True(Find<EasyTween>("RPU_Panel").open);

        Time.timeScale = 0;
        rateUs.RPU_NotNow();
        Assert.False(Find<Button>("RPU_RateButton").interactable);
        Run(1.1f);
        Assert.False(Active("RPU_Root"));
        Assert.True(Find<Button>("RPU_RateButton").interactable);
        Time.timeScale = 1;

        // Loading the level and then the menu must keep the same SC_Manager and exactly one object
        // with that name.
        SceneManager.LoadScene(1);
        Run(0.1f);
        SceneManager.LoadScene(0);
        Run(0.1f);
        Assert.Same(rateUs, SC_Manager.SC_Instance);
        Assert.Single(Host.Objects, o => o.name == "SC_Manager");

        // RPU_RateUS saves isShowRateUs as false at once and opens the store link about a second
        // later.
        rateUs.RPU_RateUS();
        Assert.False(PlayerPrefsX.GetBool("isShowRateUs", true));
        Run(1.1f);
        Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.busgame"));
    }

    /// <summary>
    /// The first three calls leave the prompt hidden, and the fourth shows it and resets
    /// PlayedLevelsCount to 0. With isShowRateUs saved as false and two levels unlocked, a further
    /// call must not show it.
    /// </summary>
    [Fact]
    public void RateUsShowsEveryFourthTimeAndNeverOnceRated()
    {
        Load(0);
        SC_Manager rateUs = SC_Manager.SC_Instance;
        for (int i = 0; i < 3; i++)
        {
            rateUs.RateUsPanelEvent();
            Assert.False(Active("RPU_Root"));
        }
        rateUs.RateUsPanelEvent();
        Assert.True(Active("RPU_Root"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayedLevelsCount"));

        Find("RPU_Root").SetActive(false);
        PlayerPrefsX.SetBool("isShowRateUs", false);
        PlayerPrefs.SetInt("LevelsUnlocked", 2);
        rateUs.RateUsPanelEvent();
        Assert.False(Active("RPU_Root"));
    }

    /// <summary>
    /// The default applies only to a missing key: a stored 2 reads as false, and a value saved by
    /// SetBool(true) reads back as true.
    /// </summary>
    [Fact]
    public void PlayerPrefsXDefaultsOnlyWhenNeverSaved()
    {
        Assert.True(PlayerPrefsX.GetBool("flag", true));
        PlayerPrefs.SetInt("flag", 2);
        Assert.False(PlayerPrefsX.GetBool("flag", true));
        PlayerPrefsX.SetBool("flag", true);
        Assert.True(PlayerPrefsX.GetBool("flag"));
    }
}
