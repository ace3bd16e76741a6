// Stand-in for Unity's player loop and its global services: Host runs frames the way the engine
// would (Awake, OnEnable, Start, physics and trigger messages, mouse messages, Update, coroutines,
// LateUpdate, OnGUI, end-of-frame destroys and scene loads) and takes the device input that a
// player would give. Time, Input, Application, Debug, PlayerPrefs, Screen, Cursor, QualitySettings,
// RenderSettings and SceneManager keep the values that the scripts set and read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(string scene, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string activeScene = "main";
        static bool inFrame;
        static GameObject pointed;

        /// <summary>Every line the stand-in wrote: sounds, logs, quitting.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static bool HasQuit { get; internal set; }
        static int frameCount;
        /// <summary>Where PlayerPrefs and Application.persistentDataPath live.</summary>
        public static string DataFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");

        /// <summary>Destroys every object and puts the engine back to its first state, with the named scene active.</summary>
        public static void Reset(string sceneName = "main")
        {
            foreach (var o in objects) { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); }
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); loads.Clear(); Lines.Clear();
            activeScene = sceneName; HasQuit = false; frameCount = 0; pointed = null;
            Time.now = 0; Time.timeScale = 1; Time.deltaTime = 0;
            Input.Reset();
            Screen.width = 1280; Screen.height = 720; Screen.fullScreen = true; Screen.lockCursor = false;
            Cursor.visible = true; QualitySettings.level = 3; RenderSettings.fogEndDistance = 300;
            GUI.lastTexture = null;
            Physics.touching.Clear();
            SceneManager.ClearListeners();
            PlayerPrefs.Reload();
        }

        public static void SetKey(string name, bool held) => Input.Set("k:" + name, held);
        public static void SetKey(KeyCode key, bool held) => SetKey(Input.Name(key), held);
        public static void SetButton(string name, bool held) => Input.Set("b:" + name, held);
        public static void SetMouseButton(int button, bool held) => Input.Set("m:" + button, held);
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;

        /// <summary>Runs frames of deltaTime for the given seconds, or until the application quits.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 60)
        {
            for (int i = 0; i < Math.Round(seconds / deltaTime) && !HasQuit; i++) Frame(deltaTime);
        }

        /// <summary>Runs one frame of the given length in seconds (before timeScale).</summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (var o in objects.ToArray()) Sync(o);
            for (bool again = true; again;)
            {
                again = false;
                foreach (var mb in Behaviours().Where(b => b.live && !b.started).ToArray())
                {
                    mb.started = again = true;
                    Send(mb, "Start");
                }
            }
            // Physics steps once per frame by the scaled deltaTime, and FixedUpdate is never sent.
            // Unity steps physics and sends FixedUpdate at a fixed time step.
            if (Time.deltaTime > 0) Physics.Step(Time.deltaTime);
            Point();
            Each("Update");
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.frame < frameCount && Time.now + 1e-6 >= co.until) Step(co);
            coroutines.RemoveAll(c => c.done);
            Each("LateUpdate");
            GUI.lastTexture = null;
            // OnGUI is sent once per frame, while Unity sends it once per GUI event, with at least
            // a layout and a repaint pass each frame.
            Each("OnGUI");
            foreach (var a in Components<AudioSource>()) a.Advance(deltaTime);
            inFrame = false;
            foreach (var o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            while (loads.Count > 0)
            {
                var (scene, op) = loads[0];
                loads.RemoveAt(0);
                foreach (var o in objects.Where(o => o.transform.parent is null && !o.kept).ToArray()) DestroyNow(o);
                activeScene = scene;
                op.isDone = true;
                SceneManager.Loaded(scene);
            }
            Input.EndFrame();
        }

        internal static void Write(string line)
        {
            Console.WriteLine(line);
            Lines.Add(line);
        }

        static IEnumerable<MonoBehaviour> Behaviours() => Components<MonoBehaviour>();
        internal static IEnumerable<T> Components<T>() =>
            objects.ToArray().SelectMany(o => o.components.ToArray()).Where(c => !c.destroyed).OfType<T>();

        static void Each(string message)
        {
            foreach (var mb in Behaviours().ToArray())
                if (mb.live && mb.started) Send(mb, message);
        }

        // Outside a frame the host is building a scene: changes wait for the next frame's start.
        internal static void Changed(GameObject go)
        {
            if (!inFrame) return;
            Sync(go);
            foreach (var child in go.transform.children.ToArray()) Changed(child.gameObject);
        }

        static void Sync(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                bool active = go.activeInHierarchy && !mb.destroyed;
                if (active && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                bool live = go.activeInHierarchy && !mb.destroyed && mb.enabled;
                if (live && !mb.live) { mb.live = true; Send(mb, "OnEnable"); }
                else if (!live) mb.live = false;
                if (!go.activeInHierarchy) coroutines.ForEach(c => c.done |= c.owner == mb);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            // No OnDestroy is sent, while Unity sends it to each script of a destroyed object.
            obj.destroyed = true;
            if (obj is Component c) { c.gameObject.components.Remove(c); coroutines.ForEach(co => co.done |= co.owner == c); return; }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.components.ForEach(k => k.destroyed = true);
            coroutines.ForEach(co => co.done |= co.owner.gameObject == go);
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        /// <summary>Sends a message to one script; an IEnumerator result runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            var type = mb.GetType();
            if (!methods.TryGetValue((type, message), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
                methods[(type, message)] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null) is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Console.Error.WriteLine(ex.InnerException); }
        }

        internal static void SendAll(GameObject go, string message, object arg = null)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (mb.live) Send(mb, message, arg);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception ex) { co.done = true; Console.Error.WriteLine(ex); return; }
            co.frame = frameCount;
            co.until = co.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }

        // The pointer: the main camera's ray through the mouse picks the nearest collider.
        static void Point()
        {
            GameObject hit = null;
            var cam = GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
            if (cam)
            {
                var ray = cam.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray.origin, ray.direction, out var h, Mathf.Infinity)) hit = h.collider.gameObject;
            }
            // Only OnMouseExit, OnMouseDown and OnMouseOver are sent; Unity also sends
            // OnMouseEnter, OnMouseUp and OnMouseDrag.
            if (pointed && pointed != hit) SendAll(pointed, "OnMouseExit");
            if (hit)
            {
                if (Input.GetMouseButtonDown(0)) SendAll(hit, "OnMouseDown");
                SendAll(hit, "OnMouseOver");
            }
            pointed = hit;
        }
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// Only these two keys exist, while Unity's KeyCode has a member for every key.
    /// </summary>
    public enum KeyCode { Backspace, F6 }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), was = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }

        internal static string Name(KeyCode key) => key.ToString().ToLowerInvariant();
        internal static void Set(string id, bool down) { if (down) held.Add(id); else held.Remove(id); }
        internal static void EndFrame() { was.Clear(); was.UnionWith(held); }
        internal static void Reset() { held.Clear(); was.Clear(); axes.Clear(); mousePosition = Vector3.zero; }
        static bool Down(string id) => held.Contains(id) && !was.Contains(id);
        static bool Up(string id) => !held.Contains(id) && was.Contains(id);

        public static bool GetKey(string name) => held.Contains("k:" + name);
        public static bool GetKeyDown(string name) => Down("k:" + name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKeyUp(string name) => Up("k:" + name);
        /// <summary>
        /// An unknown button name reads as not held, unlike Unity, which throws for a button not
        /// set up in the Input Manager.
        /// </summary>
        public static bool GetButton(string name) => held.Contains("b:" + name);
        public static bool GetButtonDown(string name) => Down("b:" + name);
        public static bool GetButtonUp(string name) => Up("b:" + name);
        public static bool GetMouseButtonDown(int button) => Down("m:" + button);
        public static bool GetMouseButtonUp(int button) => Up("m:" + button);
        /// <summary>
        /// The value the host set is returned at once, while Unity moves a keyboard axis toward its
        /// target over several frames.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
    }

    public static class Application
    {
        public static string persistentDataPath => Host.DataFolder;

        public static void Quit()
        {
            Host.Write("Application.Quit");
            PlayerPrefs.Save();
            Host.HasQuit = true;
        }

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message?.ToString());
        public static void LogError(object message) => Host.Write("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Host.Write("DrawRay " + start + " " + dir);
    }

    /// <summary>Kept in memory; written as text to PlayerPrefs.txt in Host.DataFolder by Save and on quit.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string File => Path.Combine(Host.DataFolder, "PlayerPrefs.txt");

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                    foreach (var parts in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                    {
                        string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
                        data[key] = parts[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : value;
                    }
                return data;
            }
        }

        internal static void Reload() => data = null;
        public static void SetFloat(string key, float value) => Data[key] = value;
        public static float GetFloat(string key) => Data.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetString(string key, string value) => Data[key] = value;
        public static string GetString(string key) => Data.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteAll() => Data.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Host.DataFolder);
            System.IO.File.WriteAllLines(File, Data.Select(p => (p.Value is float ? "f\t" : "s\t") + Uri.EscapeDataString(p.Key) + "\t" +
                Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static bool fullScreen { get; set; } = true;
        public static bool lockCursor { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    /// <summary>Six levels, 0 to 5.</summary>
    public static class QualitySettings
    {
        internal static int level = 3;
        public static int GetQualityLevel() => level;
        public static void IncreaseLevel() => level = Math.Min(level + 1, 5);
        public static void DecreaseLevel() => level = Math.Max(level - 1, 0);
    }

    public static class RenderSettings
    {
        public static float fogEndDistance { get; set; } = 300;
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    /// <summary>Loads take effect at the end of the frame; sceneLoaded listeners (the host) build the scene.</summary>
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void ClearListeners() => sceneLoaded = null;
        internal static void Loaded(string name) => sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        /// <summary>
        /// This overload and LoadSceneAsync both ignore mode. An Additive load still destroys the
        /// root objects at the end of the frame, while Unity keeps them.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            Host.loads.Add((sceneName, op));
            return op;
        }

        // Only one scene is ever loaded here, so unloading it changes nothing the scripts see.
        public static AsyncOperation UnloadSceneAsync(string sceneName) => new AsyncOperation { isDone = true };
    }
}
