/*
 * Turns one text line into an action on the running game. Run switches on the first word. click
 * invokes a method on a named object or one of its components, matched by name and argument count.
 * key, wait and page change engine state and run frames, and show prints what the screen holds.
 * Every exception, even one from an invoked game method, ends in Run's catch.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// A player's commands, one a line: what a click, a key, a swipe or a wait does in the engine, and a look at the
/// screen. An error prints one line and the run goes on.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces add no words; a blank line gives no words,
        // FirstOrDefault returns null and nothing runs.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    Click(words);
                    break;
                case "key":
                    // A missing word or an unknown key name throws here, and the catch below
                    // prints it.
                    Input.Press(Enum.Parse<KeyCode>(words[1]));
                    Engine.Step();
                    break;
                case "wait":
                    // Seconds become frames at 60 per second, rounded: wait 0.5 gives 30 steps,
                    // wait 0.01 gives 0.6 and so 1. Each step advances scaled time by
                    // timeScale/60.
                    double frames = Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                    for (int i = 0; i < frames; i++)
                    {
                        Engine.Step();
                    }
                    break;
                case "page":
                    ScrollSnapBase.currentPage = int.Parse(words[1]);
                    Engine.Step();
                    break;
                case "show":
                    if (words.Length > 1)
                    {
                        ShowObject(words[1]);
                    }
                    else
                    {
                        Show();
                    }
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("error: unknown command " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
    }

    public static string[] Prefs()
    {
        // Each pref becomes a key=value line; Program writes these lines to its file and compares
        // the arrays to skip unchanged saves.
        return PlayerPrefs.values.Select(p => p.Key + "=" + p.Value).ToArray();
    }

    /// <summary>
    /// What a button's click event does: calls the method or property setter on the object or one of its
    /// components, then runs the frame. Engine messages such as OnTriggerEnter2D come the same way.
    /// </summary>
    static void Click(string[] words)
    {
        GameObject target = Existing(words[1]);
        // The object itself is tried before its components, and the first receiver with a match
        // takes the call.
        foreach (object receiver in target.GetComponents<Component>().Prepend<object>(target))
        {
            // Only the name and the parameter count are matched, and non-public methods count too;
            // click menu OnPlayClicked has three words, so it needs zero parameters.
            MethodInfo method = receiver.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == words[2] && m.GetParameters().Length == words.Length - 3);
            if (method != null)
            {
                object[] args = method.GetParameters().Select((p, i) => Arg(p.ParameterType, words[i + 3])).ToArray();
                // DoNotWrapExceptions lets the game method's own exception reach Run's catch
                // instead of a TargetInvocationException.
                method.Invoke(receiver, BindingFlags.DoNotWrapExceptions, null, args, null);
                Engine.Step();
                return;
            }
        }
        Console.WriteLine("error: " + words[1] + " has no " + words[2] + " with " + (words.Length - 3) + " arguments");
    }

    static object Arg(Type type, string word)
    {
        // A GameObject argument names an object, a component argument is that object's component
        // of the type, and other words go through Convert.ChangeType with the invariant culture,
        // so 1.5 parses with a dot.
        if (type == typeof(GameObject))
        {
            return Existing(word);
        }
        if (type.IsSubclassOf(typeof(Component)))
        {
            return Existing(word).GetComponent(type);
        }
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    static GameObject Existing(string name)
    {
        return Scenes.Find(name) ?? throw new ArgumentException("no object " + name);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        foreach (GameObject obj in Engine.Objects(false))
        {
            foreach (Text text in obj.GetComponents<Text>())
            {
                Console.WriteLine(obj.name + ": " + text.text);
            }
        }
        foreach (string pref in Prefs())
        {
            Console.WriteLine(pref);
        }
    }

    /// <summary>
    /// Whether the object is active, then each component with its public numbers, text, flags, vectors, rotations,
    /// colours, canvas alpha and sprite.
    /// </summary>
    static void ShowObject(string name)
    {
        GameObject obj = Existing(name);
        Console.WriteLine(name + (obj.activeInHierarchy ? ": active" : ": inactive"));
        foreach (Component component in obj.GetComponents<Component>())
        {
            Type type = component.GetType();
            // Public fields come first, then public properties other than name, filtered to the
            // listed types; null values and values of other types drop out.
            var values = type.GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => (f.Name, Value: f.GetValue(component)))
                .Concat(type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.Name != "name")
                    .Select(p => (p.Name, Value: p.GetValue(component))))
                .Where(v => v.Value is int or float or bool or string or Vector2 or Vector3 or Quaternion or Color or CanvasRenderer or Sprite);
            // Sprites print by name, and every other value prints through its ToString, which for
            // CanvasRenderer gives its current alpha.
            Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values.Select(v => v.Name + " " + (v.Value is Sprite sprite ? sprite.name : v.Value))));
        }
    }
}
