// The host program: it plays the Unity engine's part, building the game's level scene in code on each scene
// load and playing it from commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Build fills these on each scene load, and State and the tests read them. Each one points at
    /// the object made by the latest call of Box, Level, Section or Shows.
    /// </summary>
    public static GameObject box, timer, winPanel, losePanel, buttons, content;
    public static GameObject[] frames, slides;
    public static Text timerText, movesText;
    public static AudioSource audio;
    public static bool quit;
    private static Button sectionButton;
    /// <summary>
    /// The mouse state lasts between commands. A move keeps the button held since the last down,
    /// and an up releases it at the last position.
    /// </summary>
    private static Vector3 mouse;
    private static bool held;

    /// <summary>
    /// The stub's GameObject constructor adds the object to the current scene's list, so the next
    /// LoadScene clears it. An object made inactive here is skipped by FindObjectsOfType, so its
    /// scripts get no Start or Update while it stays inactive.
    /// </summary>
    private static GameObject Make(bool active = true)
    {
        GameObject made = new GameObject();
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Main hooks this to sceneLoaded, so every scene load rebuilds the whole scene after the stub
    /// has cleared the old objects. That includes loads made by the menu scripts.
    /// </summary>
    private static void Build(Scene scene)
    {
        Box();
        Level();
        Section();
        Shows();
        GameObject targets = Make();
        targets.AddComponent<MainMenu>();
        targets.AddComponent<levels>();
        targets.AddComponent<Restart>();
        targets.AddComponent<defeatlvl>();
        targets.AddComponent<SceneSwitcher>().scenes = new[] { "gamelvl2", "gamelvl5", "gamelvl9a" };
        targets.AddComponent<ExitGame>();
    }

    // The scene's parts, wired as the Unity scene would wire them.
    public static void Box()
    {
        box = Make();
        box.AddComponent<Collider2D>();
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<DragAndDrop>();
    }

    /// <summary>
    /// The timer and the move counter both get losePanel through their winText field, while WinZone
    /// gets winPanel. All three share the buttons panel and one AudioSource.
    /// </summary>
    public static void Level()
    {
        winPanel = Make();
        losePanel = Make();
        buttons = Make();

        GameObject sound = Make();
        audio = sound.AddComponent<AudioSource>();
        sound.AddComponent<AudioManager>();

        timer = Make();
        timerText = timer.AddComponent<Text>();
        GameTimer gameTimer = timer.AddComponent<GameTimer>();
        gameTimer.timeLimitInSeconds = 90f;
        gameTimer.timerText = timerText;
        gameTimer.winText = losePanel;
        gameTimer.buttones = buttons;
        gameTimer.audioSource = audio;
        gameTimer.volume = 0.1f;

        GameObject moves = Make();
        movesText = moves.AddComponent<Text>();
        MouseMoveCounter counter = moves.AddComponent<MouseMoveCounter>();
        counter.moveCountText = movesText;
        counter.winText = losePanel;
        counter.buttones = buttons;
        counter.gameTimer = timer;
        counter.audioSource = audio;
        counter.volume = 0.1f;

        GameObject zone = Make();
        // With the stub's default 1 by 1 colliders, the box enters this trigger once its centre is
        // within 1 of (5, 0) on both axes. At x = 3 the gap is 2 and nothing fires; at x = 4.5 the
        // gap is 0.5 and it fires.
        zone.transform.position = new Vector3(5f, 0f);
        zone.AddComponent<Collider2D>().isTrigger = true;
        WinZone winZone = zone.AddComponent<WinZone>();
        winZone.winText = winPanel;
        winZone.gameTimer = timer;
        winZone.buttones = buttons;
        winZone.audioSource = audio;
        winZone.volume = 0.2f;
    }

    public static void Section()
    {
        GameObject section = Make();
        sectionButton = section.AddComponent<Button>();
        CollapsibleButton collapsible = section.AddComponent<CollapsibleButton>();
        collapsible.button = sectionButton;
        collapsible.arrowImage = section.AddComponent<Image>();
        collapsible.content = content = Make();
    }

    public static void Shows()
    {
        // Only the first frame starts active, while all three slides start active. State reports
        // the first active one of each.
        frames = new[] { Make(), Make(false), Make(false) };
        Make().AddComponent<ObjectTransition>().objects = frames;
        slides = new[] { Make(), Make(), Make() };
        Make().AddComponent<ShowNextGameObject>().gameObjects = slides;
    }

    private static void Frame(float seconds)
    {
        Engine.Frame(seconds, mouse, held);
    }

    /// <summary>
    /// Reads x from the second word and y from the third, leaving z at 0. A missing word throws,
    /// and Main's loop reports it.
    /// </summary>
    private static Vector3 Point(string[] words)
    {
        return new Vector3(float.Parse(words[1]), float.Parse(words[2]));
    }

    /// <summary>
    /// Handles "call Type.Method [value]". The type is looked up in the game's assembly and must
    /// derive from MonoBehaviour. The method must be public, non-static and declared on that type
    /// itself rather than inherited.
    /// </summary>
    private static void Call(string[] words)
    {
        string[] name = words[1].Split('.');
        Type type = typeof(DragAndDrop).Assembly.GetType(name[0]);
        if (type?.IsSubclassOf(typeof(MonoBehaviour)) != true || name.Length != 2)
        {
            throw new ArgumentException("unknown type " + name[0]);
        }
        MethodInfo method = type.GetMethod(name[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) ?? throw new ArgumentException("unknown method " + words[1]);
        // Every parameter gets the same third word converted to its own type, so "call
        // AudioManager.OnVolumeChanged 0.3" passes 0.3. A missing word throws only when the method
        // has at least one parameter.
        object[] values = method.GetParameters().Select(p => Convert.ChangeType(words.Length > 2 ? words[2] : throw new ArgumentException("a value is missing"), p.ParameterType)).ToArray();
        // The target is the first matching script on an active object, and First throws when there
        // is none. An exception inside the method arrives wrapped, which is why Main prints the
        // inner one.
        method.Invoke(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().First(type.IsInstanceOfType), values);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "down":
                mouse = Point(words);
                held = true;
                Frame(0.1f);
                break;
            case "move":
                mouse = Point(words);
                Frame(0.1f);
                break;
            case "up":
                held = false;
                Frame(0.1f);
                break;
            case "wait":
                // A wait runs its seconds as 0.1 second frames, rounded to whole frames: "wait
                // 1.5" gives 15 frames and "wait 88.7" gives 887.
                for (int i = (int)Math.Round(float.Parse(words[1]) * 10); i > 0; i--)
                {
                    Frame(0.1f);
                }
                break;
            case "press":
                sectionButton.onClick.Invoke();
                // press and call run a zero-length frame, so Start and Update react without the
                // game clock moving.
                Frame(0f);
                break;
            case "call":
                Call(words);
                Frame(0f);
                break;
            default:
                throw new ArgumentException("unknown command " + line);
        }
    }

    public static string State()
    {
        // Panels are listed in the fixed order win, lost, buttons. The animation and slide values
        // give the 1-based position of the first active object, or 0 when none is active.
        string panels = string.Join(",", new[] { ("win", winPanel), ("lost", losePanel), ("buttons", buttons) }.Where(p => p.Item2.activeSelf).Select(p => p.Item1));
        return $"{SceneManager.GetActiveScene().name} box=({box.transform.position.x},{box.transform.position.y}) drag={(DragAndDrop.move ? "on" : "off")}"
            + $" timer={timerText.text}{(timer.activeSelf ? "" : "(hidden)")} moves={movesText.text} panels=[{panels}] volume={audio.volume}"
            + $" section={(content.activeSelf ? "shown" : "hidden")} animation={Array.FindIndex(frames, f => f.activeSelf) + 1} slide={Array.FindIndex(slides, s => s.activeSelf) + 1}";
    }

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.quitting += () => quit = true;
        // Build must be hooked up before the first LoadScene, or the first scene would stay empty.
        // The zero frame after it runs every script's Start before the first state is printed.
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene("gamelvl1");
        Frame(0f);
        Console.WriteLine(State());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
                Console.WriteLine(quit ? "the game quits" : State());
            }
            catch (Exception e)
            {
                Console.WriteLine("can't: " + (e.InnerException ?? e).Message);
            }
        }
    }
}
