using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install: no prefs, time running, the shop on its first page and no chest given yet.
/// Scenes are loaded with the example's builders and driven with its commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        System.Console.SetOut(output);
        // The last test's scene runs its last frame and goes before anything is reset.
        SceneManager.AddBuilder("Empty", () => { });
        SceneManager.LoadScene("Empty");
        Engine.Step();
        PlayerPrefs.values.Clear();
        Time.timeScale = 1;
        ScrollSnapBase.currentPage = 0;
        Boss.chestGenerated = false;
        Scenes.Register();
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    /// <summary>Saves the prefs, given as "key=number", then opens the app on MainMenu.</summary>
    protected void Menu(params string[] prefs)
    {
        foreach (string pref in prefs)
        {
            string[] pair = pref.Split('=');
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        Scenes.Load("MainMenu");
    }

    /// <summary>Opens the app and plays: GameScene, started.</summary>
    protected void Play(params string[] prefs)
    {
        Menu(prefs);
        Run("click menu OnPlayClicked");
        Engine.Step();
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static T Get<T>(string name)
    {
        return Scenes.Find(name).GetComponent<T>();
    }

    protected static bool Active(string name)
    {
        return Scenes.Find(name)?.activeInHierarchy == true;
    }
}
