using System;
using System.IO;
using UnityEngine;
using TMPro;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew in a folder of its own, which holds its saves and input.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly string previous = Directory.GetCurrentDirectory();
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;

    protected SceneTest()
    {
        Directory.SetCurrentDirectory(folder);
        Host.Reset();
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(previous);
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Starts the game scene again on the saves kept so far, and runs its first frame.
    /// </summary>
    protected static void StartGame()
    {
        Host.Reset();
        Scenes.GameScene();
        Host.Frame();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Find<TMP_Text>(name).text;
    protected static bool Shown(string name) => GameObject.Find(name).activeSelf;
}
