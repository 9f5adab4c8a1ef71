// Stand-in for the Unity engine: what the game and the example call, and Unity's frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    public bool destroyed;
    public float? destroyAt;

    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object obj, float t = 0) => obj.destroyAt = Time.timeSinceLevelLoad + t;

    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.components = original.components.ConvertAll(c => (Component)c.MemberwiseClone());
        // Fields that pointed at the original's components point at the copy's.
        foreach (var n in copy.components)
        {
            n.gameObject = copy;
            foreach (var f in n.GetType().GetFields(Engine.Members))
                if (f.GetValue(n) is Component v && original.components.Contains(v))
                    f.SetValue(n, copy.components[original.components.IndexOf(v)]);
        }
        copy.components.ForEach(n => Engine.Send(n, "Awake"));
        return copy;
    }
}

public class GameObject : Object
{
    public List<Component> components = [];
    public Transform transform => (Transform)components[0];

    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        AddComponent<Transform>();
        if (!prefab)
            Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        Engine.Send(c, "Awake");
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;
}

public class Camera : Component
{
    /// <summary>
    /// Unity returns the first enabled camera tagged MainCamera, or null; this stub takes the first
    /// Camera on any object and throws if there is none.
    /// </summary>
    public static Camera main => Engine.All<Camera>().First();

    /// <summary>
    /// This is only an offset by the camera position, with none of Unity's projection. With the
    /// camera at the origin, screen (0, 3) becomes world (0, 3).
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
}

public class Collider2D : Component
{
    public float radius;
}

public class Sprite : Object
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    /// <summary>
    /// Only prints a line, where Unity plays the clip.
    /// </summary>
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"plays {clip.name} at {position}");
}

public class Animator : Component
{
    public Dictionary<string, bool> parameters;

    /// <summary>
    /// Any name is stored; Unity only sets parameters that are defined in the controller.
    /// </summary>
    public void SetBool(string name, bool value) => (parameters ??= [])[name] = value;
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float d = Distance(current, target);
        return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
}

public static class Random
{
    public static float value => System.Random.Shared.NextSingle();
}

public static class Time
{
    public static float deltaTime, timeSinceLevelLoad;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Cursor
{
    public static bool visible = true;
}

public static class Application
{
    public static bool quit;

    public static void Quit() => quit = true;
}

public enum KeyCode
{
    Escape
}

public static class Input
{
    public static Vector3 mousePosition;
    public static KeyCode? pressed, down;

    public static bool GetKeyDown(KeyCode key) => key == down;
}

public static class PlayerPrefs
{
    /// <summary>
    /// Each key is a file named after the key plus .pref in the working directory, not Unity's
    /// platform store.
    /// </summary>
    public static float GetFloat(string key, float defaultValue = 0) => File.Exists(key + ".pref") ? float.Parse(File.ReadAllText(key + ".pref")) : defaultValue;

    public static void SetFloat(string key, float value) => File.WriteAllText(key + ".pref", value.ToString("R"));
}

// The player's frame loop.
public static class Engine
{
    public const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public static List<GameObject> objects = [];
    static HashSet<(Collider2D, Collider2D)> touching = [];
    static HashSet<MonoBehaviour> started = [];

    public static List<T> All<T>() => objects.SelectMany(g => g.components).OfType<T>().ToList();

    public static void Send(Component c, string message, params object[] args) => c.GetType().GetMethod(message, Members)?.Invoke(c, args);

    public static void Kill(GameObject g)
    {
        g.destroyed = true;
        g.components.ForEach(c => c.destroyed = true);
        objects.Remove(g);
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.timeSinceLevelLoad += deltaTime;
        Input.down = Input.pressed;
        Input.pressed = null;
        var behaviours = All<MonoBehaviour>();
        foreach (var b in behaviours.Where(started.Add))
            Send(b, "Start");
        foreach (var b in behaviours.Where(b => b != null))
            Send(b, "Update");

        var colliders = All<Collider2D>();
        // Every collider is a circle of the given radius, and every overlapping pair gets trigger
        // messages; Unity also needs isTrigger and a Rigidbody2D on one of the pair.
        var now = colliders.SelectMany((a, i) => colliders.Skip(i + 1).Where(b => Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius).Select(b => (a, b))).ToHashSet();
        foreach (var (a, b) in now.Except(touching))
            Trigger(a, b, "OnTriggerEnter2D");
        foreach (var (a, b) in touching.Except(now))
            Trigger(a, b, "OnTriggerExit2D");
        touching = now;

        objects.FindAll(g => g.destroyAt <= Time.timeSinceLevelLoad).ForEach(Kill);
    }

    static void Trigger(Collider2D a, Collider2D b, string message)
    {
        a.gameObject.components.ToList().ForEach(c => Send(c, message, b));
        b.gameObject.components.ToList().ForEach(c => Send(c, message, a));
    }
}
