// The start: plays Unity's part. It builds each scene from the game's classes, starts at mainmenu and
// runs the commands read from standard input until input ends or the game quits.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// Registering first fills Engine.Scenes, which Load searches by name; the menu is registered
// first, so it is build index 0.
Scenes.Register();
Engine.Load("mainmenu");
string line;
// HasQuit is tested before reading, so once the game quits, even in the middle of a wait, no
// further line is read.
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0)
        continue;
    switch (word[0])
    {
        case "click":
            Engine.Click(Number(word[1]), Number(word[2]));
            break;
        case "touch":
            // The phase name is matched ignoring case, so "touch began 939 85" starts a touch at
            // those screen pixels, y up.
            Engine.TouchScreen(Enum.Parse<TouchPhase>(word[1], true), Number(word[2]), Number(word[3]));
            break;
        case "key":
            Engine.Key(Enum.Parse<KeyCode>(word[1], true));
            break;
        case "wait":
            // Engine.Wait turns seconds into whole frames of 1/60 s, so "wait 0.5" runs 30 frames.
            Engine.Wait(Number(word[1]));
            break;
        case "show":
            foreach (var (kind, name, rect) in Engine.Drawn)
                Console.WriteLine($"{kind} {(kind == "Label" ? "\"" + name.Replace("\n", "\\n") + "\"" : name)} {rect.x},{rect.y},{rect.width},{rect.height}");
            break;
        case "prefs":
            // Keys come out in sorted order because PlayerPrefs keeps them in a SortedDictionary.
            foreach (var (key, value) in Engine.Prefs)
                Console.WriteLine(key + "=" + value);
            break;
        default:
            Console.Error.WriteLine("unknown command: " + line);
            break;
    }
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

/// <summary>The build's scenes in order, each made of the game's classes as the editor would hold them.</summary>
public static class Scenes
{
    /// <summary>
    /// Clearing first keeps a second call from adding duplicates; the order fixes the build
    /// indices: mainmenu 0, M1 to M8 at 1 to 8, L1 to L8 at 9 to 16, Game 17.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("mainmenu", MainMenu));
        for (int mission = 1; mission <= 8; mission++)
            Engine.Scenes.Add(("M" + mission, MissionScreen));
        for (int mission = 1; mission <= 8; mission++)
            Engine.Scenes.Add(("L" + mission, LevelScreen));
        Engine.Scenes.Add(("Game", Game));
    }

    static void MainMenu()
    {
        var menu = new GameObject("Main_Menu");
        Add<Main_Menu>(menu);
        Add<AudioSource>(menu);
        var sound = new GameObject("Sound") { tag = "Sound" };
        Add<Sound>(sound);
        // The music clip is named here, so AudioSource.Play prints "play music"; Sound's own
        // buttonSound field gets a clip named "buttonSound" from Add.
        Add<AudioSource>(sound).clip = new AudioClip { name = "music" };
    }

    static void MissionScreen()
    {
        var screen = new GameObject("MissionSelection");
        Add<MissionSelection>(screen);
        Add<AudioSource>(screen);
    }

    static void LevelScreen()
    {
        var screen = new GameObject("LevelSelection");
        var levels = Add<LevelSelection>(screen);
        Add<AudioSource>(screen);
        levels.bg_Loading = new GameObject("bg_Loading");
        Add<Loading>(levels.bg_Loading);
        // The panel starts inactive, so Engine.Frame neither starts nor updates Loading until the
        // level screen activates it.
        levels.bg_Loading.SetActive(false);
    }

    static void Game()
    {
        var player = new GameObject("Player");
        var controller = Add<FPSInputController>(player);
        Add<FPSController>(player);
        Add<GunHanddle>(player);
        Add<AudioSource>(player);
        controller.btn_GUITexture = Add<GUITexture>(new GameObject("ShootButton"));
        // The rectangle's centre is 874 + 65 = 939, 20 + 65 = 85, the point the tests touch to
        // shoot.
        controller.btn_GUITexture.pixelInset = new Rect(Screen.width - 150, 20, 130, 130);
        controller.btn_Textures = new[] { new Texture2D { name = "btn_Textures0" }, new Texture2D { name = "btn_Textures1" } };
        controller.FreeCoin = new GameObject("FreeCoin");
        Add<EnemyCounter>(new GameObject("EnemyCounter"));
        foreach (var position in new[] { new Vector3(0, 0, 50), new Vector3(20, 0, 50), new Vector3(-30, 2, 40) })
            new GameObject("Enemy") { tag = "Enemy" }.transform.position = position;
    }

    /// <summary>Adds a component and gives each public GUIStyle, Texture and AudioClip field a blank asset named after it.</summary>
    static T Add<T>(GameObject gameObject) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Exact GUIStyle and AudioClip fields and any Texture-typed field get a new asset
            // named after the field, replacing whatever the component set; other fields keep their
            // values.
            object asset = field.FieldType == typeof(GUIStyle) ? new GUIStyle { name = field.Name }
                : field.FieldType == typeof(AudioClip) ? new AudioClip { name = field.Name }
                : typeof(Texture).IsAssignableFrom(field.FieldType) ? new Texture2D { name = field.Name } : null;
            if (asset != null)
                field.SetValue(component, asset);
        }
        return component;
    }
}
