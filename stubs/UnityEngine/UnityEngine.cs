// A stand-in for the Unity engine, which does not run here: only the members that src calls, and
// Player, the player loop that runs the scripts. What the engine would show or play is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
/// <summary>
/// Player.Frame sets time, key and tap, then calls Start, Update and OnGUI by reflection on
/// components of active scene objects; GUI buttons record labels and report a click when the tap
/// lies in their Rect, and Instantiate, Destroy, Quit and LoadLevel edit the scene list.
/// </summary>
public enum KeyCode { None, Escape }
public enum ScaleMode { ScaleToFit }
public struct Vector3 { public float x, y, z; public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; } public static Vector3 zero; }
public struct Quaternion { public static Quaternion identity; }
public struct Rect { public float x, y, width, height; public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; } }
public struct Matrix4x4 { public float m00, m11; public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { m00 = s.x, m11 = s.y }; }
public class GUISkin { }
public class GUIStyle { public static GUIStyle none = new GUIStyle(); }

public class Object {
    public string name;
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
        var o = (GameObject) original;
        var copy = new GameObject(o.name) { active = o.active };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var c in o.components) { var k = (Component) c.MemberwiseClone(); k.gameObject = copy; copy.components.Add(k); }
        Player.scene.Add(copy);
        Console.WriteLine("Instantiate " + o.name);
        return copy;
    }
    /// <summary>
    /// Removal here is immediate, unlike Unity, which destroys at the end of the frame; passing a
    /// component removes nothing here.
    /// </summary>
    public static void Destroy(Object obj) { Player.scene.Remove(obj as GameObject); Console.WriteLine("Destroy " + obj.name); }
}
public class GameObject : Object {
    public bool active = true;
    public Transform transform = new Transform();
    public List<Component> components = new List<Component>();
    public GameObject(string name) { this.name = name; }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public void SetActiveRecursively(bool state) { active = state; Console.WriteLine(name + " active " + state); }
}
public class Transform { public Vector3 position; public Quaternion rotation; }
public class Component : Object {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    T Get<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    public Camera camera => Get<Camera>();
    public AudioSource audio => Get<AudioSource>();
    public Renderer renderer => Get<Renderer>();
}
public class MonoBehaviour : Component { }
public class Camera : Component {
    float fov = 60;
    public float fieldOfView { get => fov; set { fov = value; Console.WriteLine("fieldOfView " + value); } }
}
public class AudioClip : Object { }
public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip.name); }
public class Material { public Texture mainTexture; }
public class Renderer : Component { public Material material = new Material(); }
public class Texture : Object { public int width, height; }
public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
// A device: nothing is captured.
public class WebCamTexture : Texture { public void Play() => Console.WriteLine("WebCamTexture Play"); }

public static class Application {
    public static void Quit() { Console.WriteLine("Quit"); Player.Clear(); }
    /// <summary>
    /// Here the scene is only emptied and no level named by the argument is loaded, unlike Unity.
    /// </summary>
    public static void LoadLevel(string name) { Console.WriteLine("LoadLevel " + name); Player.Clear(); }
}
public static class Time { public static float deltaTime; }
public static class Input { internal static KeyCode key; public static bool GetKeyDown(KeyCode key) => key == Input.key; }
public static class Screen { public static int width = 800, height = 480; }
public static class PlayerPrefs {
    /// <summary>
    /// Values live in memory only, unlike Unity, which keeps them between runs.
    /// </summary>
    static Dictionary<string, int> ints = new Dictionary<string, int>();
    public static void SetInt(string key, int value) => ints[key] = value;
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void DeleteAll() => ints.Clear();
}
public static class GUILayout {
    public static void BeginArea(Rect screenRect) => GUI.area = screenRect;
    public static void EndArea() => GUI.area = default;
}
public static class GUI {
    public static Matrix4x4 matrix;
    public static GUISkin skin;
    internal static Rect area;
    internal static Vector3? tap;
    internal static string drawn = "";
    public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => drawn += " " + image.name;
    public static bool Button(Rect position, string text) => Click(position, text);
    public static bool Button(Rect position, Texture image, GUIStyle style) => Click(position, image.name);
    // The first button whose Rect holds the tap, mapped back through the matrix and the area, uses it up.
    static bool Click(Rect r, string label) {
        drawn += " [" + label + "]";
        if (tap == null) return false;
        float x = tap.Value.x / matrix.m00 - area.x, y = tap.Value.y / matrix.m11 - area.y;
        if (x < r.x || y < r.y || x > r.x + r.width || y > r.y + r.height) return false;
        tap = null;
        return true;
    }
}

// The player loop: Start once before the first Update, Update, then OnGUI of the scripts still in the scene.
public static class Player {
    public static List<GameObject> scene = new List<GameObject>();
    static HashSet<Component> started = new HashSet<Component>();
    static string last = "";
    public static void Clear() { scene.Clear(); last = GUI.drawn = ""; }
    public static void Frame(float deltaTime, KeyCode key, Vector3? tap) {
        Time.deltaTime = deltaTime;
        Input.key = key;
        GUI.tap = tap;
        GUI.drawn = "";
        var scripts = scene.Where(g => g.active).SelectMany(g => g.components).ToList();
        foreach (var c in scripts) if (started.Add(c)) Call(c, "Start");
        foreach (var c in scripts) Call(c, "Update");
        foreach (var c in scripts) if (scene.Contains(c.gameObject)) Call(c, "OnGUI");
        if (GUI.drawn != last) Console.WriteLine("Screen:" + (last = GUI.drawn));
    }
    static void Call(Component c, string method) => c.GetType().GetMethod(method)?.Invoke(c, null);
}
}
