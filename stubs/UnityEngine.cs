// A plain stand-in for the Unity engine: only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { E, R, P }

public record struct Vector3(float x, float y, float z = 0)
{
    /// <summary>
    /// Sums, differences and scaling here set z to zero, unlike Unity, which carries z through.
    /// </summary>
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f);
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public record struct Color(float r, float g, float b)
{
    public static Color cyan => new(0, 1, 1);
    public static Color white => new(1, 1, 1);
    public static Color Lerp(Color a, Color b, float t) => new(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t));
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
}

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// Every frame lasts a fixed 0.1 s scaled by timeScale in this stub, unlike Unity's measured
    /// frame time.
    /// </summary>
    public static float deltaTime => 0.1f * timeScale;
    public static float time;
}

public static class Input
{
    public static float horizontal, vertical;
    public static HashSet<KeyCode> pressed = new();
    /// <summary>
    /// Any axis name other than Horizontal reads the vertical value here, where Unity throws for an
    /// axis that is not set up.
    /// </summary>
    public static float GetAxisRaw(string axis) => axis == "Horizontal" ? horizontal : vertical;
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public static class Application
{
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}

public class Object
{
    public string name;
    /// <summary>
    /// Removes the object at once and needs a GameObject, where Unity destroys at the end of the
    /// frame and also accepts components.
    /// </summary>
    public static void Destroy(Object o)
    {
        var g = (GameObject)o;
        Engine.objects.Remove(g);
        foreach (var child in g.transform.children) Destroy(child.gameObject);
    }
    public static void DontDestroyOnLoad(Object o) => Engine.kept.Add(o);
}

public class Sprite : Object { }

public class GameObject : Object
{
    public string tag = "";
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> parts = new();
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; parts.Add(c); return c; }
    public T GetComponent<T>() where T : Component => parts.OfType<T>().FirstOrDefault();
    public T GetComponentInChildren<T>() where T : Component =>
        GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    public void SetActive(bool value) => activeSelf = value;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public bool CompareTag(string t) => tag == t;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
    internal List<Transform> children = new();
    public Vector3 localPosition, eulerAngles;
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
    public void Translate(Vector3 v) => localPosition += v;
    public void SetParent(Transform p)
    {
        var world = position;
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
        position = world;
    }
    public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null); }
}

public class MonoBehaviour : Component
{
    internal bool started;
    public static void print(object message) => Console.WriteLine(message);
}

public class SpriteRenderer : Component { public Sprite sprite; }

public class Collider2D : Component { public float radius = 0.5f; public bool isTrigger; }

public class Collision2D { public GameObject gameObject; }

// Plays the frames of the loaded objects: Start, FixedUpdate, the physics messages, then Update.
public static class Engine
{
    public static List<GameObject> objects = new();
    internal static HashSet<Object> kept = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    static void Send(GameObject g, string message, object arg = null)
    {
        foreach (var b in g.parts.OfType<MonoBehaviour>().ToArray())
            if (g.activeInHierarchy && objects.Contains(g) && !(message == "Start" && b.started))
            {
                b.started |= message == "Start";
                // Only non-public methods are found, so a public Update is never called here,
                // unlike Unity.
                b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, arg == null ? null : new[] { arg });
            }
    }

    public static void Frame()
    {
        foreach (var g in objects.ToArray()) { Send(g, "Start"); Send(g, "FixedUpdate"); }
        var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.parts.OfType<Collider2D>()).ToArray();
        var now = colliders.SelectMany((a, i) => colliders.Skip(i + 1)
            .Where(b => (a.transform.position - b.transform.position).magnitude < a.radius + b.radius).Select(b => (a, b))).ToHashSet();
        foreach (var p in now.Union(touching).ToArray())
            foreach (var (a, b) in new[] { p, (p.Item2, p.Item1) })
            {
                var phase = !now.Contains(p) ? "Exit" : touching.Contains(p) ? "Stay" : "Enter";
                if (a.isTrigger || b.isTrigger) Send(a.gameObject, "OnTrigger" + phase + "2D", b);
                else if (phase == "Enter") Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            }
        touching = now;
        foreach (var g in objects.ToArray()) Send(g, "Update");
        Input.pressed.Clear();
    }
}
