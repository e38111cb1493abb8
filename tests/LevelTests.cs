/*
 * Plays the level scene loaded by Load(1) through its start, timer, checkpoint, completion,
 * failure, pause and control flows. It checks the texts, panels, PlayerPrefs and log lines each
 * flow leaves behind. Collisions and key presses are injected through Host, and ad requests are
 * seen only as lines in Host.Log. A non-public formatter is reached by reflection. Level-ending
 * scripts are added on the fly by Win or inside the Load lambda, so one set of assertions covers
 * several triggers.
 */
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// PlayerCar is shown and the fade is partway through at 0.6 s. The start panel is up by 1.8 s,
    /// and by 5.8 s the fade is clear and the start button shown. After the press, 3.1 s pass yet
    /// the timer reads 00 : 02, so counting starts a little after the press.
    /// </summary>
    [Fact]
    public void LevelStartsWithItsTextsVehicleFadeAndStartPanelThenTimerRunsAndPauses()
    {
        Load(1);
        Assert.Equal("Reach the finish line", Find<Text>("Txt_Task").text);
        Assert.Equal("Chapter 1", Find<Text>("Txt_Chapter").text);
        Assert.Equal("0 / 3", Find<Text>("Txt_Score").text);
        Run(0.6f);
        Assert.True(Active("PlayerCar"));
        Assert.InRange(Find<CanvasRenderer>("FadeImage").GetAlpha(), 0.01f, 0.99f);
        Run(1.2f);
        Assert.True(Active("Level_Start"));
        Assert.StartsWith("The race", Find<Text>("Start_Screen").text);
        Run(4);
        Assert.Equal(0, Find<CanvasRenderer>("FadeImage").GetAlpha());
        Assert.True(Active("Btn_LevelStart"));

        GameManager.UC.Btn_LevelStart();
        Run(1.1f);
        Assert.False(Active("Level_Start"));
        Run(2);
        Assert.StartsWith("00 : 02 : ", Find<Text>("Txt_Timer").text);
        // Pausing must freeze the timer text through the next simulated second.
        GameManager.UC._Btn_Pause();
        string paused = Find<Text>("Txt_Timer").text;
        Run(1);
        Assert.Equal(paused, Find<Text>("Txt_Timer").text);
    }

    /// <summary>
    /// 75.437 s splits into 1 minute, 15 seconds and 43.7 hundredths, shown as 44, with intTime 75.
    /// 59.995 s has 99.5 hundredths, yet the expected text keeps 59 seconds and shows 00.
    /// </summary>
    [Theory]
    [InlineData(75.437f, "01 : 15 : 44", 75)]
    [InlineData(59.995f, "00 : 59 : 00", 59)]
    public void TimerShowsMinutesSecondsHundredthsAndKeepsWholeSeconds(float time, string text, int whole)
    {
        Load(1);
        // FormatTime is a non-public instance method, so it is invoked through reflection, and the
        // call must also store the whole seconds in intTime.
        var format = typeof(GameManager).GetMethod("FormatTime", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal(text, format.Invoke(GameManager.GM, new object[] { time }));
        Assert.Equal(whole, GameManager.GM.intTime);
    }

    /// <summary>
    /// Touching the checkpoint saves the restore point and hides the checkpoint within a frame. The
    /// car is then moved, rolled 40 degrees and given speed. Pressing E must place it at (0, 3,
    /// 100) with zero roll and zero velocity.
    /// </summary>
    [Fact]
    public void CheckpointSavesTheRestorePointOnceAndRespawnPutsTheCarAboveItUprightAtRest()
    {
        Load(1);
        Run(0.6f);
        GameObject car = Find("PlayerCar");
        Host.Contact(Find("Checkpoint"), "OnTriggerEnter", car);
        Host.Frame();
        Assert.False(Active("Checkpoint"));
        car.transform.position = new Vector3(5, 0, 130);
        car.transform.eulerAngles = new Vector3(0, 90, 40);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 20);

        Host.Press(KeyCode.E);
        Host.Frame();
        Assert.Equal(new Vector3(0, 3, 100).ToString(), car.transform.position.ToString());
        Assert.Equal(0, car.transform.eulerAngles.z, 2);
        Assert.Equal(0, car.GetComponent<Rigidbody>().velocity.magnitude);
    }

    /// <summary>
    /// Angles above 180 have 360 subtracted and the others are kept: 350 becomes -10, 190 becomes
    /// -170 and 30 stays 30.
    /// </summary>
    [Fact]
    public void RestorePointAnglesAreWrappedToPlusMinus180()
    {
        Load(1);
        Run(0.6f);
        Transform point = Scenes.Obj("Point").transform;
        point.eulerAngles = new Vector3(350, 190, 30);
        var position = Find<Car_Position>("PlayerCar");
        position.UpdatePosition(point);
        Assert.Equal(new Vector3(-10, -170, 30).ToString(), position.CarRotation.ToString());
    }

    /// <summary>
    /// The game and the panel are both hidden one frame after Level_Complete is set, and the panel
    /// appears 2.05 s later. About 3.05 s have passed since the timer started, so the text must
    /// show 03 seconds and position 1. Level 1 then unlocks level 2, three stars show, and the
    /// interstitial request follows within 0.2 s.
    /// </summary>
    [Fact]
    public void LevelCompleteHidesTheGameThenShowsTimePositionStarsUnlocksTheNextAndAsksForTheAd()
    {
        Load(1);
        GameManager.GM.timer(true);
        Run(1);
        GameManager.Level_Complete = true;
        Host.Frame();
        Assert.False(Active("InGame") || Active("Level_Complete"));
        Run(2.05f);
        Assert.True(Active("Level_Complete"));
        Assert.Matches(@"^00 : 03 : \d\d s\nYour Position is : 1$", Find<Text>("Txt_Level_Timer").text);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.True(Active("Star_3"));
        Run(0.2f);
        Assert.True(Logged("ShowInterstitial(4)"));
    }

    /// <summary>
    /// Twelve scenes are registered so each build index equals its level number. Completing level 1
    /// with 3 unlocked leaves 3, because only the highest unlocked level raises the count, and
    /// completing level 11 with 11 unlocked leaves 11.
    /// </summary>
    [Theory]
    [InlineData(3, 1, 3)]
    [InlineData(11, 11, 11)]
    public void OnlyTheHighestUnlockedLevelUnlocksTheNextUpToEleven(int unlocked, int buildIndex, int after)
    {
        for (int i = 0; i < 12; i++) Host.AddScene("Level-" + i, Scenes.Level);
        PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
        SceneManager.LoadScene(buildIndex);
        Host.Frame();
        GameManager.UC.LevelComplete();
        Assert.Equal(after, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    /// <summary>
    /// Enabling the complete panel turns stars on from intTime: 60 s gives three, 120 s gives two
    /// and 121 s gives one, so the limits are 60 and 120 seconds inclusive.
    /// </summary>
    [Theory]
    [InlineData(60, 3)]
    [InlineData(120, 2)]
    [InlineData(121, 1)]
    public void StarsFollowTheLevelTime(int seconds, int stars)
    {
        Load(1);
        GameManager.GM.intTime = seconds;
        Find("Level_Complete").SetActive(true);
        Assert.Equal(stars, new[] { "Star_1", "Star_2", "Star_3" }.Count(Active));
    }

    /// <summary>
    /// Adds one level-ending script, set up to win, to a new object named after the script, plus a
    /// Text named Text for the scripts that type. The two instruction scripts get an inactive Next
    /// button because they finish only through Btn_Next.
    /// </summary>
    static void Win(string script)
    {
        GameObject go = Scenes.Obj(script);
        Text text = Scenes.Add<Text>("Text");
        switch (script)
        {
            case "AutoObject": var auto = go.AddComponent<AutoObject>(); auto.Check_Win = true; auto.Time_ToWin = 1; break;
            case "WaitToWin": go.AddComponent<WaitToWin>(); break;
            case "CutSceneFade": go.AddComponent<Image>(); go.AddComponent<CutSceneFade>().Win = true; break;
            case "AutoType": var type = go.AddComponent<AutoType>(); type.txt = text; type.story = new[] { "Go" }; type.winTrigger = true; break;
            case "Instructions":
                var instructions = go.AddComponent<Instructions>();
                instructions.UC = Find<UIController>("Canvas"); instructions.txt = text; instructions.NextBtn = Scenes.Obj("Next", null, false); instructions.WinTrigger = true;
                break;
            case "In_Game_Instructions":
                var inGame = go.AddComponent<In_Game_Instructions>();
                inGame.Story = new[] { "Hi" }; inGame.txt = text; inGame.Current_Text = text; inGame.NextBtn = Scenes.Obj("Next", null, false); inGame.WinTrigger = true;
                break;
        }
    }

    [Theory]
    [InlineData("AutoObject")]
    [InlineData("WaitToWin")]
    [InlineData("CutSceneFade")]
    [InlineData("AutoType")]
    [InlineData("Instructions")]
    [InlineData("In_Game_Instructions")]
    public void WinningScriptsCompleteTheLevel(string script)
    {
        // Story is set inside the lambda, after Scenes.Level has made the GameManager, so scripts
        // that read it when enabled find one entry.
        Load(1, () => { GameManager.GM.Story = new[] { "Hi" }; Win(script); });
        Run(1);
        // SendMessage calls Btn_Next on either instruction type without naming it, and the other
        // scripts must win on their own within the 5.5 s total.
        if (script.Contains("Instructions")) Host.Objects.First(o => o.name == script).SendMessage("Btn_Next", null);
        Run(4.5f);
        Assert.True(Active("Level_Complete"));
    }

    /// <summary>
    /// Trigger must at once write the cause, set the animator's Hit to 1 and hide the game. The
    /// fade is about half done at 1 s, and the fail panel and its interstitial appear by 2.05 s. A
    /// second Trigger after that must leave the static Level_Failed false.
    /// </summary>
    [Fact]
    public void PoliceCatchShowsItsCauseFadesToBlackThenTheFailPanel()
    {
        Load(1, () =>
        {
            Scenes.Add<Animator>("Police").gameObject.AddComponent<PoliceTrigger>().Causes = new[] { "Caught by the police" };
        });
        Run(0.6f);
        Find<PoliceTrigger>("Police").Trigger();
        Host.Frame();
        Assert.Equal("Caught by the police", Find<Text>("Txt_Level_Failed").text);
        Assert.Equal(1, Find<Animator>("Police").GetInteger("Hit"));
        Assert.False(Active("InGame"));
        Run(1);
        Assert.InRange(Find<Image>("FadeImage").canvasRenderer.GetAlpha(), 0.4f, 0.6f);
        Run(1.05f);
        Assert.True(Active("Level_Fail"));
        Assert.True(Logged("ShowInterstitial(5)"));
        Find<PoliceTrigger>("Police").Trigger();
        Assert.False(GameManager.Level_Failed);
    }

    [Theory]
    [InlineData("FirePlaceTriggers", "You Are In a Fire")]
    [InlineData("CollisionAbleObjects", "You collided With HeliCopter")]
    [InlineData("AutoType", "Out of time")]
    public void FailingScriptsShowTheirCause(string script, string cause)
    {
        Load(1, () =>
        {
            GameObject go = Scenes.Obj(script);
            if (script == "FirePlaceTriggers") go.AddComponent<FirePlaceTriggers>().tagsToDetect.Add("Player");
            Scenes.Add<BoxCollider>("Wheel", Find("PlayerCar")).gameObject.tag = "Player";
            if (script == "CollisionAbleObjects") go.AddComponent<CollisionAbleObjects>().tagsToDetect.Add("Player");
            if (script == "AutoType")
            {
                var type = go.AddComponent<AutoType>();
                type.txt = go.AddComponent<Text>(); type.looseTrigger = true; type.looseCondition = "Out of time";
            }
        });
        Run(0.6f);
        GameManager.GM.timer(true);
        // The fire script gets a trigger contact and the others a collision contact. The fire
        // script then gets a second contact from the Wheel child, also tagged Player, yet exactly
        // one fail-ad line must be logged.
        Host.Contact(Find(script), script == "FirePlaceTriggers" ? "OnTriggerEnter" : "OnCollisionEnter", Find("PlayerCar"));
        if (script == "FirePlaceTriggers") Host.Contact(Find(script), "OnTriggerEnter", Find("Wheel"));
        Run(2.05f);
        Assert.Single(Host.Log, l => l.Contains("Level Fail ad"));
        Assert.Equal(cause, Find<Text>("Txt_Level_Failed").text);
        Assert.True(Active("Level_Fail"));
        // Fire and collision failures must leave PlayerCar untagged and the timer stopped, while
        // the AutoType failure keeps the tag and the timer running.
        Assert.Equal(script == "AutoType" ? "Player" : "Untagged", Find("PlayerCar").tag);
        Assert.Equal(script == "AutoType", GameManager.GM.startTimer);
    }

    /// <summary>
    /// Pausing sets timeScale to 0, hides InGame and the pause button, shows the pause panel and
    /// requests an interstitial on the next frame. Resuming restores timeScale and InGame at once.
    /// The pause button returns and the panel closes within 1.05 s, and a second pause must show
    /// Panel_Anim at full scale right away.
    /// </summary>
    [Fact]
    public void PauseStopsTimeAndResumesThenSceneButtonsReloadOrOpenTheMenu()
    {
        Load(1);
        Run(0.1f);
        GameManager.UC._Btn_Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("Level_Pause"));
        Assert.False(Active("InGame") || Active("Btn_Pause"));
        Host.Frame();
        Assert.True(Logged("ShowInterstitial(3)"));
        GameManager.UC.Btn_Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("InGame"));
        Run(1.05f);
        Assert.True(Active("Btn_Pause"));
        Assert.False(Active("Level_Pause"));
        GameManager.UC._Btn_Pause();
        Assert.Equal(1, Find("Panel_Anim").transform.localScale.x);

        GameManager before = GameManager.GM;
        // Restart reloads the level, so a new GameManager replaces the old one.
        GameManager.UC.Btn_Restart();
        Host.Frame();
        Assert.NotSame(before, GameManager.GM);
        Assert.Equal("Level-1", SceneManager.GetActiveScene().name);

        // Btn_Next shows the loading panel and reaches the menu scene within 0.1 s, where the
        // level select panel is expected by 7.1 s.
        GameManager.UC.Btn_Next();
        Assert.True(Active("Level_Load"));
        Run(0.1f);
        Assert.Equal("1-Menu", SceneManager.GetActiveScene().name);
        Run(7);
        Assert.True(Active("LevelSelectPanel"));

        SceneManager.LoadScene(1);
        Host.Frame();
        GameManager.UC.Btn_MainMenu();
        Run(0.1f);
        Assert.True(Active("MainMenuPanel"));
    }

    /// <summary>
    /// switchControl toggles between steering arrows and wheel, starting with the arrows. Switch
    /// toggles useTilt and the button sprite, and tilt mode hides the arrows. ChangeFoucs moves an
    /// object under FocusPanel and shows that panel, and RemoveFoucus hides it again. Keys C and V
    /// hide and restore the canvas and the cursor.
    /// </summary>
    [Fact]
    public void ControlsSwitchSteeringAndPedalsMoveFocusAndShowOrHideTheCanvas()
    {
        Load(1, () => Scenes.Add<ShowHideMouse>("Mouse")._Canvas = Find<Canvas>("Canvas"));
        UIController ui = GameManager.UC;
        ui.switchControl();
        Assert.True(Active("SteeringArrows") && !Active("SteeringWheel"));
        ui.switchControl();
        Assert.True(Active("SteeringWheel") && !Active("SteeringArrows"));

        ui.Switch();
        Assert.True(GameManager.GM.useTilt);
        Assert.Equal("CarButtons", Find<Image>("Btn_Switch").sprite.name);
        Assert.True(Active("TiltRaceBtn") && !Active("RaceBtn") && !Active("SteeringArrows"));
        ui.Switch();
        Assert.Equal("Tilt", Find<Image>("Btn_Switch").sprite.name);
        Assert.True(Active("RaceBtn") && !Active("TiltRaceBtn"));

        GameObject dialogues = Find("Dialogues");
        GameManager.ChangeFoucs(dialogues);
        Assert.True(Active("FocusPanel"));
        Assert.Equal("FocusPanel", dialogues.transform.parent.name);
        ui.RemoveFoucus(dialogues);
        Assert.False(Active("FocusPanel"));

        Host.Press(KeyCode.C);
        Host.Frame();
        // Hiding leaves the canvas alpha at 0.001 rather than 0.
        Assert.Equal(0.001f, Find<CanvasGroup>("Canvas").alpha);
        Assert.False(Cursor.visible);
        Host.Press(KeyCode.V);
        Host.Frame();
        Assert.Equal(1, Find<CanvasGroup>("Canvas").alpha);
        Assert.True(Cursor.visible);
    }
}
