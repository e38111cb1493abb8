/*
 * Tests for screenshot capture, repeating local notifications and a purchase and service example
 * script. The tests check results through files written to disk and through lines in Host.Log.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Scenes;

public class ServiceTests : Play
{
    [Fact]
    public void ScreenshotsAreNumberedOnAndTheNumberOutlivesARestart()
    {
        // The working directory moves to a fresh temp folder so that the screenshots are written
        // there.
        string folder = Directory.CreateTempSubdirectory().FullName, current = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(folder);
        try
        {
            Scene(() => Add<CaptureScreen>("Capture"));
            Host.Click();
            Host.Frame();
            Host.Press(KeyCode.K);
            Host.Frame();
            Assert.True(File.Exists("Screenshot1.png") && File.Exists("Screenshot2.png"));
            // The reset keeps prefs, and the test expects the numbering to continue at 3 rather
            // than restart at 1.
            Host.Reset(prefs);
            Scene(() => Add<CaptureScreen>("Capture"));
            Host.Click();
            Host.Frame();
            Assert.True(File.Exists("Screenshot3.png"));
        }
        finally
        {
            // The old directory is restored first, so the temp folder is no longer the working
            // directory when it is deleted.
            Directory.SetCurrentDirectory(current);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void RepeatingNotificationGoesToTheAndroidBridgeInMillisecondsOnlyWithAText()
    {
        Scene(() =>
        {
            var notification = Add<LocalNotification>("Notification");
            notification.EnableLocalNotification = true;
            notification.NotificationText = "Come back";
            notification.HoursDelay = 24;
            // Silent has no text, so exactly one notification call is expected.
            Add<LocalNotification>("Silent").EnableLocalNotification = true;
        });
        Assert.Single(Host.Log, l => l.Contains("SetRepeatingNotification"));
        // The delay is 24 hours × 3,600,000 ms = 86,400,000 ms.
        Assert.True(Logged("net.agasper.unitynotification.UnityNotificationManager.SetRepeatingNotification(1, 86400000, Game, Come back, Come back, 86400000, 1, 1, 1, app_icon, app_icon, 16729156, com.unity3d.player.UnityPlayerActivity)"));
    }

    [Fact]
    public void PurchaseIsAnsweredUnpaidAndServiceCallsReachTheirStandIns()
    {
        Scene(() => Add<exampleScript>("Example"));
        var example = Find<exampleScript>("Example");
        example.purchaseIAppItem();
        // The purchase is expected to be reported as cancelled, never as a success.
        Assert.True(Logged("Purchase Cancelled with SKU::com.pelderix.head.shooter.american.city.sniper.coin_pack1"));
        Assert.False(Logged("Purchase Success"));
        example.showExitAd();
        example.showPauseAd();
        example.sendFeedbackEmail();
        example.rateApp();
        example.showAcievements();
        example.showLeaderboard();
        // Each expected call string is also passed as the failure message, so a failed check names
        // the missing call.
        foreach (string call in new[] { "showExitAd()", "logScreen(showExitAd)", "showAd(3)", "sendFeedbackEmail()", "openRateApp()", "showAcievements(), no player", "showLeaderboard(), no player" })
            Assert.True(Logged(call), call);
    }
}
