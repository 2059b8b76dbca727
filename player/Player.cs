// The player: does the engine's part for the scripts in src/. It builds each scene's objects as the
// scene files would hold them, runs frames at 60 a second and turns typed lines into clicks, keys
// and trigger events, printing what is on screen after each.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// One frame is 1/60 of a second, so "wait 1" runs about 60 frames, plus the frame of the
    /// following Step.
    /// </summary>
    const float frame = 1f / 60;
    /// <summary>
    /// The clip given to any handler that takes an AudioClip, so a PlaySound from the script prints
    /// "sound: click".
    /// </summary>
    static readonly AudioClip click = new AudioClip { name = "click" };

    public static void Main()
    {
        Start();
        string line;
        // Quit sets isPlaying to false and ends the loop. So does the end of input.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
            Command(line);
    }

    // Registers the scenes in build order and loads scene 0, as the engine does at launch.
    public static void Start()
    {
        // The position in this array is the build index that LoadScene(int) uses, and the first
        // string is the exact name that LoadScene(string) matches.
        SceneManager.scenes = new (string, Action)[] { ("mainMenu", MainMenu), ("levelSelection", LevelSelection), ("ControlSellection", ControlSelection), ("GamePlay", GamePlay) };
        SceneManager.LoadScene(0);
        // LoadScene only marks scene 0 as pending. This Step builds it at the end of its first
        // frame, runs a second frame for the scene's Start calls, and prints the screen.
        Step();
    }

    public static void Command(string line)
    {
        // The line splits at the first space only: "park ParkingS" gives the command "park" and
        // the argument "ParkingS". A bare word such as "OnNext" gives an empty argument.
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "key" && arg != "")
        {
            // The key counts as held only during the frames of this one Step. It is cleared right
            // after, so GetKey is true for one press.
            Input.held.Add(arg);
            Step();
            Input.held.Clear();
        }
        else if (words[0] == "park")
        {
            // The spot must be an active object tagged objective. The bus is the first active
            // object with a busDrive, so an inactive bus1 is passed over for bus2.
            var spot = SceneManager.objects.FirstOrDefault(o => o.name == arg && o.tag == "objective" && o.activeInHierarchy);
            var bus = SceneManager.objects.FirstOrDefault(o => o.GetComponent<busDrive>() != null && o.activeInHierarchy);
            if (spot == null || bus == null) { Console.WriteLine($"no parking spot '{arg}' here"); return; }
            // Calling OnTriggerEnter directly stands in for the bus's collider touching the spot.
            bus.GetComponent<busDrive>().OnTriggerEnter(spot.GetComponent<Collider>());
            Step();
        }
        else if (words[0] == "wait" && float.TryParse(arg, out var seconds))
        {
            // The frame count is truncated. The return of Frame is ignored, so a load asked for
            // mid-wait is built, and the remaining frames run in the new scene.
            for (var i = 0; i < (int)(seconds / frame); i++)
                SceneManager.Frame(frame);
            Step();
        }
        else
        {
            // A button: a handler on a script of the scene, taking the click sound or nothing.
            var button = SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Select(script => (script, handler: script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
                .FirstOrDefault(b => b.handler != null && b.handler.GetParameters().All(p => p.ParameterType == typeof(AudioClip)));
            if (button.handler == null) { Console.WriteLine($"no button '{words[0]}' in {SceneManager.loaded}"); return; }
            // A handler with no parameters gets a null argument list. A handler with AudioClip
            // parameters gets the click clip.
            button.handler.Invoke(button.script, button.handler.GetParameters().Length == 0 ? null : new object[] { click });
            Step();
        }
    }

    // Runs a frame, and the first frame of a scene loaded at its end, then prints the screen.
    static void Step()
    {
        // If a scene was loaded at the end of the first frame, the second frame runs its Start
        // calls, so the printed screen shows it set up rather than as built.
        if (SceneManager.Frame(frame))
            SceneManager.Frame(frame);
        var shown = new List<string>();
        foreach (var o in SceneManager.objects.Where(o => o.activeInHierarchy))
        {
            var s = o.name;
            var image = o.GetComponent<Image>();
            // A disabled image prints "(hidden)" in place of its sprite name. A null sprite prints
            // empty brackets.
            if (image != null) s += image.enabled ? $" [{image.sprite?.name}]" : " (hidden)";
            var text = o.GetComponent<Text>();
            if (text != null) s += $" \"{text.text}\"";
            var source = o.GetComponent<AudioSource>();
            if (source != null) s += $" volume {source.volume}";
            if (o.GetComponent<busDrive>() != null || o.GetComponent<CarWheelRotate>() != null)
                s += $" at {o.transform.position} turned {o.transform.eulerAngles}";
            var animation = o.GetComponent<Animation>();
            if (animation != null)
                s += $" at {o.transform.position}" + (animation.playing == null ? "" : $" playing {animation.playing} x{animation[animation.playing].speed}");
            shown.Add(s);
        }
        Console.WriteLine($"[{SceneManager.loaded}] " + string.Join(", ", shown));
        // The time scale is printed only when a script has changed it from 1.
        if (Time.timeScale != 1) Console.WriteLine($"timeScale {Time.timeScale}");
        // A key that was never set reads as 0.
        Console.WriteLine($"LevelNo {PlayerPrefs.GetInt("LevelNo")}, UnLockedLevels {PlayerPrefs.GetInt("UnLockedLevels")}");
    }

    /// <summary>
    /// The GameObject constructor adds the object to SceneManager.objects, so objects made during a
    /// scene build belong to the scene being loaded. An inactive parent hides its children through
    /// activeInHierarchy.
    /// </summary>
    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        if (parent != null) o.transform.SetParent(parent.transform);
        return o;
    }

    static GameObject MainCamera()
    {
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    static void MainMenu()
    {
        MainCamera();
        var menu = Obj("Canvas").AddComponent<mainMenuCanvas>();
        // Sound and music start shown as on: the "off" buttons are active and the "on" ones hidden
        // until a script swaps them.
        menu.soundOn = Obj("soundOn", false);
        menu.soundOff = Obj("soundOff");
        menu.musicOn = Obj("musicOn", false);
        menu.musicOff = Obj("musicOff");
        menu.BGmusic = Obj("BGmusic");
        menu.quitBox = Obj("quitBox", false);
    }

    static void LevelSelection()
    {
        MainCamera();
        // Blank placeholder sprites, one a level.
        var levels = Obj("Canvas").AddComponent<UI_LevelManager_Templete2>();
        // Ten sprites named level1 to level10, so index 0 is level 1.
        levels.NormalImages = Enumerable.Range(1, 10).Select(i => new Sprite { name = "level" + i }).ToArray();
        levels.lockedDialog = Obj("lockedDialog", false);
        levels.Level_Image_Display = Obj("Level_Image_Display");
        levels.Level_Image_Display.AddComponent<Image>().sprite = levels.NormalImages[0];
        // The lock image is a child of the level display, so hiding the display also hides the
        // lock.
        Obj("Level_Locked", true, levels.Level_Image_Display).AddComponent<Image>().sprite = new Sprite { name = "lock" };
        levels.music = Obj("music");
    }

    static void ControlSelection()
    {
        MainCamera();
        Obj("Canvas").AddComponent<controlSelection>();
    }

    static void GamePlay()
    {
        var camera = MainCamera();
        Obj("gameManager").AddComponent<gameManager>();
        var canvas = Obj("gameCanvas").AddComponent<gameCanvas>();
        canvas.RCanvas = Obj("RCanvas");
        // These panels start inactive, and gameCanvas shows them.
        canvas.canvas = Obj("canvas", false);
        canvas.completePanel = Obj("completePanel", false);
        canvas.failPanel = Obj("failPanel", false);
        canvas.pausePanel = Obj("pausePanel", false);
        var timer = Obj("Timer").AddComponent<TimerScript>();
        timer.Timer_Text = Obj("Timer_Text").AddComponent<Text>();
        // With startime set, the timer counts down from the first frame of play.
        timer.startime = true;
        var buses = Obj("busManager").AddComponent<busManager>();
        // The follow camera sits on the main camera, so the RCCCarCamera that busManager fills is
        // the one the tests read.
        buses.cam = camera.AddComponent<RCCCarCamera>();
        buses.bus1 = Bus("bus1");
        buses.bus2 = Bus("bus2");
        var start = Obj("startPosition").AddComponent<startPosition>();
        // Start points pos1 to pos5 lie at x = 10, 20, 30, 40 and 50 on the x axis.
        var points = Enumerable.Range(1, 5).Select(i => Place("pos" + i, new Vector3(10 * i, 0, 0))).ToArray();
        (start.pos1, start.pos2, start.pos3, start.pos4, start.pos5) = (points[0], points[1], points[2], points[3], points[4]);
        start.bus = buses.bus2;
        // Both spots carry the tag and Collider that the "park" command needs.
        foreach (var spot in new[] { Place("ParkingS", new Vector3(0, 0, 50)), Place("Parking1", new Vector3(30, 0, 50)) })
        {
            spot.tag = "objective";
            spot.AddComponent<Collider>();
        }
        // AddComponent returns the script, and its gameObject gets the Animation, so both sit on
        // the same child object.
        Place("child1", new Vector3(0, 0, 40)).AddComponent<childMove>().gameObject.AddComponent<Animation>();
        Place("child2", new Vector3(5, 0, 40)).AddComponent<ChildMove1>().gameObject.AddComponent<Animation>();
    }

    static GameObject Bus(string name)
    {
        var bus = Obj(name);
        bus.AddComponent<busDrive>();
        // The wheel, named like "bus2 wheel", is a child of its bus and is active only while the
        // bus is.
        Obj(name + " wheel", true, bus).AddComponent<CarWheelRotate>();
        return bus;
    }

    static GameObject Place(string name, Vector3 position)
    {
        var o = Obj(name);
        o.transform.position = position;
        return o;
    }
}
