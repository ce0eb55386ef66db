using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the game's scripts. It loads the prefs saved in the working folder,
/// builds MainMenu, then reads one command a line, echoes it and runs it, saving the prefs when they change.
/// </summary>
public static class Program
{
    const string PrefsFile = "PlayerPrefs.txt";

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        bool running = true;
        Application.quitting += () => running = false;
        if (File.Exists(PrefsFile))
        {
            foreach (string[] pair in File.ReadAllLines(PrefsFile).Select(l => l.Split('=', 2)))
            {
                if (int.TryParse(pair[1], out int number))
                {
                    PlayerPrefs.SetInt(pair[0], number);
                }
                else
                {
                    PlayerPrefs.SetString(pair[0], pair[1]);
                }
            }
        }
        Scenes.Register();
        Scenes.Load("MainMenu");
        string[] saved = Save(new string[0]);
        string command;
        while (running && (command = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + command);
            Commands.Run(command);
            saved = Save(saved);
        }
        if (running)
        {
            Application.Quit();
            Save(saved);
        }
    }

    static string[] Save(string[] saved)
    {
        string[] prefs = Commands.Prefs();
        if (!prefs.SequenceEqual(saved))
        {
            File.WriteAllLines(PrefsFile, prefs);
        }
        return prefs;
    }
}
