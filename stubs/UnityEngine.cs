// Stand-in for the Unity engine (Unity 4 API), which cannot run here: the members the game's scripts
// call, doing plainly what the scripts rely on (objects, messages, scaled time, scenes, input,
// flat-ground physics, maths). At the end, Host is its small host side: the scene builders, one
// frame, the input for the next frame and the assets, used by example/ and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    internal bool destroyed;
    public virtual string name { get; set; }
    public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
    public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
    /// <summary>
    /// Only components are searched, so typeof(GameObject) gives an empty array here, whereas Unity
    /// returns the GameObjects.
    /// </summary>
    public static Object[] FindObjectsOfType(Type type) {
        return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
    }
    public static void DontDestroyOnLoad(Object o) { (o as GameObject ?? ((Component) o).gameObject).keep = true; }
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
        var map = new Dictionary<Object, Object>();
        GameObject copy = Host.Clone((GameObject) original, null, map);
        foreach (Component c in map.Values.OfType<Component>()) {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (f.Name == "gameObject") continue;
                    if (f.GetValue(c) is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
                    if (f.GetValue(c) is Object[] a) f.SetValue(c, a.Select(e => e != null && map.ContainsKey(e) ? map[e] : e).ToArray().CastTo(f.FieldType));
                }
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Component c in map.Values.OfType<Component>()) if (c.gameObject.activeInHierarchy) Host.Send(c, "Awake");
        return copy;
    }
}

public sealed class GameObject : Object {
    internal List<Component> components = new List<Component>();
    internal bool activeSelf = true, keep;
    public string tag = "Untagged";
    public Transform transform;
    public GameObject gameObject { get { return this; } }
    public GameObject(string name) {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        Host.objects.Add(this);
    }
    public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
    public void SetActive(bool value) { activeSelf = value; }
    /// <summary>
    /// Matches the whole name only; Unity also reads a name containing '/' as a path through the
    /// hierarchy.
    /// </summary>
    public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
    /// <summary>
    /// While a scene or asset is being built, Awake waits until the builder ends, whereas Unity
    /// calls Awake inside AddComponent. OnEnable is never sent here, though Unity sends it.
    /// </summary>
    public Component AddComponent(Type type) {
        var c = (Component) Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        if (Host.loading) Host.pendingAwake.Add(c);
        else if (activeInHierarchy) Host.Send(c, "Awake");
        return c;
    }
    public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }
    public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
    public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
    public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }
    /// <summary>
    /// A message that no component receives is ignored silently; Unity's default SendMessage logs
    /// an error.
    /// </summary>
    public void SendMessage(string method, object value = null) {
        foreach (Component c in components.ToArray()) if (Host.Live(c)) Host.Send(c, method, value);
    }
    public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    public GUIText guiText { get { return GetComponent<GUIText>(); } }
    public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    public Renderer renderer { get { return GetComponent<Renderer>(); } }
    public Camera camera { get { return GetComponent<Camera>(); } }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
    public Component GetComponent(string type) { return gameObject.GetComponent(type); }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    public GUITexture guiTexture { get { return gameObject.guiTexture; } }
    public GUIText guiText { get { return gameObject.guiText; } }
    public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
    public Renderer renderer { get { return gameObject.renderer; } }
    public Camera camera { get { return gameObject.camera; } }
    internal virtual Component Copy() { return (Component) MemberwiseClone(); }
}

public class Behaviour : Component {
    public bool enabled = true;
    internal bool started;
}

public class MonoBehaviour : Behaviour {
    public static void print(object message) { Debug.Log(message); }
    public void Invoke(string method, float time) { InvokeRepeating(method, time, -1); }
    public void InvokeRepeating(string method, float time, float repeatRate) {
        Host.invokes.Add(new Host.Call { owner = this, name = method, due = Host.now + time, repeat = repeatRate });
    }
    public void CancelInvoke(string method) { Host.invokes.RemoveAll(i => i.owner == this && i.name == method); }
    public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine, null); }
    public void StartCoroutine(string method, object value = null) {
        if (Host.Send(this, method, value, false) is IEnumerator routine) Host.StartCoroutine(this, routine, method);
    }
    public void StopCoroutine(string method) {
        foreach (Host.Call c in Host.coroutines.Where(c => c.owner == this && c.name == method)) c.stopped = true;
        Host.coroutines.RemoveAll(c => c.stopped);
    }
}

public class Transform : Component {
    Transform parentTransform;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;
    public Transform parent {
        get { return parentTransform; }
        set {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            position = p;
            rotation = r;
        }
    }
    public Vector3 position {
        // Parent scale is ignored here, whereas Unity's world position includes the parents'
        // scale.
        get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
        set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
    }
    public Quaternion rotation {
        get { return parent == null ? localRotation : parent.rotation * localRotation; }
        set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
    }
    public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
    public Vector3 up { get { return rotation * Vector3.up; } }
    public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
    public void LookAt(Vector3 point) {
        Vector3 d = point - position;
        if (d.magnitude > 0) rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
    }
    public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(localScale, point); }
    public Vector3 InverseTransformPoint(Vector3 point) {
        Vector3 p = Quaternion.Inverse(rotation) * (point - position);
        return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
    }
}

public class GUITexture : Behaviour {
    public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    public Rect pixelInset;
    /// <summary>The screen rectangle: pixelInset offset by position times the screen size.</summary>
    public Rect screenRect { get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); } }
    public bool HitTest(Vector3 screenPosition) {
        Rect r = screenRect;
        return screenPosition.x >= r.x && screenPosition.x < r.x + r.width && screenPosition.y >= r.y && screenPosition.y < r.y + r.height;
    }
}

public class GUIText : Behaviour {
    public string text = "";
    public int fontSize;
}

public class Camera : Behaviour { }
public class Collider : Component { }
public class Renderer : Component { public Material material = new Material(); }

public class Material {
    internal Dictionary<string, float> floats = new Dictionary<string, float>();
    public void SetFloat(string property, float value) { floats[property] = value; }
    /// <summary>
    /// An unset property throws KeyNotFoundException here, where Unity does not throw.
    /// </summary>
    public float GetFloat(string property) { return floats[property]; }
}

public class AudioSource : Behaviour {
    public bool isPlaying;
    public void Play() { isPlaying = true; Host.Print("sound: " + name); }
    /// <summary>
    /// The delay is ignored and the sound plays at once, unlike Unity, which starts it later.
    /// </summary>
    public void Play(ulong delay) { Play(); }
    public void Stop() { isPlaying = false; }
}

public static class AudioListener { public static float volume = 1; }
public static class RenderSettings { public static bool fog; }

public class Rigidbody : Component {
    /// <summary>
    /// Nothing here moves a body by its velocity or forces, unlike Unity's physics.
    /// </summary>
    public Vector3 velocity, centerOfMass;
    /// <summary>The forces added this frame, each with its point; the host reads them.</summary>
    public List<KeyValuePair<Vector3, Vector3>> forces = new List<KeyValuePair<Vector3, Vector3>>();
    public void AddForceAtPosition(Vector3 force, Vector3 position) { forces.Add(new KeyValuePair<Vector3, Vector3>(force, position)); }
    internal override Component Copy() {
        var copy = (Rigidbody) base.Copy();
        copy.forces = new List<KeyValuePair<Vector3, Vector3>>();
        return copy;
    }
}

public struct WheelHit { public Vector3 point, normal; public float forwardSlip, sidewaysSlip; }
public struct RaycastHit { public Vector3 point, normal; public float distance; }

public class WheelCollider : Collider {
    public Vector3 center;
    public float radius = 0.5f, suspensionDistance = 0.1f, steerAngle, rpm;
    /// <summary>Host side: the slips that a grounded wheel reports.</summary>
    public float forwardSlip, sidewaysSlip;
    public bool isGrounded { get { WheelHit hit; return GetGroundHit(out hit); } }
    public bool GetGroundHit(out WheelHit hit) {
        hit = new WheelHit { forwardSlip = forwardSlip, sidewaysSlip = sidewaysSlip };
        RaycastHit ray;
        if (!Physics.Raycast(transform.TransformPoint(center), -transform.up, out ray, radius + suspensionDistance)) return false;
        hit.point = ray.point;
        hit.normal = ray.normal;
        return true;
    }
}

/// <summary>The world is a flat ground at y = 0.</summary>
public static class Physics {
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
        hit = new RaycastHit();
        Vector3 d = direction.normalized;
        if (d.y >= 0 || origin.y < 0 || origin.y / -d.y > distance) return false;
        hit.distance = origin.y / -d.y;
        hit.point = origin + d * hit.distance;
        hit.normal = Vector3.up;
        return true;
    }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public struct Touch { public Vector2 position; public TouchPhase phase; }

public static class Input {
    internal static bool button, buttonBefore;
    public static Touch[] touches = new Touch[0];
    public static Vector3 mousePosition;
    /// <summary>
    /// Only button 0 is ever pressed here; Unity also reports the right and middle buttons.
    /// </summary>
    public static bool GetMouseButton(int button) { return button == 0 && Input.button; }
    public static bool GetMouseButtonDown(int button) { return GetMouseButton(button) && !buttonBefore; }
    public static bool GetMouseButtonUp(int button) { return button == 0 && !Input.button && buttonBefore; }
}

public static class Time {
    public static float timeScale = 1, deltaTime;
    public static float time { get { return (float) Host.now; } }
}

public class WaitForSeconds {
    internal float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public enum RuntimePlatform { WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }
public enum SystemLanguage { English, French, German, Spanish, Italian }

public static class Application {
    public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
    public static SystemLanguage systemLanguage = SystemLanguage.English;
    public static string persistentDataPath = ".";
    public static string loadedLevelName = "";
    public static void LoadLevel(string name) { Host.pendingLevel = name; }
    public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
}

/// <summary>
/// The size is fixed, whereas Unity reports the real window.
/// </summary>
public static class Screen { public static int width = 480, height = 320; }

public static class Resources {
    public static Object Load(string path) { GameObject asset; return Host.assets.TryGetValue(path, out asset) ? asset : null; }
}

public static class Debug {
    public static void Log(object message) { Host.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
    public static void LogError(object message) { Host.errors.Add(message.ToString()); Log("Error: " + message); }
}

public static class Random {
    static System.Random random = new System.Random();
    public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
    public static float Range(float min, float max) { return min + (float) random.NextDouble() * (max - min); }
}

public static class Mathf {
    public const float Rad2Deg = 57.29578f, Deg2Rad = 0.01745329f;
    public static float Abs(float f) { return Math.Abs(f); }
    public static float Clamp01(float f) { return Math.Clamp(f, 0, 1); }
    public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    public static float Asin(float f) { return (float) Math.Asin(Math.Clamp(f, -1, 1)); }
    public static float Atan2(float y, float x) { return (float) Math.Atan2(y, x); }
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Rect {
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Vector2 {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
    public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }
    public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator *(float d, Vector3 a) { return a * d; }
    public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
    public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
    public static implicit operator Vector3(Vector4 v) { return new Vector3(v.x, v.y, v.z); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Vector4 {
    public float x, y, z, w;
    public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Vector4 zero { get { return new Vector4(0, 0, 0, 0); } }
}

public struct Quaternion {
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    static Quaternion Axis(Vector3 axis, float degrees) {
        float h = degrees * Mathf.Deg2Rad / 2, s = (float) Math.Sin(h);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float) Math.Cos(h));
    }
    /// <summary>Rotates about z, then x, then y, as the engine does.</summary>
    public static Quaternion Euler(float x, float y, float z) { return Axis(Vector3.up, y) * Axis(new Vector3(1, 0, 0), x) * Axis(Vector3.forward, z); }
    public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
    public static Quaternion operator *(Quaternion a, Quaternion b) {
        return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }
    public static Vector3 operator *(Quaternion q, Vector3 v) {
        var u = new Vector3(q.x, q.y, q.z);
        Vector3 t = 2 * Vector3.Cross(u, v);
        return v + q.w * t + Vector3.Cross(u, t);
    }
    public Vector3 eulerAngles {
        get {
            float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
            float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
            return new Vector3(Deg(Mathf.Asin(-m12)), Deg(Mathf.Atan2(m02, m22)), Deg(Mathf.Atan2(m10, m11)));
        }
    }
    static float Deg(float radians) { float d = radians * Mathf.Rad2Deg % 360; return d < 0 ? d + 360 : d; }
}

/// <summary>
/// Does nothing here; Unity adds the required component when the script is added.
/// </summary>
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

/// <summary>
/// The host side: what the engine's player would do. The example and the tests register scene
/// builders and assets, set the next frame's input, and run frames.
/// </summary>
public static class Host {
    public const float Step = 1 / 60f;
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    public static Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
    public static List<Touch> nextTouches = new List<Touch>();
    public static bool mouseButton;
    public static Vector3 mousePosition;
    public static List<string> errors = new List<string>();
    public static event Action<string> OnLog;
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Component> pendingAwake = new List<Component>();
    internal static List<Call> invokes = new List<Call>(), coroutines = new List<Call>();
    internal static bool loading;
    internal static string pendingLevel;
    internal static double now;
    static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

    internal class Call { public MonoBehaviour owner; public string name; public double due; public float repeat; public IEnumerator routine; public bool stopped; }

    public static void Print(string line) {
        Console.WriteLine(line);
        if (OnLog != null) OnLog(line);
    }

    internal static bool Live(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour) c).enabled); }

    /// <summary>Calls a message found by name, private ones too; an exception is logged, as the engine does.</summary>
    internal static object Send(Component c, string method, object value = null, bool startRoutine = true) {
        MethodInfo m;
        var key = Tuple.Create(c.GetType(), method);
        if (!methods.TryGetValue(key, out m))
            methods[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(i => i.Name == method && i.GetParameters().Length <= 1);
        if (m == null) return null;
        try {
            object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            if (startRoutine && result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour) c, (IEnumerator) result, null);
            return result;
        } catch (TargetInvocationException e) {
            Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + method);
            return null;
        }
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
        var c = new Call { owner = owner, name = name, routine = routine };
        coroutines.Add(c);
        Resume(c);
    }

    static void Resume(Call c) {
        bool more;
        try { more = c.routine.MoveNext(); } catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); more = false; }
        if (!more || c.stopped) { coroutines.Remove(c); return; }
        // Any yield other than WaitForSeconds resumes on the next frame. In Unity, yielding a
        // coroutine waits for it to finish, and WaitForEndOfFrame resumes at the end of the same
        // frame.
        var wait = c.routine.Current as WaitForSeconds;
        c.due = now + (wait == null ? 0 : wait.seconds);
    }

    /// <summary>Copies an object under the given parent, with its components and children, mapping each original to its copy.</summary>
    internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map) {
        var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
        copy.transform.parent = parent;
        map[original] = copy;
        map[original.transform] = copy.transform;
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.localRotation = original.transform.localRotation;
        copy.transform.localScale = original.transform.localScale;
        foreach (Component c in original.components.Skip(1)) {
            Component k = c.Copy();
            k.gameObject = copy;
            if (k is Behaviour) ((Behaviour) k).started = false;
            copy.components.Add(k);
            map[c] = k;
        }
        foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform, map);
        return copy;
    }

    internal static Array CastTo(this Object[] items, Type arrayType) {
        Array a = Array.CreateInstance(arrayType.GetElementType(), items.Length);
        Array.Copy(items, a, items.Length);
        return a;
    }

    /// <summary>Registers an asset for Resources.Load: what make builds is kept out of every scene.</summary>
    public static void Asset(string name, Func<GameObject> make) {
        loading = true;
        GameObject asset = make();
        loading = false;
        var tree = new List<GameObject>();
        Action<GameObject> walk = null;
        walk = g => { tree.Add(g); foreach (Transform t in g.transform.children) walk(t.gameObject); };
        walk(asset);
        objects.RemoveAll(tree.Contains);
        pendingAwake.RemoveAll(c => tree.Contains(c.gameObject));
        assets[name] = asset;
    }

    static void Destroy(GameObject g) {
        g.destroyed = true;
        foreach (Component c in g.components) c.destroyed = true;
        objects.Remove(g);
    }

    static bool Kept(GameObject g) { return g.keep || (g.transform.parent != null && Kept(g.transform.parent.gameObject)); }

    /// <summary>Loads a scene now: the old objects go, but those kept on load, the builder runs, then Awake.</summary>
    public static void Load(string name) {
        Action build;
        if (!scenes.TryGetValue(name, out build)) {
            Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
            return;
        }
        foreach (GameObject g in objects.ToArray()) if (!Kept(g)) Destroy(g);
        invokes.RemoveAll(i => i.owner.destroyed);
        coroutines.RemoveAll(i => i.owner.destroyed);
        Application.loadedLevelName = name;
        Print("== scene " + name);
        loading = true;
        build();
        loading = false;
        Component[] awake = pendingAwake.ToArray();
        pendingAwake.Clear();
        foreach (Component c in awake) if (!c.destroyed && c.gameObject.activeInHierarchy) Send(c, "Awake");
    }

    /// <summary>Ends every object, call and input, for a fresh start.</summary>
    public static void Reset() {
        foreach (GameObject g in objects.ToArray()) Destroy(g);
        invokes.Clear();
        coroutines.Clear();
        pendingAwake.Clear();
        nextTouches.Clear();
        errors.Clear();
        Input.touches = new Touch[0];
        mouseButton = Input.button = Input.buttonBefore = false;
        pendingLevel = null;
        now = 0;
        Time.timeScale = 1;
    }

    /// <summary>One frame: Start, FixedUpdate, Update, due invokes and coroutines, LateUpdate, camera messages, then a pending scene switch.</summary>
    public static void Frame() {
        Input.touches = nextTouches.ToArray();
        nextTouches.Clear();
        Input.buttonBefore = Input.button;
        Input.button = mouseButton;
        Input.mousePosition = mousePosition;
        Time.deltaTime = Step * Time.timeScale;
        now += Time.deltaTime;
        Component[] all = objects.SelectMany(g => g.components).ToArray();
        foreach (Rigidbody r in all.OfType<Rigidbody>()) r.forces.Clear();
        foreach (Behaviour b in all.OfType<Behaviour>()) if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
        // FixedUpdate runs exactly once per frame, whereas Unity runs it on its own fixed
        // timestep, zero or more times per frame.
        foreach (string message in new[] { "FixedUpdate", "Update" })
            foreach (Component c in all) if (Live(c)) Send(c, message);
        foreach (Call i in invokes.ToArray())
            if (invokes.Contains(i) && i.due <= now + 1e-6 && Live(i.owner)) {
                if (i.repeat < 0) invokes.Remove(i); else i.due += i.repeat;
                Send(i.owner, i.name);
            }
        foreach (Call c in coroutines.ToArray()) if (coroutines.Contains(c) && c.due <= now + 1e-6 && Live(c.owner)) Resume(c);
        foreach (Component c in all) if (Live(c)) Send(c, "LateUpdate");
        foreach (Component c in all)
            if (Live(c) && c.camera && c.camera.enabled) { Send(c, "OnPreRender"); Send(c, "OnPostRender"); }
        if (pendingLevel != null) {
            string level = pendingLevel;
            pendingLevel = null;
            Load(level);
        }
    }

    public static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / Step); i++) Frame(); }
}
}
