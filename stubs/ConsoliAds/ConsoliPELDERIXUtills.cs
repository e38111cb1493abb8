// Stand-in for the ConsoliAds utility wrapper: prints what it is asked, shows no ad and opens nothing.
using UnityEngine;

public static class ConsoliPELDERIXUtills
{
    static void Print(string call) { Debug.Log("ConsoliPELDERIXUtills: " + call + ", nothing shown"); }

    public static void showBanner() { Print("showBanner()"); }
    public static void hideBanner() { Print("hideBanner()"); }
    public static void showExitAd() { Print("showExitAd()"); }
    public static void logScreen(string screen) { Print("logScreen(" + screen + ")"); }
    public static void showRewardedVideo() { Print("showRewardedVideo()"); }
    public static void showAd(int sceneIndex) { Print("showAd(" + sceneIndex + ")"); }
    public static void sendFeedbackEmail() { Print("sendFeedbackEmail()"); }
    public static void openRateApp() { Print("openRateApp()"); }
}
