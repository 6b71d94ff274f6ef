// Shared start for the tests: a fresh engine, fresh game statics and a fresh save folder; each test
// then drives the game through the example's scenes and commands. Any exception the engine logged
// fails the test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
    protected readonly List<string> log = new List<string>();
    protected readonly string save = Path.Combine(Path.GetTempPath(), "drift-tests", Guid.NewGuid().ToString("N"));

    /// <summary>The game's static fields as the program starts, put back before each test.</summary>
    static readonly Dictionary<FieldInfo, object> start = new[] { typeof(GameManager), typeof(Unibiller) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral).ToDictionary(f => f, f => Copy(f.GetValue(null)));

    static object Copy(object value) {
        if (value is Array a) return a.Clone();
        if (value is Dictionary<PurchasableItem, int>) return new Dictionary<PurchasableItem, int>();
        return value;
    }

    static void ResetStatics() { foreach (var field in start) field.Key.SetValue(null, Copy(field.Value)); }

    protected GameTest() {
        Host.Reset();
        ResetStatics();
        Screen.width = 480;
        Screen.height = 320;
        Host.OnLog += log.Add;
    }

    public void Dispose() {
        Host.OnLog -= log.Add;
        if (Directory.Exists(save)) Directory.Delete(save, true);
        Assert.Empty(Host.errors);
    }

    protected void Start(bool android = false) { Program.Setup(android, save); }

    /// <summary>Starts the example and waits past the splash screen, on the home screen.</summary>
    protected void Home(bool android = false) {
        Start(android);
        Play("wait 6");
    }

    /// <summary>Loads a scene as the game's LoadLevel does, and runs its first frames.</summary>
    protected void Open(string scene) {
        Application.LoadLevel(scene);
        Host.Run(0.1f);
    }

    /// <summary>Starts again with the same save folder, as a new run of the program.</summary>
    protected void Restart() {
        Host.Reset();
        ResetStatics();
        Home();
    }

    protected void Play(params string[] lines) { foreach (string line in lines) Program.Do(line); }

    /// <summary>From home, loads a race as SelectLevel does, and runs the given seconds of it.</summary>
    protected void Race(float seconds, string track = "Race1", bool android = false) {
        Home(android);
        GameManager.SelectedRace = track;
        Application.LoadLevel(track);
        Host.Run(seconds);
    }

    protected static LevelManager Level { get { return Find("LevelManager").GetComponent<LevelManager>(); } }

    /// <summary>The car leaves the Sol ground at the given speed: Roof's trigger message.</summary>
    protected static void TakeOff(float speed) {
        Find("Car").rigidbody.velocity = new Vector3(0, 0, speed);
        Host.Frame();
        Find("Roof").SendMessage("OnTriggerExit", Find("Ground").GetComponent<Collider>());
    }

    protected static void Land() {
        Find("Roof").SendMessage("OnTriggerStay", Find("Ground").GetComponent<Collider>());
        Host.Frame();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static string Text(string name) { return Find(name).guiText.text; }
    protected static bool Shown(string name) { return Find(name) != null; }
    protected int Count(string line) { return log.FindAll(l => l.StartsWith(line)).Count; }
}
