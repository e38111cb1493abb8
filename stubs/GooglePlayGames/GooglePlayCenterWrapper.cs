// Stand-in for the Google Play Games sign-in service: no player is ever signed in, so nothing is shown.
using UnityEngine;

public static class GooglePlayCenterWrapper
{
    public static void showAcievements() { Debug.Log("GooglePlayCenterWrapper: showAcievements(), no player is signed in"); }
    public static void showLeaderboard(string id) { Debug.Log("GooglePlayCenterWrapper: showLeaderboard(" + id + "), no player is signed in"); }
}
