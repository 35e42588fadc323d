// The host's part: it builds the three scenes as the engine would load them, runs the frame
// loop on typed keys and prints what a screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Example.uGUI;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first command-line argument names the scene to open, and "Top" is used when there is
        // none.
        Start(args.Length > 0 ? args[0] : "Top");
        string line;
        // Engine.Quit is checked before each read, so the loop ends without waiting for more input
        // once a line's frames call Application.Quit. End of input, where ReadLine gives null,
        // also ends it.
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Line(line);
        }
    }

    public static void Start(string scene)
    {
        // Reset comes first so that a second Start, as the tests make, drops the objects, tweens,
        // held keys and clock of the run before. The builders dictionary is not cleared, and
        // Register overwrites each name.
        Engine.Reset();
        Engine.Register("Top", Top);
        Engine.Register("SampleScene", SampleScene);
        Engine.Register("Example", ExampleScene);
        // An unregistered name prints a message and leaves an empty scene that still carries that
        // name.
        Engine.Load(scene);
        Show();
    }

    // Key names and/or a number of seconds: the keys are held that long, one frame without a number.
    public static void Line(string line)
    {
        // A line with no number keeps seconds at 0, which Run turns into a single frame. An empty
        // line therefore just advances one frame with no keys held.
        float seconds = 0;
        var keys = new List<KeyCode>();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // A word that parses as a number is read as seconds before any key lookup. The
            // invariant culture makes "0.5" mean half a second under any locale. With several
            // numbers the last one wins, so "1 Z 2" holds Z for 2 s, or 120 frames.
            if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float s))
            {
                seconds = s;
            }
            else if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key))
            {
                // This Enum.TryParse overload is case-sensitive, so "space" is unknown while
                // "Space" is accepted. IsDefined rejects any parsed value that is not a declared
                // KeyCode member.
                keys.Add(key);
            }
            else
            {
                Console.WriteLine("unknown key: " + word);
                // One unknown word drops the whole line: no frame runs and nothing is shown.
                return;
            }
        }
        Engine.Run(seconds, keys);
        Show();
    }

    /// <summary>
    /// Prints the active scene and then each live object with its name, tag and position. Prefabs
    /// never appear, because Engine.Prefab takes them out of Engine.objects.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (var o in Engine.objects)
        {
            string shown = o.name + " [" + o.tag + "] " + o.transform.position;
            // Equality compares the stored, wrapped Euler angles. A full 360-degree turn is stored
            // as 0, so it counts as identity and no rotation is printed.
            if (!o.transform.rotation.Equals(Quaternion.identity))
            {
                shown += " rotation " + o.transform.rotation.eulerAngles;
            }
            if (o.transform is RectTransform rect)
            {
                shown += " anchored " + rect.anchoredPosition;
            }
            if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text)
            {
                shown += " \"" + text.text + "\"";
            }
            Console.WriteLine(shown);
        }
    }

    static void Top()
    {
        Add<start>(Panel("HowTo"));
        Add<end>(Make("End"));
    }

    static void SampleScene()
    {
        // The house starts at (1.5, 0.41) with the Player tag and a 1 by 1 box.
        var house = Make("House", "Player", 1.5f, 0.41f);
        var box = house.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1, 1);
        // walk is the one houseController instance; thiefLottery and heroLottery below are both
        // given this same instance.
        var walk = Add<houseController>(house, "moveTime", 0.2f, "moveLength", 1.07f, "audioClipHC", new AudioClip("houseStep"));
        Add<houseKiller>(house, "audioClipHKKill", new AudioClip("houseCaught"), "HouseColloder", box);
        house.AddComponent<AudioSource>();

        var timer = Panel("TimerIcon", "Timer");
        Add<RestCount>(timer, "untilRestTime", 20f, "audioClipRC1", new AudioClip("restDown"), "audioClipRC2", new AudioClip("restUp"));
        timer.AddComponent<AudioSource>();

        var thief = Engine.Prefab("Thief");
        thief.tag = "enemyTag";
        Add<thiefBehaver>(thief, "enemyHold", 1f, "enemyMove", 1f, "enemyMoveTime", 1f);
        // With the house's 1 by 1 box, Triggers reports an overlap when both the x and the y
        // distance between centres are under (1 + 0.8) / 2 = 0.9.
        thief.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        Add<thiefLottery>(Make("ThiefGenerater"), "HouseController", walk, "LotteryTime", 2f, "LotteryTimeRise", 60f, "prefabEnemy", thief);

        var score = Make("Score", "Score");
        Add<Score>(score, "TotalScoerText", score.AddComponent<TextMeshProUGUI>());

        var endCanvas = Panel("EndCanvas");
        Add<EndCanvas>(endCanvas, "audioClipEC", new AudioClip("gameOver"));
        endCanvas.AddComponent<AudioSource>();
        Add<EndScore>(endCanvas, "EndScoerText", endCanvas.AddComponent<TextMeshProUGUI>());

        var bgm = Make("BGM");
        Add<BGM>(bgm, "clip1", new AudioClip("bgm1"), "clip2", new AudioClip("bgm2"));
        bgm.AddComponent<AudioSource>();

        var hero = Engine.Prefab("Hero");
        // firingPoint is the hero prefab itself, so Instantiate remaps it to each clone. The four
        // bullet prefabs are separate objects and are not remapped, so every clone still points at
        // the same bullet prefabs.
        Add<heroBullet>(hero, "firingPoint", hero, "UpBullet", Bullet<BulletBehaver>("UpBullet"), "DownBullet", Bullet<BulletDown>("DownBullet"),
            "RightBullet", Bullet<BulletRight>("RightBullet"), "LeftBullet", Bullet<BulletLeft>("LeftBullet"));
        Add<heroLottery>(Make("HeroGenerater"), "HouseController", walk, "heroCoolTime", 3f, "prefabHero", hero);
    }

    static void ExampleScene()
    {
        var camera = Make("Main Camera");
        var cube = Make("Cube");
        // A Transform is a component, so it can be passed as the field's value; it sits at index 0
        // of the cube's component list.
        Add<CameraMover>(camera, "_target", cube.transform);
        Add<Rotater>(cube, "_rotate", new Vector3(0, 1, 0));
        Add<HumanBehaver>(Make("Human"), "moveTime", 0.2f, "moveLength", 1f);
        var y = Add<Yhoge>(Make("Yhoge"));
        Add<ZHoge>(Make("ZHoge"), "yHogeon", y);
    }

    /// <summary>
    /// The constructor has already put the object into Engine.objects, so it is live from here on.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Panel(string name, string tag = "Untagged")
    {
        var o = Make(name, tag);
        // Adding a RectTransform replaces the plain Transform at index 0, which drops any position
        // set on it. Make set (0, 0, 0) here, the same value the new RectTransform starts with.
        o.AddComponent<RectTransform>().anchoredPosition = new Vector2(0, 650);
        return o;
    }

    static GameObject Bullet<T>(string name) where T : Component, new()
    {
        var prefab = Engine.Prefab(name);
        prefab.AddComponent<T>();
        return prefab;
    }

    // Adds a component with its inspector values, given as pairs of field name and value.
    static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        // Arguments are read in pairs, so an odd count fails on fields[i + 1] and a misspelled
        // name makes GetField return null. Each value must also fit the field's type, which is why
        // the float fields are given f literals: a boxed int such as 1 would be rejected by
        // SetValue.
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
        return c;
    }
}
