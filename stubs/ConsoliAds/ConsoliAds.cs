// Stand-in for the ConsoliAds ad service: prints what it is asked, shows no ad and never reports a
// rewarded video as watched.
using System;
using UnityEngine;

public class ConsoliAds
{
    static ConsoliAds instance;
    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

    public static event Action onRewardedVideoAdCompletedEvent;

    public void ShowInterstitial(int sceneIndex) { Debug.Log("ConsoliAds: ShowInterstitial(" + sceneIndex + "), no ad shown"); }
    public void ShowBanner(int sceneIndex) { Debug.Log("ConsoliAds: ShowBanner(" + sceneIndex + "), no ad shown"); }
    public void HideBanner() { Debug.Log("ConsoliAds: HideBanner()"); }
}
