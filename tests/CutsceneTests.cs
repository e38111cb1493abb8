/*
 * Drives the cutscene scripts through scenes that hold only what each test adds, advancing
 * simulated time with Run and checking text, activation and animator state at set moments. Every
 * test builds its scene with Scene or Load from Play, which resets the host and the GameManager
 * statics first, so results depend only on the lambda. Timings are pinned by checking just before
 * and just after a boundary. Several tests re-enable an object at the end to check that its
 * sequence starts again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class CutsceneTests : Play
{
    /// <summary>
    /// Each check sits just past a boundary. The first letter shows after the single frame that
    /// Scene runs, and the second shows by 0.06 s. By 1.18 s the second entry has begun while Car
    /// is still hidden. The object swap lands between 1.18 s and 1.38 s.
    /// </summary>
    [Fact]
    public void StoryIsTypedLetterByLetterEntryByEntryThenObjectsSwap()
    {
        Scene(() =>
        {
            var story = Add<CutSceneStory>("Story");
            // txt is a Text on the story's own object, so Find<Text>("Story") reads what the story
            // writes.
            story.txt = story.gameObject.AddComponent<Text>();
            story.Story = new[] { "Hey", "Go" };
            // Car starts inactive and Crowd active, so the check at 1.38 s shows that both lists
            // were applied.
            story.ObjectsToActivate = new[] { Obj("Car", null, false) };
            story.ObjectsToDeActivate = new[] { Obj("Crowd") };
        });
        Assert.Equal("H", Find<Text>("Story").text);
        Run(0.06f);
        Assert.Equal("He", Find<Text>("Story").text);
        Run(1.12f);
        Assert.Equal("G", Find<Text>("Story").text);
        Assert.False(Active("Car"));
        Run(0.2f);
        Assert.True(Active("Car") && !Active("Crowd"));
        // Disabling and re-enabling must restart from the first letter of the first entry instead
        // of resuming.
        Find("Story").SetActive(false);
        Find("Story").SetActive(true);
        Assert.Equal("H", Find<Text>("Story").text);
    }

    /// <summary>
    /// The instructions type an entry, show Next when it is done and move on when Return is
    /// pressed. Return on the last entry writes Objective into Current_Text, activates the listed
    /// objects and leaves Steps inactive. By 0.3 s the separate CutScene_Skip must have shown its
    /// Fade object, which was created inactive.
    /// </summary>
    [Fact]
    public void InstructionsStepOnNextAndReturnThenSetTheObjectiveAndSkipShowsTheFade()
    {
        Scene(() =>
        {
            var steps = Add<In_Game_Instructions>("Steps", Obj("Holder", Obj("Panel")));
            steps.Story = new[] { "Hi", "Yo" };
            steps.txt = Add<Text>("Text");
            steps.Current_Text = Add<Text>("Objective");
            steps.Objective = "Find the key";
            steps.NextBtn = Obj("Next", null, false);
            steps.ObjectToActivate = new[] { Obj("Key") };
            Add<CutScene_Skip>("Skip").FadeObj = Obj("Fade", Obj("Screen"), false);
        });
        Assert.False(Active("Key"));
        Run(0.2f);
        Assert.Equal("Hi", Find<Text>("Text").text);
        Assert.True(Active("Next"));
        Host.Press(KeyCode.Return);
        Run(0.1f);
        Assert.StartsWith("Y", Find<Text>("Text").text);
        Assert.True(Active("Fade"));
        Host.Press(KeyCode.Return);
        Host.Frame();
        Assert.Equal("Find the key", Find<Text>("Objective").text);
        Assert.True(Active("Key") && !Active("Steps"));
        Find("Steps").SetActive(true);
        Run(0.2f);
        Assert.Equal("Hi", Find<Text>("Text").text);
    }

    /// <summary>
    /// Each component acts on the Animator of its own object. Just past the 1 s WaitTime and
    /// TimeToStop, Changer's integer named by EventName equals Value and Stopper's speed is 0. By
    /// 7.05 s Random must have picked a Counter different from its first value of 1 to 4.
    /// </summary>
    [Fact]
    public void AnimatorsGetTheirValuesSpeedsAndTurnsInTime()
    {
        Scene(() =>
        {
            var changer = Add<Animator>("Changer").gameObject.AddComponent<CutSceneAnimEvent>();
            changer.EventName = "Speed";
            changer.Value = 2;
            changer.WaitTime = 1;
            Add<Animator>("Stopper").gameObject.AddComponent<CutSceneStopAnim>().TimeToStop = 1;
            var first = Add<Animator>("First").gameObject.AddComponent<CutSceneAnimator>();
            first.AnimSpeed = 0.5f;
            first.AnimToPlay = new[] { Add<Animator>("Second") };
            // Second starts disabled, so the final check shows that AnimStop enabled it and
            // disabled First.
            first.AnimToPlay[0].enabled = false;
            Add<Animator>("Random").gameObject.AddComponent<CutSceneRandomAnimation>();
        });
        Assert.Equal(0.5f, Find<Animator>("First").speed);
        int counter = Find<Animator>("Random").GetInteger("Counter");
        Assert.InRange(counter, 1, 4);
        Run(1.05f);
        Assert.Equal(2, Find<Animator>("Changer").GetInteger("Speed"));
        Assert.Equal(0, Find<Animator>("Stopper").speed);
        Run(6);
        Assert.NotEqual(counter, Find<Animator>("Random").GetInteger("Counter"));
        Find<CutSceneAnimator>("First").AnimStop();
        Assert.True(Find<Animator>("Second").enabled && !Find<Animator>("First").enabled);
    }

    /// <summary>
    /// The Title tween with delay 1 is still closed at 0.9 s and open at 1.1 s, when Instruction
    /// and Bus must also be shown. By 3.1 s CutSceneFade has hidden its own object.
    /// </summary>
    [Fact]
    public void DelayedTweenFadesAndPanelsPlayAndSwapInTime()
    {
        Scene(() =>
        {
            Add<EasyTween>("Title").gameObject.AddComponent<AnimDelay>().delay = 1;
            Add<Image>("Dialogues").gameObject.AddComponent<Dialogues_Panel>()._Instruction = Obj("Instruction", null, false);
            Add<Image>("CutFade").gameObject.AddComponent<CutSceneFade>().ObjectToactivate = new[] { Obj("Bus", null, false) };
            var end = Add<CutSceneAnim>("End");
            GameObject both = Obj("Both", null, false);
            end.ObjectToactivate = new[] { Obj("Shown", null, false), both };
            // Both is in the activate list and the deactivate list, and it must end inactive, so
            // deactivation comes after activation.
            end.ObjectToDeactivate = new[] { both };
            // StartAnim is created inactive so it acts only when the test enables it, after
            // spawnPoint is placed at (1, 2, 3).
            var start = Add<Starting_Anim>("StartAnim", null, false);
            start.CutScene = Obj("CutScene");
            start.spawnPoint = Obj("Spawn").transform;
            start.spawnPoint.position = new Vector3(1, 2, 3);
        });
        Run(0.9f);
        Assert.False(Find<EasyTween>("Title").open);
        Assert.False(Active("Bus"));
        Run(0.2f);
        Assert.True(Find<EasyTween>("Title").open);
        Assert.True(Active("Instruction") && Active("Bus"));
        Run(2);
        Assert.False(Active("CutFade"));
        Find<CutSceneAnim>("End").AnimEnd();
        Assert.True(Active("Shown") && !Active("Both"));
        Find("StartAnim").SetActive(true);
        Assert.Equal(new Vector3(1, 2, 3).ToString(), Find("CutScene").transform.position.ToString());
    }

    /// <summary>
    /// Two skip calls must still leave Speed at 0.025, so the halving happens only once.
    /// </summary>
    [Fact]
    public void SkipHalvesTheTypingSpeedOnce()
    {
        Scene(() => Add<AutoType>("Type").txt = Add<Text>("Text"));
        AutoType type = Find<AutoType>("Type");
        type.Btn_Skip();
        type.Btn_Skip();
        Assert.Equal(0.025f, type.Speed);
    }

    /// <summary>
    /// Instructions and FadeCall are created inactive so that GameManager.GM.Story can be set
    /// first. Btn_Next on the last entry activates Gameplay and, because invokeGameStart is set,
    /// starts the timer. FadeCall must raise fadeEvent and hide PlayerCar within 2.05 s.
    /// </summary>
    [Fact]
    public void LevelInstructionsStartTheGameAfterTheSwapAndFadeCallHidesTheCar()
    {
        Load(1, () =>
        {
            var instructions = Add<Instructions>("Instructions", null, false);
            instructions.UC = Find<UIController>("Canvas");
            instructions.txt = Add<Text>("Text");
            instructions.NextBtn = Obj("Next", null, false);
            // The list keeps a null entry, and Gameplay must still be shown and the timer started
            // after Btn_Next.
            instructions.ObjectToActivate = new[] { Obj("Gameplay"), null };
            instructions.invokeGameStart = true;
            var fade = Add<Fade_Call>("FadeCall", null, false);
            fade.DeactivatePlayerCar = true;
            fade.fadeEvent.AddListener(() => Debug.Log("faded"));
        });
        GameManager.GM.Story = new[] { "Go" };
        Find("Instructions").SetActive(true);
        Assert.False(Active("Gameplay"));
        Run(0.6f);
        Find<Instructions>("Instructions").Btn_Next();
        Assert.True(Active("Gameplay") && GameManager.GM.startTimer);
        Find("FadeCall").SetActive(true);
        Run(2.05f);
        Assert.True(Logged("faded"));
        Assert.False(Active("PlayerCar"));
        // Re-enabling with a new Story shows "Up", so the story is read again on each enable.
        GameManager.GM.Story = new[] { "Up" };
        Find("Instructions").SetActive(true);
        Run(0.1f);
        Assert.Equal("Up", Find<Text>("Text").text);
    }
}
