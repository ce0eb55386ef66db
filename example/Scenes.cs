/*
 * Builds each scene's objects when SceneManager applies a load. Each builder creates named objects
 * through Make and then calls WireAll, which fills every null public or serialized field of the
 * game's scripts with the object named after that field. Part creates that object when it is
 * missing. GameScene then rearranges parts that exist only after wiring.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes as the engine loads them: the objects that the scripts look up by name, and every
/// serialized field of a script wired to an object named after the field.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before Load: SceneManager.Apply calls builders[name], and a name without a builder
    /// throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddBuilder("MainMenu", BuildMainMenu);
        SceneManager.AddBuilder("GameScene", BuildGameScene);
    }

    /// <summary>
    /// The load takes effect at the end of one frame; the next frame starts the scene's scripts.
    /// </summary>
    public static void Load(string name)
    {
        SceneManager.LoadScene(name);
        Engine.Step();
        Engine.Step();
    }

    /// <summary>
    /// An object of the loaded scene, active or not, or null.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects(true).FirstOrDefault(g => g.name == name);
    }

    static void BuildMainMenu()
    {
        Make("menu", typeof(MenuButtonHandler), typeof(SceneLoader), typeof(Logger));
        Make("store", typeof(CharacterStoreController));
        WireAll();
    }

    static void BuildGameScene()
    {
        // Prefabs stay under an inactive object: not found, never updated, only copied.
        GameObject prefabs = Make("prefabs");
        prefabs.SetActive(false);
        Make("CanBall", typeof(Rigidbody2D), typeof(Collider2D), typeof(CannonBall)).transform.parent = prefabs.transform;
        Make("chest").transform.parent = prefabs.transform;
        Make("crack").transform.parent = prefabs.transform;

        Make("Canvas", typeof(TouchInputManager));
        Make("Main Camera", typeof(Camera));
        Make("bossLife", typeof(Image));
        Make("chestBg");
        Make("finish", typeof(Collider2D));
        for (int i = 2; i <= 20; i += 2)
        {
            Make("wave" + i + "Bar", typeof(Image));
        }
        // The wave parent's name follows the saved level: currentWaveLevel 3 makes waveParent3,
        // and Boss goes under it.
        GameObject wave = Make("waveParent" + PlayerPrefs.GetInt("currentWaveLevel"));
        Make("Boss", typeof(Boss), typeof(SpriteRenderer), typeof(Collider2D)).transform.parent = wave.transform;

        GameObject board = Make("board", typeof(AutoGridLayout));
        board.transform.sizeDelta = new Vector2(400, 400);
        // m_Row is private, so it is set by reflection; 4 rows match the 16 tiles below as a 4 by
        // 4 grid.
        typeof(AutoGridLayout).GetField("m_Row", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(board.GetComponent<AutoGridLayout>(), 4);
        Tile[] tiles = new Tile[16];
        for (int i = 0; i < 16; i++)
        {
            tiles[i] = Make("tile" + i, typeof(Text), typeof(Tile)).GetComponent<Tile>();
            tiles[i].transform.parent = board.transform;
        }
        Make("arrow", typeof(ArrowHandler), typeof(AudioSource));

        GameObject scriptHolder = Make("scriptHolder", typeof(ButtonHandler), typeof(CannonManager), typeof(DamageManager), typeof(ScoreTracker),
            typeof(GameManager), typeof(GoldHandler), typeof(AdController), typeof(Logger));
        Make("store", typeof(CharacterStoreController));
        ButtonHandler buttons = scriptHolder.GetComponent<ButtonHandler>();
        // These are set before WireAll, which fills only null fields, so they stay; Find reaches
        // CanBall even though its parent is inactive.
        buttons.tileNums = tiles;
        scriptHolder.GetComponent<CannonManager>().cannonBallBase = Find("CanBall");
        WireAll();

        // These parts come from WireAll, so this runs after it; chestDialog is created inactive by
        // Part because its name has Dialog.
        foreach (GameObject part in new[] { buttons.goldText.gameObject, buttons.keyText.gameObject, buttons.waveText.gameObject, buttons.regularChestBtn, buttons.videoChestBtn })
        {
            part.transform.parent = buttons.chestDialog.transform;
        }
        buttons.comboBtn.GetComponent<Image>().fillAmount = 0;
        buttons.comboBar.GetComponent<Image>().fillAmount = 0;
        for (int i = 1; i <= 4; i++)
        {
            // Expects WireAll to have made cannon1 to cannon4; their x becomes 100, 200, 300 and
            // 400.
            Find("cannon" + i).transform.localPosition = new Vector3(100 * i, 0, 0);
        }
    }

    static GameObject Make(string name, params Type[] components)
    {
        GameObject obj = new GameObject(name);
        foreach (Type component in components)
        {
            obj.AddComponent(component);
        }
        return obj;
    }

    /// <summary>
    /// Gives every empty serialized field of the game's scripts the object named after it.
    /// </summary>
    static void WireAll()
    {
        // ToList takes the scripts first, because Part can make new objects while the loop runs.
        foreach (MonoBehaviour script in Engine.Objects(true).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
        {
            if (script.GetType().Assembly != typeof(ButtonHandler).Assembly)
            {
                continue;
            }
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Value-type fields are never null once boxed, so ints and bools keep their
                // values; references already set stay too.
                if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(script) == null)
                {
                    field.SetValue(script, Part(field.Name, field.FieldType));
                }
            }
        }
    }

    static object Part(string name, Type type)
    {
        if (type == typeof(Sprite))
        {
            return new Sprite { name = name };
        }
        // Other types, such as strings or arrays, get null, and the field stays empty.
        if (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component)))
        {
            return null;
        }
        // An existing object with the name is reused, so fields with the same name share one
        // object.
        GameObject obj = Find(name);
        if (obj == null)
        {
            obj = Make(name);
            // A GameObject field named regularChestBtn gets an Image but no Button, since its name
            // lacks Button.
            if (type == typeof(GameObject) || type == typeof(Button))
            {
                obj.AddComponent<Image>();
            }
            if (name.Contains("Button"))
            {
                obj.AddComponent<Button>();
            }
            if (name.StartsWith("soundHolder"))
            {
                obj.AddComponent<AudioSource>();
            }
            // Dialogs, overlays and tutorial hints are hidden until a script shows them.
            obj.SetActive(!Regex.IsMatch(name, "Dialog|Overlay|Explanation|comboHand|ComboText"));
        }
        // A component field gets the object's component of that type, or a new one: a Text field
        // named score yields object score with a Text added.
        return type == typeof(GameObject) ? obj : obj.GetComponent(type) ?? obj.AddComponent(type);
    }
}
