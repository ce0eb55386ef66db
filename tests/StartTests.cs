/*
 * Checks start-up and the command runner: first-launch defaults, prefs carried from one
 * Program.Main run to the next, playing from the menu without errors, and one error line per bad
 * command.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstLaunchSetsDefaultsAndShowsThem()
    {
        Menu();
        Run("show");
        foreach (string line in new[] { "scene MainMenu, time scale 1", "musicText: On", "soundText: On", "hapticText: On", "goldText: 500", "keyText: 0",
            "gold=500", "key=0", "maxNumber=32", "sound=1", "music=1", "haptic=1", "currentWaveLevel=1", "tutorial=0", "comboTutorial=0", "showMaxCharacter=1" })
        {
            // The trailing newline makes each expected line match up to its end, so gold=500
            // cannot pass on gold=5000.
            Assert.True(Output.Contains(line + "\n"), Output);
        }
    }

    [Fact]
    public void SavedPrefsCarryOverToTheNextRun()
    {
        // Each run works in a new, empty temporary directory.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        System.Console.SetIn(new StringReader("click musicTgl set_isOn false\nwait 0.1\nquit\n"));
        Program.Main();
        // Clearing the in-memory prefs leaves the second run only what the first one persisted.
        PlayerPrefs.values.Clear();
        System.Console.SetIn(new StringReader("show\n"));
        Program.Main();
        Assert.Contains("musicText: Off", Output);
        Assert.Contains("music=0", Output);
    }

    [Fact]
    public void PlayStoresItsTimeAndLoadsTheGameAndNoScriptThrowsInEitherScene()
    {
        Menu();
        Run("wait 5", "click menu OnPlayClicked", "wait 0.1", "show");
        Assert.Contains("scene GameScene", Output);
        Assert.Contains("waveComingText: Wave 1", Output);
        Assert.True(PlayerPrefs.HasKey("playClickTime"));
        Run("wait 5");
        // Five seconds in each scene must pass without a single error line.
        Assert.DoesNotContain("error", Output);
    }

    [Fact]
    public void AWrongObjectOrMethodPrintsOneErrorAndTheRunGoesOn()
    {
        Menu();
        // An unknown object, a misspelled method, an extra argument and an unknown key each print
        // one error, while show still runs and the menu stays up.
        Run("click nosuch Foo", "click menu OnPlayClickd", "click menu OnPlayClicked 1", "key F13", "show");
        Assert.Equal(4, Output.Split('\n').Count(l => l.StartsWith("error: ")));
        Assert.Contains("scene MainMenu", Output);
    }
}
