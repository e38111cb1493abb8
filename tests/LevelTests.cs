using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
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
        GameManager.UC._Btn_Pause();
        string paused = Find<Text>("Txt_Timer").text;
        Run(1);
        Assert.Equal(paused, Find<Text>("Txt_Timer").text);
    }

    [Theory]
    [InlineData(75.437f, "01 : 15 : 44", 75)]
    [InlineData(59.995f, "00 : 59 : 00", 59)]
    public void TimerShowsMinutesSecondsHundredthsAndKeepsWholeSeconds(float time, string text, int whole)
    {
        Load(1);
        var format = typeof(GameManager).GetMethod("FormatTime", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal(text, format.Invoke(GameManager.GM, new object[] { time }));
        Assert.Equal(whole, GameManager.GM.intTime);
    }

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

        GameManager.UC.btn_Respawn();
        Assert.Equal(new Vector3(0, 3, 100).ToString(), car.transform.position.ToString());
        Assert.Equal(0, car.transform.eulerAngles.z, 2);
        Assert.Equal(0, car.GetComponent<Rigidbody>().velocity.magnitude);
    }
}
