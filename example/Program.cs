// The engine's part for this game on the stand-in engine: the build order, the objects each scene
// holds (art is blank), the frames, and the player's input typed one command a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Position in this array is the build index: Scenes.Start and SceneManager.LoadScene(int) turn
    /// an index into a name through it, and LoadScene(string) turns a name back into an index, so
    /// "Level" is 3.
    /// </summary>
    public static readonly string[] Order = { "Preload", "MenuScene", "Tutorial", "Level", "DeathScreen" };

    /// <summary>Empties the engine and loads the scene, as the game's start does.</summary>
    public static void Start(int scene)
    {
        // Reset clears sceneLoaded and the world, so it must run first. Engine.scenes must be set
        // before LoadScene(int), which indexes it.
        Engine.Reset();
        Engine.scenes = Order;
        SceneManager.sceneLoaded = Build;
        // LoadScene only records a pending scene. The zero-length Step then finds an empty world,
        // runs no script and calls Build at its end. The built scripts get OnEnable and Start on
        // the next Step.
        SceneManager.LoadScene(scene);
        Engine.Step(0f);
    }

    /// <summary>
    /// A GameObject registers itself with the engine when it is constructed, so each object made
    /// here joins the scene with no further call.
    /// </summary>
    static GameObject Obj(string name, bool active = true, float x = 0f, float y = 0f, float z = 0f)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static T Add<T>(string name, bool active = true) where T : Component, new() => Obj(name, active).AddComponent<T>();

    static Text Label(string name, string text, bool active = true)
    {
        var label = Add<Text>(name, active);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Runs as SceneManager.sceneLoaded after the previous scene's objects were removed. A scene
    /// name with no case builds nothing and only prints its header.
    /// </summary>
    static void Build(Scene scene)
    {
        Console.WriteLine("-- scene " + scene.name);
        switch (scene.name)
        {
            case "Preload":
                var logo = Add<Image>("Logo");
                var fade = logo.gameObject.AddComponent<preloadFade>();
                (fade.image, fade.col) = (logo, Color.white);
                logo.gameObject.AddComponent<riptfadeSc>();
                break;
            case "MenuScene":
                var coins = Label("Coins", "");
                coins.gameObject.AddComponent<menucoin>().cointxt = coins;
                var title = Label("Title", "Title");
                title.gameObject.AddComponent<colorChange>().image = title;
                Add<spin>("Circle").speed = 90;
                // Six MenuImage objects stacked 300 apart, at y 0, 300, ... 1500, each with an
                // Image.
                Add<moveMenu>("Menu").one = Enumerable.Range(0, 6).Select(i => { var o = Obj("MenuImage" + i, true, 0f, i * 300f); o.AddComponent<Image>(); return o; }).ToArray();
                Add<rateapp>("Rate");
                break;
            case "Tutorial":
                // Page2 and Page3 start inactive, so at first only Page1 and the hint show.
                var page2 = Obj("Page2", false);
                var tap = Add<tapNext>("Page1");
                (tap.next, tap.thisone, tap.thisone2) = (page2, tap.gameObject, Label("Hint", "tap to go on").gameObject);
                page2.AddComponent<tapnexttwo>().next = Obj("Page3", false);
                var tutorial = Add<NextScene>("Tutorial");
                tutorial.SceneTime = 10f;
                tutorial.gameObject.AddComponent<Landscape>();
                break;
            case "Level":
                var player = Add<PlayerPowers>("Player");
                player.gameObject.AddComponent<freezeScript>();
                var manager = Obj("levelManager");
                manager.AddComponent<TouchingGround>();
                // The level label and the heart label come from the next lines; the heart label
                // starts inactive, and the first-wave test expects it shown with "+0.5" after
                // level 1.
                var spawn = manager.AddComponent<LevelSpawn>();
                (spawn.numEnemies, spawn.spawnWait, spawn.startWait, spawn.waveWait) = (4, 1f, 1f, 2f);
                (spawn.level, spawn.levelText, spawn.heartadditon) = (manager.AddComponent<Animation>(), Label("LevelText", ""), Label("HeartText", "", false));
                // Two spawn points at x -5 and 5; the first-wave test expects every spawned Enemy1
                // copy at one of them.
                spawn.spawnLocation = new[] { Obj("Spawn0", true, -5f).transform, Obj("Spawn1", true, 5f).transform };
                // Six bare templates, Enemy1 to Enemy6, at y 20. Instantiate names their copies
                // like "Enemy3(Clone)", which is how the tests count them.
                var e = Enumerable.Range(1, 6).Select(i => Obj("Enemy" + i, true, 0f, 20f)).ToArray();
                (spawn.enemyPrefab1, spawn.enemyPrefab2, spawn.enemyPrefab3, spawn.enemyPrefab4, spawn.enemyPrefab5, spawn.enemyPrefab6) = (e[0], e[1], e[2], e[3], e[4], e[5]);
                var lives = Add<Image>("Lives");
                lives.gameObject.AddComponent<livesUI>().hearts = lives;
                var pause = Obj("PauseButton");
                pause.AddComponent<Button>();
                var menu = pause.AddComponent<pauseMenu>();
                (menu.image, menu.tapblock) = (Add<Image>("PauseMenu", false), Obj("TapBlock", false));
                var offer = Add<predeathPeaceTime>("Predeath", false);
                offer.one = offer.gameObject;
                offer.two = Obj("PredeathTimer", false);
                var timer = offer.two.AddComponent<predeathTimer>();
                (timer.timerimg, timer.predeathOBJ) = (offer.two.AddComponent<Image>(), offer.gameObject);
                Add<CFX_AutoDestructShuriken>("Explosion");
                Add<CFX_AutoRotate>("Ring").rotation = new Vector3(0f, 90f, 0f);
                Add<CFX_Demo_RandomDir>("Shard");
                Add<CFX_Demo_RandomDirectionTranslate>("Spark").speed = 2f;
                Add<CFX_Demo_Translate>("Bolt").speed = 2f;
                Add<TextMesh>("Points").gameObject.AddComponent<LookAt>();
                Add<bottomWrite>("Corner");
                Add<deleteNoParent>("Debris");
                // The camera starts at (0, 5, -10) and orbits the player, whose object stays at
                // the origin.
                var camera = Obj("Main Camera", true, 0f, 5f, -10f);
                camera.AddComponent<Camera>();
                camera.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = player.transform;
                break;
            case "DeathScreen":
                var end = Add<PlayAnim>("GameOver");
                end.anim = end.gameObject.AddComponent<Animation>();
                var total = Label("Coins", "");
                total.gameObject.AddComponent<menucoin>().cointxt = total;
                break;
        }
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        // No argument starts scene 0. A number is taken as a build index and any other word as a
        // scene name, so "Level" gives 3.
        Scenes.Start(args.Length == 0 ? 0 : int.TryParse(args[0], out var n) ? n : Array.IndexOf(Scenes.Order, args[0]));
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Looked up before the command is known, among all objects the engine holds, inactive
            // ones included, unlike GameObject.Find.
            var target = Engine.Objects.FirstOrDefault(o => o.name == words[0]);
            // Checked in this order: a number runs Math.Round(seconds * 60) frames of 1/60 s, so
            // "0.5" runs 30; a lone key name such as Escape is pressed for the next frame only, so
            // a time command must follow; an object name with on or off sets it active; an object
            // name with another word calls that method on its scripts at once; anything else is
            // echoed after "?".
            if (float.TryParse(words[0], out var seconds))
                for (int i = 0; i < Math.Round(seconds * 60f); i++) Engine.Step(1f / 60f);
            else if (words.Length == 1 && Enum.TryParse<KeyCode>(words[0], out var key)) Engine.Press(key);
            else if (target == null || words.Length < 2) Console.WriteLine("? " + line);
            else if (words[1] == "on" || words[1] == "off") target.SetActive(words[1] == "on");
            else target.SendMessage(words[1]);
            Print();
        }
    }

    static void Print()
    {
        var active = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        // Find skips inactive objects, so lives are left out whenever no active Player exists, as
        // in every scene but Level.
        var player = GameObject.Find("Player")?.GetComponent<PlayerPowers>();
        Console.WriteLine($"[{SceneManager.GetActiveScene().name}] time scale {Time.timeScale}" + (player == null ? "" : $", lives {player.lives}"));
        foreach (var o in active)
        {
            // Text is tested before Image because both are Graphics. Alpha prints with at most two
            // decimals, so 0.5 shows as 0.5 and 1 as 1.
            if (o.GetComponent<Text>() is Text t) Console.WriteLine($"  {o.name}: \"{t.text}\" alpha {t.color.a:0.##}");
            else if (o.GetComponent<Image>() is Image i) Console.WriteLine($"  {o.name}: fill {i.fillAmount:0.##} alpha {i.color.a:0.##}");
            else if (o.GetComponent<TextMesh>() is TextMesh m) Console.WriteLine($"  {o.name}: alpha {m.color.a:0.##}");
        }
        // Objects with no Graphic or TextMesh are listed by name only, and equal names merge, so
        // four enemy copies print as "Enemy1(Clone) x4".
        var others = active.Where(o => o.GetComponent<Graphic>() == null && o.GetComponent<TextMesh>() == null).GroupBy(o => o.name);
        if (others.Any()) Console.WriteLine("  " + string.Join(", ", others.Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key)));
    }
}
