// Stand-in for the engine's player loop and its small services (UnityEngine): the frame loop and
// coroutines, Time, PlayerPrefs, Input, Debug, Application and Resources. It is not the engine: it
// draws nothing and plays no sound, and the host (the example, the tests) plays its frames.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>[host] The frame loop: Frames plays frames, Clear empties the scene, the prefs, the clock and the ready adverts.</summary>
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour Owner;
            public IEnumerator Routine;
            public object Wait;
            public float Since;
            public int Frame;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> ToDestroy = new List<GameObject>();
        internal static readonly List<Component> ToWake = new List<Component>();
        static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly Dictionary<(System.Type, string), MethodInfo> Methods = new Dictionary<(System.Type, string), MethodInfo>();
        internal static string SceneToLoad;
        static int FrameCount;

        public static void Frames(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                FrameCount++;
                Time.time = FrameCount * Time.deltaTime;
                foreach (Component c in ToWake.Where(Object.Alive).ToList())
                    c.Wake();
                ToWake.Clear();
                foreach (MonoBehaviour b in Live().Where(b => !b.started))
                {
                    b.started = true;
                    b.Call("Start");
                }
                // FixedUpdate runs exactly once per frame here, just before Update. Unity runs it
                // on its own fixed timestep, zero or more times per frame.
                foreach (string message in new[] { "FixedUpdate", "Update" })
                    foreach (MonoBehaviour b in Live().Where(b => b.started))
                        b.Call(message);
                foreach (Coroutine c in Coroutines.ToList())
                    if (c.Frame < FrameCount && Ready(c))
                        Run(c);
                foreach (MonoBehaviour b in Live().Where(b => b.started))
                    b.Call("LateUpdate");
                foreach (GameObject go in ToDestroy.ToList())
                    Kill(go);
                ToDestroy.Clear();
                if (SceneToLoad != null)
                    foreach (GameObject go in Objects.Where(o => !o.IsKept).ToList())
                        Kill(go);
                SceneToLoad = null;
                Input.Down.Clear();
                Input.Up.Clear();
            }
        }

        public static void Clear()
        {
            foreach (GameObject go in Objects) go.destroyed = true;
            Objects.Clear();
            ToDestroy.Clear();
            ToWake.Clear();
            Coroutines.Clear();
            PlayerPrefs.DeleteAll();
            FrameCount = 0;
            Time.time = 0;
            SceneToLoad = null;
            SceneManagement.SceneManager.ActiveScene = "";
            Advertisements.Advertisement.Ready.Clear();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject go in Objects.ToList())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                    if (b.enabled)
                        yield return b;
        }

        static bool Ready(Coroutine c)
        {
            if (c.Wait is WaitForSeconds w) return Time.time >= c.Since + w.seconds - 0.0001f;
            if (c.Wait is WaitUntil u) return u.predicate();
            return true;
        }

        internal static void Run(Coroutine c)
        {
            Coroutines.Remove(c);
            if (!c.Routine.MoveNext()) return;
            c.Wait = c.Routine.Current;
            c.Since = Time.time;
            c.Frame = FrameCount;
            Coroutines.Add(c);
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            Objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            // Only OnDisable is called on destruction here; Unity also calls OnDestroy.
            foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => b.enabled && b.woken).ToList())
                b.Call("OnDisable");
            Coroutines.RemoveAll(c => (object)c.Owner.gameObject == go);
            foreach (Transform child in go.transform.children.ToList())
                Kill(child.gameObject);
        }

        internal static MethodInfo Method(System.Type type, string name)
        {
            if (!Methods.TryGetValue((type, name), out MethodInfo m))
                Methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return m;
        }

        internal static void Invoke(MethodInfo m, object target, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 s here, where Unity's deltaTime is the time since the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only; Unity's PlayerPrefs are saved to disk.
        /// </summary>
        static readonly Dictionary<string, object> Prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => Prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => Prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void DeleteAll() => Prefs.Clear();
    }

    /// <summary>
    /// The members are numbered from 0 here, unlike Unity's KeyCode, where A is 97, so casts to int
    /// differ.
    /// </summary>
    public enum KeyCode { A, D, F, Space, Escape, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 gravity;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static bool GetKeyDown(KeyCode key) => Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Up.Contains(key);
        /// <summary>[host] The key goes down: GetKeyDown holds during the next frame.</summary>
        public static void Press(KeyCode key) => Down.Add(key);
        /// <summary>[host] The key comes up: GetKeyUp holds during the next frame.</summary>
        public static void Release(KeyCode key) => Up.Add(key);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>
        /// Only writes a line here; Unity's Quit closes the player and its OpenURL opens the
        /// address.
        /// </summary>
        public static void Quit() => System.Console.WriteLine("Application: quit");
        public static void OpenURL(string url) => System.Console.WriteLine("Application: open " + url);
    }

    public static class Resources
    {
        /// <summary>
        /// Gives an AudioClip named after the path for any matching file in the Resources folder
        /// beside the program, whatever the file holds, so Load&lt;T&gt; for other types gives
        /// null. Unity loads the stored asset with its own type.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Any();
            return found ? new AudioClip { name = Path.GetFileName(path) } : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }
}
