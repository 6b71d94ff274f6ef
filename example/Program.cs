// The start: loads the splash scene, then reads the player's commands from standard input, one a
// line, and runs the frame loop for them. See README.md for the commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
    public static void Main(string[] args) {
        // The save folder is the word right after --save, so --save must not be the last argument;
        // without --save, saves go to a drift-game folder under the local application data folder.
        int save = Array.IndexOf(args, "--save");
        Setup(args.Contains("--android"), save >= 0 ? args[save + 1]
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "drift-game"));
        string line;
        // Reads until standard input ends. An exception from one command is printed on a single
        // line, with its line breaks made spaces, and the loop goes on with the next line.
        while ((line = Console.ReadLine()) != null)
            try { Do(line); } catch (Exception e) { Console.WriteLine(e.Message.Replace('\n', ' ')); }
    }

    /// <summary>Registers the scenes and assets and loads the first scene.</summary>
    public static void Setup(bool android, string saveFolder) {
        // Platform and save path are set before the first scene loads, so that scene's scripts
        // already see them in Awake.
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Application.persistentDataPath = saveFolder;
        // Builders must be registered before Host.Load looks the scene name up; an unknown name
        // only logs an error.
        Scenes.Register();
        Host.Load("splash");
    }

    /// <summary>Runs one command; text after # is a comment.</summary>
    public static void Do(string line) {
        // Example: "tap Garage  # open" gives the words tap and Garage. A blank line, or one that
        // is only a comment, gives none and is neither echoed nor run.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Console.WriteLine("> " + string.Join(" ", words));
        // Times parse with the invariant culture, so 0.5 reads the same on every machine. A
        // missing word throws, and Main prints the message.
        Func<int, float> seconds = i => float.Parse(words[i], System.Globalization.CultureInfo.InvariantCulture);
        switch (words[0]) {
            case "wait": Host.Run(seconds(1)); break;
            case "tap": Touch(words[1], 0); break;
            case "hold": Touch(words[1], seconds(2)); break;
            case "click": Click(words[1]); break;
            // The optional fourth word is passed as a string; Host.Send hands it only to a method
            // that takes one parameter. An unknown name makes Find return null, which throws.
            case "send": GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null); break;
            case "jump": Jump(seconds(1)); break;
            case "skid": Skid(seconds(1)); break;
            case "show": Show(); break;
            default: Console.WriteLine("commands: wait S, tap NAME, hold NAME S, click NAME, send NAME METHOD [ARG], jump S, skid S, show"); break;
        }
    }

    /// <summary>
    /// Gives the centre of the button's screen rectangle: a button at the origin in cell 0, with
    /// inset (0, 0, 40, 32), gives (20, 16).
    /// </summary>
    static Vector2 Centre(string name) {
        GameObject button = GameObject.Find(name);
        // Find skips inactive objects, so a hidden button fails here too.
        if (button == null || button.guiTexture == null) throw new ArgumentException("no button " + name + " on screen");
        Rect r = button.guiTexture.screenRect;
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    /// <summary>A touch begins on the button, rests there for the given time, and ends on the next frame.</summary>
    static void Touch(string name, float seconds) {
        // Runs round(seconds / Step) + 2 frames: hold Garage 0.5 gives Began, 30 Stationary frames
        // and Ended, 32 frames in all, and tap gives 2. Each frame's touch is queued anew because
        // Frame empties the queue.
        Vector2 at = Centre(name);
        Host.nextTouches.Add(new UnityEngine.Touch { position = at, phase = TouchPhase.Began });
        Host.Frame();
        for (int i = 0; i < Math.Round(seconds / Host.Step); i++) {
            Host.nextTouches.Add(new UnityEngine.Touch { position = at, phase = TouchPhase.Stationary });
            Host.Frame();
        }
        Host.nextTouches.Add(new UnityEngine.Touch { position = at, phase = TouchPhase.Ended });
        Host.Frame();
    }

    static void Click(string name) {
        // The button is pressed for one frame and released on the next, so GetMouseButtonDown is
        // true in the first and GetMouseButtonUp in the second.
        Host.mousePosition = Centre(name);
        Host.mouseButton = true;
        Host.Frame();
        Host.mouseButton = false;
        Host.Frame();
    }

    /// <summary>The car leaves the ground tagged Sol at speed 20 and lands the given time later.</summary>
    static void Jump(float seconds) {
        GameObject.Find("Car").rigidbody.velocity = new Vector3(0, 0, 20);
        Host.Frame();
        GameObject roof = GameObject.Find("Roof");
        Component ground = GameObject.Find("Ground").GetComponent<Collider>();
        // The roof's scripts are told the ground collider has left; after the given time they are
        // told it touches again.
        roof.SendMessage("OnTriggerExit", ground);
        Host.Run(seconds);
        roof.SendMessage("OnTriggerStay", ground);
        Host.Frame();
    }

    /// <summary>The opponent slides sideways with its wheels slipping for the given time.</summary>
    static void Skid(float seconds) {
        GameObject opponent = GameObject.Find("Opponent");
        var marks = (Skidmarks) UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
        // numMarks counts every section ever added, also past the ring's wrap, so the difference
        // is the number made during the skid.
        int before = marks.numMarks;
        WheelsNPC[] wheels = opponent.GetComponent<NPCcar>().wheels;
        // Each grounded wheel reports this slip from GetGroundHit until it is set back to 0.
        foreach (WheelsNPC wheel in wheels) wheel.collider.sidewaysSlip = 10;
        for (int i = 0; i < Math.Round(seconds / Host.Step); i++) {
            // This moves 3 units a second in scaled time: at time scale 1 each frame adds 0.05 to
            // x, and at time scale 0 nothing moves.
            opponent.transform.position = opponent.transform.position + new Vector3(3 * Time.deltaTime, 0, 0);
            Host.Frame();
        }
        foreach (WheelsNPC wheel in wheels) wheel.collider.sidewaysSlip = 0;
        Host.Frame();
        Console.WriteLine("skid sections: " + (marks.numMarks - before));
    }

    static void Show() {
        Console.WriteLine("scene " + Application.loadedLevelName + ", cash " + GameManager.PlayersCASH);
        foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
            Console.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " / "));
        // A button whose alpha is not 1 has it printed; a new GUITexture starts at alpha 0.5.
        Console.WriteLine("  buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType(typeof(GUITexture))
            .Select(b => b.name + (((GUITexture) b).color.a != 1 ? "(alpha " + ((GUITexture) b).color.a + ")" : ""))));
    }
}
