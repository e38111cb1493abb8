using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine afresh, with its own PlayerPrefs file, and the game's statics as at launch.</summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();

    protected Play()
    {
        Host.Reset(prefs);
        GameManager.MenuScreen = "";
        GameManager.Level_Complete = GameManager.Level_Failed = GameManager.DontShowPop = false;
        GameManager.RatePopUpCounter = 0;
        GameManager.LevelFailed_Cause = null;
    }

    public void Dispose() { File.Delete(prefs); }

    /// <summary>Registers the build's scenes, the level with extra objects, and loads build index scene.</summary>
    protected static void Load(int scene, Action extra = null)
    {
        Host.AddScene("1-Menu", Scenes.Menu);
        Host.AddScene("Level-1", () => { Scenes.Level(); if (extra != null) extra(); });
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>A scene holding only what build makes.</summary>
    protected static void Scene(Action build)
    {
        Host.AddScene("Level-1", build);
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    protected static GameObject Find(string name) { return Host.Objects.Last(o => o.name == name); }
    protected static T Find<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static bool Active(string name) { return Host.Objects.Any(o => o.name == name && o.activeInHierarchy); }
    protected static bool Logged(string text) { return Host.Log.Any(l => l.Contains(text)); }
    protected static void Run(float seconds) { Host.Run(seconds); }
}
