// Stand-in for the Unity engine: only the members the game's scripts and the start use, and the
// player loop (Player) that loads levels and sends Awake, Start, Update and taps as the engine does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// This accepts only a GameObject, because the cast fails on anything else. Unity also
        /// takes a component and keeps that component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>
        /// Destroy removes the object from the scene at once and accepts only GameObjects. Unity
        /// delays destruction until after the current Update loop and can also destroy a single
        /// component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Player.objects.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; }

        /// <summary>
        /// No Transform component is added, unlike Unity, where every new GameObject has one.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Player.objects.Add(this);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// AddComponent does not call Awake here; Player.Frame sends it on the next frame. Unity
        /// calls Awake at once when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeSelf)
                return;
            bool received = false;
            foreach (Component component in components.ToArray())
                received |= Player.Call(component, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Renderer renderer { get { return gameObject.renderer; } }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, options);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held only in memory and are cleared by Player.Boot. Unity saves PlayerPrefs
        /// across runs.
        /// </summary>
        internal static Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode? keyDown;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }

    public static class Time
    {
        /// <summary>
        /// The frame time is fixed at 0.1 seconds here. In Unity it is the measured time of the
        /// last frame.
        /// </summary>
        public static float deltaTime { get { return 0.1f; } }
    }

    public static class Application
    {
        public static string loadedLevelName;
        internal static string levelToLoad;

        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        public static void LoadLevel(int index)
        {
            levelToLoad = Player.levels[index];
        }

        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    /// <summary>
    /// The engine's player loop. Boot loads the first level; Tap and Key give one frame's input;
    /// Frame sends Awake to new scripts, then Start and Update, then loads a level asked for.
    /// </summary>
    public static class Player
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static string[] levels;
        static Action<string> buildLevel;
        static GameObject held;

        public static void Boot(string[] levelNames, Action<string> build)
        {
            levels = levelNames;
            buildLevel = build;
            objects.Clear();
            PlayerPrefs.values.Clear();
            Application.LoadLevel(0);
            Load();
        }

        public static void Tap(string name)
        {
            Input.mouseDown = true;
            held = objects.Find(o => o.name == name && o.activeSelf);
            if (held != null)
                held.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        }

        public static void Key(KeyCode key)
        {
            Input.keyDown = key;
        }

        public static void Frame()
        {
            foreach (MonoBehaviour script in Scripts())
                if (!script.awoken && Live(script))
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            foreach (MonoBehaviour script in Scripts())
                if (Live(script))
                {
                    if (!script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
                    Call(script, "Update");
                }
            if (held != null && objects.Contains(held))
                held.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            held = null;
            Input.mouseDown = false;
            Input.keyDown = null;
            if (Application.levelToLoad != null)
                Load();
        }

        static void Load()
        {
            objects.RemoveAll(o => !o.kept);
            Application.loadedLevelName = Application.levelToLoad;
            Application.levelToLoad = null;
            buildLevel(Application.loadedLevelName);
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
                foreach (Component component in o.components)
                    if (component is MonoBehaviour)
                        scripts.Add((MonoBehaviour)component);
            return scripts;
        }

        static bool Live(Component component)
        {
            return component.gameObject.activeSelf && objects.Contains(component.gameObject);
        }

        internal static bool Call(Component component, string methodName)
        {
            MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) : null;
            if (method == null)
                return false;
            method.Invoke(component, null);
            return true;
        }
    }
}
