// Stand-in for the Unity engine's player loop: the frame clock, Start/Update/LateUpdate/OnGUI, coroutines,
// Invoke, deferred Destroy, scene loading through builders that the host registers, and work posted from
// other threads (HTTP replies). Also Time, Application, Debug, PlayerPrefs and Resources. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static bool buildingAsset;
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static List<AsyncOperation> loads = new List<AsyncOperation>();
        static List<Action> frameHooks = new List<Action>();

        public static float time;
        /// <summary>
        /// Unity measures deltaTime from the real length of each frame; this stub fixes it at a
        /// thirtieth of a second, so each Frame call advances time by exactly that much, and 30
        /// frames make one second.
        /// </summary>
        public static float deltaTime = 1f / 30f;
        public static int frameCount;
        public static bool quitRequested;
        public static int loadedLevel = -1;
        public static string loadedLevelName = "";
        /// <summary>
        /// Unity's Application.platform reports the platform the player really runs on; here it is
        /// LinuxPlayer unless the host assigns another value.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Unity updates internetReachability from the device's network state; here it changes only
        /// when assigned, and Reset puts it back to local-area reachability.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string persistentDataPath = Environment.GetEnvironmentVariable("APP_DATA_PATH")
            ?? Path.Combine(Path.GetTempPath(), "app-data");
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        public static readonly List<string> log = new List<string>();
        // Host names that reach this machine instead ("host=127.0.0.1:port;..."), like a hosts file.
        public static readonly Dictionary<string, string> hosts = ParseHosts(Environment.GetEnvironmentVariable("APP_HOSTS"));

        /// <summary>Raised by Reset, so that libraries drop their own state.</summary>
        public static event Action Resetting;

        /// <summary>Forgets every object, scene, timer and setting of an earlier run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) go.DestroyTree();
            roots.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            timers.Clear();
            posted = new ConcurrentQueue<Action>();
            scenes.Clear();
            loads.Clear();
            resources.Clear();
            log.Clear();
            time = 0f;
            frameCount = 0;
            quitRequested = false;
            loadedLevel = -1;
            loadedLevelName = "";
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            PlayerPrefs.Forget();
            if (Resetting != null) Resetting();
        }

        public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        /// <summary>Builds a prefab: the objects made inside build are assets, outside every scene, until instantiated.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            bool was = buildingAsset;
            buildingAsset = true;
            try
            {
                GameObject go = new GameObject(name);
                if (build != null) build(go);
                return go;
            }
            finally { buildingAsset = was; }
        }

        /// <summary>Runs every frame after LateUpdate, for good (a library's driver, such as DOTween's).</summary>
        public static void EveryFrame(Action hook) { frameHooks.Add(hook); }

        /// <summary>Runs work on the main loop at the start of the next frame; safe from any thread.</summary>
        public static void Post(Action action) { posted.Enqueue(action); }

        public static void LoadScene(int index) { Load(index, false); }

        internal static AsyncOperation Load(int index, bool additive)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            op.activate = () =>
            {
                if (!additive)
                {
                    foreach (GameObject go in roots.ToArray())
                        if (!go.dontDestroy) go.DestroyTree();
                    loadedLevel = index;
                    loadedLevelName = scenes[index].Key;
                }
                Debug.Log("[engine] scene " + scenes[index].Key);
                List<GameObject> made = new List<GameObject>();
                sceneBuild = made;
                try { scenes[index].Value(); }
                finally { sceneBuild = null; }
                foreach (GameObject go in made)
                {
                    go.isAsset = false;
                    if (!go.destroyed && go.transform.parent == null && !roots.Contains(go)) roots.Add(go);
                }
                foreach (GameObject go in made) Activate(go);
            };
            loads.Add(op);
            return op;
        }

        internal static int SceneIndex(string name)
        {
            for (int i = 0; i < scenes.Count; i++)
                if (string.Equals(scenes[i].Key, name, StringComparison.OrdinalIgnoreCase)) return i;
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            return -1;
        }

        // The objects a scene builder makes; none wakes before the whole scene is there.
        internal static List<GameObject> sceneBuild;

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in root.Tree())
                    yield return go;
        }

        internal static void Activate(GameObject top)
        {
            foreach (GameObject go in top.Tree())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!go.activeInHierarchy) break;
                    if (c is Behaviour) ((Behaviour)c).Activate();
                }
            }
        }

        /// <summary>Runs frames until the app quits or the count is reached.</summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !quitRequested; i++) Frame();
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            time += deltaTime;
            Action action;
            while (posted.TryDequeue(out action)) Guard(action);

            List<Behaviour> running = Running();
            foreach (Behaviour b in running)
                if (!b.started && b.running)
                {
                    b.started = true;
                    Guard(() => Reflect.Call(b, "Start", null));
                }
            foreach (Behaviour b in running)
                if (b.started && b.running) Guard(() => Reflect.Call(b, "FixedUpdate", null));
            foreach (Behaviour b in running)
                if (b.started && b.running) Guard(() => Reflect.Call(b, "Update", null));

            RunInvokes();
            ResumeCoroutines(false);
            foreach (Behaviour b in Running())
                if (b.started && b.running) Guard(() => Reflect.Call(b, "LateUpdate", null));
            // Unity calls OnGUI once per GUI event, several times in a frame; this stub calls it
            // once per frame and clears GUI.clicked right after.
            foreach (Behaviour b in Running())
                if (b.started && b.running) Guard(() => Reflect.Call(b, "OnGUI", null));
            GUI.clicked = null;
            foreach (Action hook in frameHooks.ToArray()) Guard(hook);
            ResumeCoroutines(true);

            foreach (Object o in destroyQueue.ToArray()) Object.DestroyImmediate(o);
            destroyQueue.Clear();
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.loaded < 0.9f) { op.loaded = 0.9f; continue; }
                if (!op.allowSceneActivation) continue;
                loads.Remove(op);
                op.activate();
                op.isDone = true;
            }
            frameCount++;
        }

        static List<Behaviour> Running()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go.components)
                    if (c is Behaviour && ((Behaviour)c).running) list.Add((Behaviour)c);
            return list;
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }

        // ---- coroutines ----

        sealed class Deadline { public float at; }
        sealed class NextFrame { public int frame; }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(c); return; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) c.waitFor = new Deadline { at = time + ((WaitForSeconds)y).seconds };
                else if (y is WaitForEndOfFrame || y is WWW || y is AsyncOperation || y is Coroutine) c.waitFor = y;
                else c.waitFor = new NextFrame { frame = frameCount };
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        static bool Ready(object wait, bool atEndOfFrame)
        {
            if (wait is WaitForEndOfFrame) return atEndOfFrame;
            if (atEndOfFrame) return false;
            if (wait is Deadline) return time >= ((Deadline)wait).at - 1e-4f;
            if (wait is NextFrame) return frameCount > ((NextFrame)wait).frame;
            if (wait is WWW) return ((WWW)wait).isDone;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            if (wait is Coroutine) return ((Coroutine)wait).done;
            return true;
        }

        static void ResumeCoroutines(bool atEndOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
                if (Ready(c.waitFor, atEndOfFrame)) Step(c);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner) Finish(c);
        }
        internal static void StopCoroutine(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner && c.methodName == methodName) Finish(c);
        }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner && c.stack.Contains(routine)) Finish(c);
        }
        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.owner == owner) Finish(routine);
        }

        // ---- Invoke and timers ----

        sealed class Invocation { public MonoBehaviour owner; public string method; public float at; public float repeat; }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => i.owner == owner && (method == null || i.method == method));
        }
        internal static void AddTimer(float at, Action action) { timers.Add(new KeyValuePair<float, Action>(at, action)); }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (time < i.at - 1e-4f || !invokes.Contains(i)) continue;
                if (i.repeat > 0f) i.at += i.repeat;
                else invokes.Remove(i);
                Guard(() => Reflect.Call(i.owner, i.method, null));
            }
            foreach (KeyValuePair<float, Action> t in timers.ToArray())
                if (time >= t.Key - 1e-4f) { timers.Remove(t); Guard(t.Value); }
        }

        static Dictionary<string, string> ParseHosts(string setting)
        {
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(setting)) return map;
            foreach (string pair in setting.Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) map[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
            }
            return map;
        }

        /// <summary>The address a request really goes to, after the host map.</summary>
        public static string Resolve(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile) return url;
            string target;
            if (!hosts.TryGetValue(uri.Host, out target) && !hosts.TryGetValue(uri.Authority, out target)) return url;
            return uri.Scheme + "://" + target + uri.PathAndQuery;
        }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
        public static float unscaledDeltaTime { get { return Engine.deltaTime; } }
        /// <summary>
        /// Unity's realtimeSinceStartup is wall-clock time; here it is the same fixed-step frame
        /// clock as Time.time.
        /// </summary>
        public static float realtimeSinceStartup { get { return Engine.time; } }
        public static int frameCount { get { return Engine.frameCount; } }
        /// <summary>
        /// Nothing in this stub reads timeScale, so Time.time and coroutine waits advance at the
        /// same rate whatever it holds, while Unity scales game time by it; setting it to 0 pauses
        /// nothing here.
        /// </summary>
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return Engine.platform; } }
        public static NetworkReachability internetReachability { get { return Engine.internetReachability; } }
        public static string persistentDataPath { get { return Engine.persistentDataPath; } }
        /// <summary>
        /// In Unity, dataPath is the game's own data folder, apart from persistentDataPath; in this
        /// stub both give the same folder.
        /// </summary>
        public static string dataPath { get { return Engine.persistentDataPath; } }
        /// <summary>
        /// targetFrameRate and runInBackground are stored but ignored in this stub, since frames
        /// run only when the host calls Frame or Run; Unity uses them to pace frames and to keep
        /// running without focus.
        /// </summary>
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static bool isPlaying { get { return true; } }
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }
        public static void Quit() { Engine.quitRequested = true; }
        public static void LoadLevel(int index) { Engine.Load(index, false); }
        public static void LoadLevel(string name) { Engine.Load(Engine.SceneIndex(name), false); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.Load(index, false); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.Load(Engine.SceneIndex(name), false); }
        public static AsyncOperation LoadLevelAdditiveAsync(int index) { return Engine.Load(index, true); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.Load(Engine.SceneIndex(name), true); }
    }

    public static class Debug
    {
        static void Write(string level, object message)
        {
            string line = level + (message == null ? "Null" : message.ToString());
            Engine.log.Add(line);
            Console.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    /// <summary>Kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Forget() { values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in Values)
                lines.Add(Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value));
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>
        /// Unity writes PlayerPrefs to disk on Save or on quitting; this stub rewrites the whole
        /// file on every set, DeleteKey and DeleteAll.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v; int i; return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v; float f;
            return Values.TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    /// <summary>Art comes back as a blank placeholder texture; what the host registers comes back as itself.</summary>
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            Object o;
            if (Engine.resources.TryGetValue(path, out o)) return type.IsInstanceOfType(o) ? o : null;
            // Unity's Resources.Load gives null for a path with no asset; this stub gives a blank
            // 2 by 2 texture whenever the requested type accepts a Texture2D, and keeps it under
            // that path so later loads return the same object.
            if (!type.IsAssignableFrom(typeof(Texture2D))) return null;
            // One asset a path, as Unity's loaded assets are: the code compares them.
            Texture2D blank = new Texture2D(2, 2);
            blank.name = path;
            Engine.resources[path] = blank;
            return blank;
        }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            foreach (KeyValuePair<string, Object> p in Engine.resources)
                if (p.Key.StartsWith(path) && p.Value is T) list.Add((T)p.Value);
            return list.ToArray();
        }
        /// <summary>
        /// Unity unloads unused assets over later frames; this stub frees nothing and returns an
        /// operation that is already done.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.isDone = true; return op; }
    }
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.SocialPlatforms { }
