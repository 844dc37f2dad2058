// A stand-in for the Unity engine's run loop, scenes, trigger physics, time, input, saved settings
// and devices: only what the game's scripts and the example use. Engine is the host's handle on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject go, float at)> destroys = new List<(GameObject, float)>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        internal static string pendingScene;
        public static bool quit;

        // The objects of the scene, in the order they were made.
        public static IEnumerable<GameObject> Objects => objects;

        // The scripts of the active objects, in the same order.
        public static MonoBehaviour[] Scripts => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

        public static void Register(string scene, Action build) => builders[scene] = build;

        // Starts the app anew at the given scene.
        public static void Start(string scene)
        {
            Time.time = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            quit = false;
            pendingScene = scene;
            Load();
        }

        static void Load()
        {
            string scene = pendingScene;
            pendingScene = null;
            if (!builders.ContainsKey(scene))
            {
                Console.WriteLine($"scene: no scene named {scene}");
                return;
            }
            objects.Clear();
            destroys.Clear();
            touching.Clear();
            builders[scene]();
            Console.WriteLine($"scene: {scene}");
        }

        // One frame: Awake, Start, FixedUpdate, trigger messages, Update, LateUpdate, then the due
        // Destroys and a pending scene load.
        public static void Step()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            MonoBehaviour[] scripts = Scripts;
            foreach (MonoBehaviour s in scripts.Where(s => !s.awoken))
            {
                s.awoken = true;
                Send(s, "Awake");
            }
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour s in scripts) Send(s, "FixedUpdate");
                Triggers();
            }
            foreach (MonoBehaviour s in scripts) Send(s, "Update");
            foreach (MonoBehaviour s in scripts) Send(s, "LateUpdate");
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToArray())
            {
                destroys.Remove(d);
                Remove(d.go);
            }
            Input.down.Clear();
            Input.up.Clear();
            if (pendingScene != null) Load();
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            go.transform.SetParent(null);
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
        }

        // An object with a Collider is a box at its position, as large as its localScale.
        static void Triggers()
        {
            GameObject[] boxes = objects.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null).ToArray();
            var now = new HashSet<(GameObject, GameObject)>();
            foreach (GameObject a in boxes)
                foreach (GameObject b in boxes)
                    if (a != b && Overlap(a.transform, b.transform))
                    {
                        now.Add((a, b));
                        string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                        foreach (MonoBehaviour s in a.GetComponents<MonoBehaviour>()) Send(s, message, b.GetComponent<Collider>());
                    }
            touching = now;
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector3 d = a.position - b.position, s = (a.localScale + b.localScale) / 2;
            return Math.Abs(d.x) < Math.Abs(s.x) && Math.Abs(d.y) < Math.Abs(s.y) && Math.Abs(d.z) < Math.Abs(s.z);
        }

        // Calls a message on every active script, as when the app goes to the background.
        public static void SendToAll(string message, object argument)
        {
            foreach (MonoBehaviour s in Scripts) Send(s, message, argument);
        }

        // Messages are found by name, public or private; what a script throws is printed and the
        // frame goes on.
        static void Send(MonoBehaviour script, string message, object argument = null)
        {
            if (!script.gameObject.activeInHierarchy) return;
            var key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"error: {e.InnerException.GetType().Name}: {e.InnerException.Message} {e.InnerException.StackTrace?.Split('\n')[0].Trim()}");
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        // The host presses and releases keys; GetKeyDown and GetKeyUp hold for the next frame.
        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    // Saved in a small text file, playerprefs.txt, or where the PLAYERPREFS setting points.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string File => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Save() => System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "=" + p.Value));

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;

        public static string GetString(string key) => Prefs.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : "";

        public static void SetInt(string key, int value)
        {
            Prefs[key] = "i:" + value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = "s:" + value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    // A phone's screen.
    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
