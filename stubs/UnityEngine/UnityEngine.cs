// A plain stand-in for the Unity engine, which does not run outside Unity. It holds only the members
// that the game's scripts in src/, the start in example/ and the tests call: no physics, no rendering.
// The start (example/Program.cs) does the Unity player's part: it builds the scenes and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        public GameObject(string name) { this.name = name; }
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) { activeSelf = value; }
        /// <summary>
        /// Calls the method of that name, public or private, on each script of the object, with
        /// value when it takes one; nothing while the object is inactive.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf) return;
            foreach (var script in components.OfType<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var args = method?.GetParameters().Length == 1 ? new[] { value } : null;
                method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }
    public class Renderer : Component { public bool enabled = true; }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>Mass 1; nothing moves the body, as the physics engine is not rebuilt.</summary>
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
    }

    public class Transform
    {
        public Vector3 position;
        /// <summary>The rotation in degrees about each axis, each kept between 0 and 360.</summary>
        public Vector3 eulerAngles;
        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));
        }
        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }

    public enum KeyCode { Z, Q, S, D, Space, Escape, UpArrow, DownArrow }

    /// <summary>Reads the state that the start sets for each frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Time { public static float deltaTime = 0.02f; }
    public static class Cursor { public static bool visible = true; }
    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

    public static class Application
    {
        /// <summary>Set by Quit: the start ends.</summary>
        public static bool quitRequested;
        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Kept in a small text file in the working folder, so that a save outlives the run.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, float> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('='))
                .ToDictionary(pair => pair[0], pair => float.Parse(pair[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static float GetFloat(string key) => values.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) { values[key] = value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
        static void Save() =>
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene asked for, which the start builds anew once the frame is over.</summary>
        public static string sceneToLoad;
        public static void LoadScene(string sceneName) { sceneToLoad = sceneName; }
    }
}
