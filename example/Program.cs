// The host's part, which the Unity engine plays in the game: it builds each scene in code, as the
// editor's scene would, runs the frames, and turns typed commands into the mouse, the UI's buttons,
// animation events and the physics' trigger messages.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Lets Send and Set reach members whether public or private, as the engine does for message
    /// methods and serialized fields.
    /// </summary>
    const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        // Invariant culture makes float.Parse read "0.6" with a dot, and makes Show print
        // rotations with a dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The flag is static, so each run must reset it; the tests call Run many times in one
        // process.
        Application.quitRequested = false;
        // This load only becomes pending; EndFrame then clears an earlier run's objects, builds
        // the menu and calls Start before any command is read.
        SceneManager.LoadScene(0);
        EndFrame();
        string line;
        while (!Application.quitRequested && (line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Every command advances one frame unless it changes this, so a down or up command is
            // seen by one full Update pass.
            int frames = 1;
            switch (words.FirstOrDefault())
            {
                case "mouse":
                    // The level camera sits at x and y zero, and the stub's ScreenToWorldPoint
                    // only adds its position, so "mouse -6 2" points at the head.
                    Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                    break;
                case "down":
                    Input.buttonDown = true;
                    break;
                case "up":
                    Input.buttonUp = true;
                    break;
                case "wait":
                    // Seconds become whole 0.02 s frames: wait 1 runs 50 frames and wait 0.6 runs
                    // 30.
                    frames = (int)Math.Round(float.Parse(words[1]) / 0.02);
                    break;
                case "send":
                    // Calls the named method with no arguments on every component of the first
                    // object with that name.
                    Send(Find(words[1]), words[2]);
                    break;
                case "enter":
                    // Reports the second object's collider as entering the first object's trigger,
                    // with no overlap test, as the physics would send it.
                    Send(Find(words[1]), "OnTriggerEnter2D", Find(words[2]).GetComponent<Collider2D>());
                    break;
                case "exit":
                    Send(Find(words[1]), "OnTriggerExit2D", Find(words[2]).GetComponent<Collider2D>());
                    break;
                case "show":
                    Show(Find(words[1]));
                    frames = 0;
                    break;
                default:
                    Console.WriteLine("Unknown command: " + line);
                    frames = 0;
                    break;
            }
            // A quit inside a wait drops the remaining frames, and the while test then stops
            // reading commands.
            for (; frames > 0 && !Application.quitRequested; frames--)
            {
                Frame();
            }
        }
    }

    static void Frame()
    {
        Time.deltaTime = 0.02f;
        // A copy in creation order: objects made this frame update from the next one, and one
        // deactivated earlier this frame is skipped.
        foreach (GameObject o in SceneManager.objects.ToList())
        {
            if (o.activeSelf)
            {
                Send(o, "Update");
            }
        }
        // Cleared only after every object's Update, so a click lasts exactly one frame.
        Input.buttonDown = false;
        Input.buttonUp = false;
        // Loads asked for by commands or Updates happen here, after the whole frame, so the old
        // scene still finishes its Updates.
        EndFrame();
    }

    static void EndFrame()
    {
        int index = SceneManager.EndFrame();
        if (index < 0)
        {
            return;
        }
        if (index == 0)
        {
            // Index 0 is the menu; Levels 1 to 3 are all built as the same level.
            BuildMenu();
        }
        else
        {
            BuildLevel();
        }
        Console.WriteLine("Scene " + SceneManager.scenesInBuild[index] + ": " + string.Join(", ", SceneManager.objects.Select(o => o.name)));
        // Start reaches only objects active right after the build; anything shown later, such as
        // the buttons, never gets it from the host.
        foreach (GameObject o in SceneManager.objects.ToList())
        {
            if (o.activeSelf)
            {
                Send(o, "Start");
            }
        }
    }

    static void Send(GameObject target, string method, params object[] args)
    {
        // Copied because a called method may add components to the list.
        foreach (Component c in target.GetComponents().ToList())
        {
            // Components without an instance method of that name are skipped; for the others the
            // args must fit the method's parameters.
            c.GetType().GetMethod(method, AnyInstance)?.Invoke(c, args);
        }
    }

    static GameObject Find(string name)
    {
        return SceneManager.objects.Find(o => o.name == name);
    }

    static void Show(GameObject o)
    {
        Rigidbody2D body = o.GetComponent<Rigidbody2D>();
        // Only objects with a Rigidbody2D print motion, the rotation with one decimal, e.g. 359.9.
        string motion = body == null ? "" : " rotation " + body.rotation.ToString("F1") + " velocity " + body.velocity;
        Console.WriteLine(o.name + " at " + o.transform.position + motion + " tag " + o.tag + " active " + o.activeSelf);
    }

    static void BuildMenu()
    {
        GameObject title = new GameObject("Title");
        title.AddComponent<TitleScript>().titleAnimator = title.AddComponent<Animator>();
    }

    static void BuildLevel()
    {
        GameObject camera = new GameObject("Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();

        GameObject head = Part("Head", -6, 2);
        Rigidbody2D headRB = head.AddComponent<Rigidbody2D>();
        // The head starts tilted to 340 and falling at 3 per second; the body gets the same tilt
        // but no velocity.
        headRB.rotation = 340;
        headRB.velocity = new Vector2(0, -3);
        head.AddComponent<BalanceScript>().force = 5;
        GameObject body = Part("Body", -6, -2);
        body.AddComponent<Rigidbody2D>().rotation = 340;
        body.AddComponent<Balance>().force = 5;
        Part("Arm", -9, 0);

        PointsArray points = new GameObject("Points").AddComponent<PointsArray>();
        // Both points lie inside the jar at the origin; a 2 by 2 part centred on a point covers
        // it.
        points.validationPoints = new[] { Make("Point1", 0, 1), Make("Point2", 0, -1) };

        GameObject sound = new GameObject("Sound");
        PlayDragSoundScript sounds = sound.AddComponent<PlayDragSoundScript>();
        // Set fills the scripts' private fields, as the editor's serialized references would.
        Set(sounds, "audioSource", sound.AddComponent<AudioSource>());
        Set(sounds, "hitAudioSource", sound.AddComponent<AudioSource>());
        AudioSource bgAudioSource = sound.AddComponent<AudioSource>();
        bgAudioSource.clip = Clips("music")[0];
        Set(sounds, "bgAudioSource", bgAudioSource);
        AudioSource winAudioSource = sound.AddComponent<AudioSource>();
        winAudioSource.clip = Clips("win")[0];
        Set(sounds, "winAudioSource", winAudioSource);
        Set(sounds, "dragSounds", Clips("drag1", "drag2"));
        Set(sounds, "jarDragSounds", Clips("jarDrag1", "jarDrag2"));
        Set(sounds, "jarHitSounds", Clips("jarHit1", "jarHit2"));
        Set(sounds, "bgStopAudioClip", Clips("musicStop")[0]);

        GameObject levelButton = Button("LevelButton");
        GameObject retryButton = Button("RetryButton");
        LoadLevelScript buttons = new GameObject("Buttons").AddComponent<LoadLevelScript>();
        buttons.levelAnimator = levelButton.GetComponent<Animator>();
        buttons.retryAnimator = retryButton.GetComponent<Animator>();
        Set(buttons, "levelButton", levelButton);
        Set(buttons, "retryButton", retryButton);
        Set(retryButton.AddComponent<RetryButtonAnimator>(), "retryAnimator", retryButton);

        GameObject timerObject = new GameObject("Timer");
        TimerScript timer = timerObject.AddComponent<TimerScript>();
        Set(timer, "timerText", timerObject.AddComponent<TextMeshProUGUI>());
        timer.timerFloat = 60;
        timer.LoadLevelScript = buttons;
        timer.PlayDragSoundScript = sounds;
        new GameObject("CountDown").AddComponent<CountDownScript>().TimerScript = timer;

        GameObject stars = new GameObject("Stars");
        CalculateScore score = stars.AddComponent<CalculateScore>();
        score.starScoreAnimator = stars.AddComponent<Animator>();
        score.TimerScript = timer;

        DragOctoScript drag = new GameObject("Drag").AddComponent<DragOctoScript>();
        // 1 << 6 is 64, the mask of layer 6 alone.
        Set(drag, "draggableLayer", (LayerMask)(1 << 6));
        drag.PlayDragSoundScript = sounds;

        // Drop, Rim and Inner share one 4 by 6 box at the origin, fed only by enter and exit
        // commands.
        DropScript drop = Trigger("Drop").AddComponent<DropScript>();
        drop.DragOctoScript = drag;
        drop.PlayDragSoundScript = sounds;
        KillVelocityScript rim = Trigger("Rim").AddComponent<KillVelocityScript>();
        Set(rim, "headRB", headRB);
        rim.PlayDragSoundScript = sounds;
        CheckPointsScript check = Trigger("Inner").AddComponent<CheckPointsScript>();
        check.PointsArray = points;
        Set(check, "LayerMask", (LayerMask)(1 << 6));
        Set(check, "scoreText", new GameObject("ScoreText").AddComponent<TextMeshProUGUI>());
        check.TimerScript = timer;
        check.LoadLevelScript = buttons;
        check.PlayDragSoundScript = sounds;
        Set(check, "particles", new GameObject("Particles"));
        check.CalculateScore = score;
        points.CheckPointsScript = check;
    }

    static GameObject Make(string name, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    // The octopus parts lie on layer 6, which the drag, the jar's check and PointsArray all mask.
    static GameObject Part(string name, float x, float y)
    {
        GameObject part = Make(name, x, y);
        part.tag = "Player";
        part.layer = 6;
        part.AddComponent<Collider2D>().size = new Vector2(2, 2);
        return part;
    }

    static GameObject Trigger(string name)
    {
        GameObject jar = Make(name, 0, 0);
        // The box spans x from -2 to 2 and y from -3 to 3; triggers stay on layer 0, outside
        // layer-6 queries.
        jar.AddComponent<Collider2D>().size = new Vector2(4, 6);
        return jar;
    }

    static GameObject Button(string name)
    {
        GameObject button = new GameObject(name);
        // Buttons start hidden, so Start and Update skip them until SetActive(true).
        button.activeSelf = false;
        button.AddComponent<Animator>();
        return button;
    }

    static AudioClip[] Clips(params string[] names)
    {
        return names.Select(name => new AudioClip { name = name }).ToArray();
    }

    static void Set(object target, string field, object value)
    {
        // GetField gives null for a name the type lacks, so a misspelt field ends in a
        // NullReferenceException.
        target.GetType().GetField(field, AnyInstance).SetValue(target, value);
    }
}
