// Example: the part of Unity's editor and player. Builds the two scenes in code; runs frames on typed commands.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// Set while a scene is built; the commands test them with UnityEngine.Object's overloaded !=,
/// which treats a destroyed component as null, so after LoadScene kills a scene's objects the old
/// references stop taking commands.
/// </summary>
public static class Program
{
    static MainMenu menu;
    static CookieJar retry;
    static NewBehaviourScript player;

    /// <summary>
    /// Main can run many times in one process: it resets quit, mouse and cursor state, and
    /// LoadScene first kills every object still in Engine.objects before building the menu.
    /// </summary>
    public static void Main()
    {
        Application.quit = false;
        Input.mousePosition = default;
        Cursor.visible = true;
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["GhostHuntingPrototype"] = Level;
        SceneManager.LoadScene("Menu");
        string line;
        // Runs until input ends or something sets Application.quit; each line is split on single
        // spaces, and an unknown first word is ignored.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ');
            // float.Parse uses the current culture, and a missing word throws
            // IndexOutOfRangeException.
            float Number(int i) => float.Parse(words[i]);
            switch (words[0])
            {
                case "play": if (menu != null) menu.PlayGame(); break;
                case "quit": if (menu != null) menu.QuitGame(); break;
                case "retry": if (retry != null) retry.ReloadLevel(); break;
                case "mouse": Input.mousePosition = new Vector3(Number(1), Number(2), 0); break;
                // The Vector2 is boxed in the context, and ReadValue<Vector2> casts it back.
                case "move": if (player != null) player.OnMove(new InputAction.CallbackContext(new Vector2(Number(1), Number(2)))); break;
                // This only queues the key. The next Engine.Frame moves it to Input.down and
                // clears it, so GetKeyDown sees it for exactly one frame, and only once a later
                // wait runs frames.
                case "escape": Input.pressed = KeyCode.Escape; break;
                case "wait": Wait(Number(1)); break;
            }
        }
    }

    // Frames of 1/64 s, then the screen.
    static void Wait(float seconds)
    {
        // Rounds seconds to the nearest whole count of frames: 0.1 s gives 6.4 - 0.5 = 5.9, so 6
        // frames; 2.02 s gives 128.78, so 129 frames.
        for (int i = 0; i < seconds * 64 - 0.5f && !Application.quit; i++)
            Engine.Frame(1 / 64f);
        // A quit during the frames prints no screen.
        if (Application.quit)
            return;
        // Prints one line per live object in creation order: name, position, text, sprite name,
        // then the names of Animator bools that are true. Absent parts are dropped.
        foreach (var g in Engine.objects)
            Console.WriteLine(string.Join(" ", new[] { g.name, g.transform.position + "", g.GetComponent<TextMeshProUGUI>()?.text, g.GetComponent<SpriteRenderer>()?.sprite?.name }
                .Concat(g.GetComponent<Animator>()?.parameters?.Where(p => p.Value).Select(p => p.Key) ?? []).Where(p => p != null)));
        Console.WriteLine(Cursor.visible ? "cursor shown" : "cursor hidden");
    }

    static GameObject Make(string name, float x, float y)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// The text component is added first, so T's Awake, which AddComponent sends, can already find
    /// it.
    /// </summary>
    static T Text<T>(string name, float y) where T : Component, new()
    {
        var g = Make(name, 0, y);
        g.AddComponent<TextMeshProUGUI>();
        return g.AddComponent<T>();
    }

    static void Menu()
    {
        menu = Make("Main menu", 0, 0).AddComponent<MainMenu>();
        menu.gameObject.AddComponent<GlobalQuit>();
        Text<BestTimeLoader>("Best time", -2);
    }

    static void Level()
    {
        // Built first so that Camera.main, the first Camera in Engine.objects, is this one.
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        var timer = Text<CurrentTime>("Timer", 4);
        var best = Text<BestTimeLoader>("Best time", 5);
        var button = Make("Retry button", 0, -4).AddComponent<TextMeshProUGUI>();
        CookieJar jarA = null;
        foreach (var (name, x) in new[] { ("Cookie jar A", -3), ("Cookie jar B", 3) })
        {
            var g = Make(name, x, -1);
            g.AddComponent<SpriteRenderer>();
            var jar = g.AddComponent<CookieJar>();
            // Keeps the first jar, A at x -3.
            jarA ??= jar;
            jar.numberOfCookies = 10;
            jar.normalSprite = new Sprite { name = "cookies" };
            jar.lowCookieSprite = new Sprite { name = "few cookies" };
            jar.onEnd = new UnityEvent();
            jar.onEnd.AddListener(timer.Stop);
            jar.onEnd.AddListener(best.ShowBest);
            // jar is declared inside the loop body, so each closure captures its own jar.
            // Whichever jar raises onEnd becomes the retry target.
            jar.onEnd.AddListener(() => (button.text, retry) = ("Retry", jar));
        }

        // Made as a prefab, so it stays out of Engine.objects. It gets no frames, no collisions
        // and no screen line, but its components still get Awake from AddComponent.
        var ghost = new GameObject("Ghost", true);
        ghost.AddComponent<Collider2D>().radius = 0.5f;
        // The field points at the prefab's Animator, and Instantiate rewires it to the clone's own
        // Animator.
        ghost.AddComponent<LinearMovement>().animator = ghost.AddComponent<Animator>();
        var health = ghost.AddComponent<GhostHealth>();
        health.health = 1;
        health.deathSound = new AudioClip { name = "ghost death" };
        var spawner = Make("Ghost spawner", 0, 3).AddComponent<GhostSpawner>();
        spawner.ghostPrefab = ghost;
        spawner.ghostTarget = jarA.transform;

        var hunter = Make("Ghost hunter", 0, 0);
        // With the ghost's radius of 0.5, the two overlap when their centres are less than 1.5
        // apart.
        hunter.AddComponent<Collider2D>().radius = 1;
        hunter.AddComponent<MouseFollow>();
        hunter.AddComponent<DamageDealer>();
        Make("Game", 0, 0).AddComponent<CursorGone>().gameObject.AddComponent<GlobalQuit>();
        player = Make("Player", 0, -4).AddComponent<NewBehaviourScript>();
    }
}
