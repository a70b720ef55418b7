// Stand-in for Unity's player loop: frames, life-cycle messages, coroutines, invokes, destruction and scene
// loading. player/ registers the scene builders and drives the frames; tests drive them the same way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The frame loop that Unity runs, with what the player feeds it.</summary>
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> persistent = new HashSet<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static List<MonoBehaviour> waking;
        static string levelToLoad;
        static float fixedTime;

        /// <summary>Every line a stand-in printed, for tests to read.</summary>
        public static readonly List<string> log = new List<string>();
        /// <summary>Exceptions thrown by game code; Unity logs them and goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        public static bool quit;
        public static string loadedLevel;

        /// <summary>Prints what a stand-in does and keeps the line.</summary>
        public static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        public static void RegisterScene(string name, System.Action build) => scenes[name] = build;

        /// <summary>Destroys everything, persistent objects too, and starts again from an empty world.</summary>
        public static void Reset(string dataPath)
        {
            foreach (GameObject o in objects.ToList()) DestroyNow(o);
            objects.Clear(); persistent.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear();
            log.Clear(); errors.Clear();
            waking = null; levelToLoad = null; loadedLevel = null; quit = false; fixedTime = 0;
            Time.Reset();
            Input.Reset();
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Reload();
        }

        /// <summary>Loads a scene at once: what <see cref="Application.LoadLevel"/> does at the end of a frame.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject o in objects.Where(o => !persistent.Contains(o.transform.root.gameObject)).ToList()) DestroyNow(o);
            waking = new List<MonoBehaviour>();
            try { scenes[name](); }
            finally
            {
                List<MonoBehaviour> woken = waking;
                waking = null;
                loadedLevel = name;
                foreach (MonoBehaviour b in woken) Refresh(b);
            }
            // Every behaviour gets 0 as the level argument here, while Unity passes the build
            // index of the scene that was loaded.
            foreach (MonoBehaviour b in Running().ToList()) Call(b, "OnLevelWasLoaded", 0);
            DestroyDue();
        }

        /// <summary>Destroys what is due: duplicates that destroyed themselves in Awake go before any Start.</summary>
        static void DestroyDue()
        {
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.target);
            }
        }

        internal static void RequestLoad(string name) => levelToLoad = name;

        /// <summary>One frame of <paramref name="seconds"/> real time: Start, FixedUpdate, Update, coroutines, invokes, LateUpdate, then destruction and loading.</summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            if (WWW.pending > 0) System.Threading.Thread.Sleep((int)(seconds * 1000));
            Time.Advance(seconds);
            foreach (MonoBehaviour b in Running().Where(b => !b.started).ToList())
            {
                if (b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                Call(b, "Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                foreach (MonoBehaviour b in Running().ToList()) if (b.isActiveAndEnabled) Call(b, "FixedUpdate");
                foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null).ToList()) body.Step(Time.fixedDeltaTime);
            }
            foreach (MonoBehaviour b in Running().ToList()) if (b.isActiveAndEnabled) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToList()) if (!c.done && c.waiting()) Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation i in invokes.ToList().Where(i => i.at <= Time.time))
            {
                if (i.repeat < 0) invokes.Remove(i); else i.at += Math.Max(i.repeat, 1e-3f);
                if (i.owner.isActiveAndEnabled) Call(i.owner, i.method);
            }
            foreach (MonoBehaviour b in Running().ToList()) if (b.isActiveAndEnabled) Call(b, "LateUpdate");
            Input.EndFrame();
            DestroyDue();
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                LoadScene(name);
            }
        }

        /// <summary>Runs frames for this many seconds at 60 frames a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++) Frame();
        }

        /// <summary>The texts on screen: active, not empty, in scene order.</summary>
        public static IEnumerable<UI.Text> ActiveTexts() => objects.Where(o => !o.destroyed && o.transform.parent is null)
            .SelectMany(o => o.transform.Descendants()).Select(t => t.gameObject.GetComponent<UI.Text>())
            .Where(t => t != null && t.isActiveAndEnabled && t.text != "");

        static IEnumerable<MonoBehaviour> Running() => behaviours.Where(b => b.awoken && !b.destroyed);

        /// <summary>Sends a message to every behaviour, as Unity does for application events.</summary>
        public static void Broadcast(string message, object value = null)
        {
            foreach (MonoBehaviour b in Running().ToList()) Call(b, message, value);
        }

        internal static void Register(MonoBehaviour b)
        {
            behaviours.Add(b);
            Refresh(b);
        }

        /// <summary>Wakes a behaviour whose object has become active (Awake once, then OnEnable), or disables one that is off.</summary>
        internal static void Refresh(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (waking != null)
            {
                if (!waking.Contains(b)) waking.Add(b);
                return;
            }
            if (b.gameObject.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.isActiveAndEnabled && b.awoken && !b.onEnabled)
            {
                b.onEnabled = true;
                Call(b, "OnEnable");
            }
            else if (!b.isActiveAndEnabled && b.onEnabled)
            {
                b.onEnabled = false;
                Call(b, "OnDisable");
                if (!b.gameObject.activeInHierarchy || b.destroyed)
                {
                    StopCoroutines(b);
                    b.CancelInvoke();
                }
            }
        }

        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject root) =>
            root.transform.Descendants().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>());

        /// <summary>Calls a message by name on a behaviour, public or not, with its one argument if it takes one.</summary>
        internal static object Call(MonoBehaviour b, string message, object value = null)
        {
            MethodInfo m = Message(b.GetType(), message);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
                // Only the enumerator that Start returns is run as a coroutine. An enumerator
                // returned by any other message is handed back without being run, while Unity also
                // runs collision messages written as coroutines.
                if (result is IEnumerator routine && message == "Start") b.StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
        }

        internal static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return messages[(type, name)] = m;
        }

        internal static void Fail(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.isActiveAndEnabled)
            {
                Debug.Log("Coroutine couldn't be started because " + owner.name + " is inactive");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner)) c.done = true;
        }

        /// <summary>Runs a coroutine to its next yield and works out what it waits for.</summary>
        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Fail(e); return; }
            int frame = Time.frameCount;
            switch (c.routine.Current)
            {
                case WaitForSeconds w:
                    float until = Time.time + w.seconds;
                    c.waiting = () => Time.time >= until;
                    break;
                case WWW www:
                    c.waiting = () => www.isDone;
                    break;
                case Coroutine inner:
                    c.waiting = () => inner.done;
                    break;
                case IEnumerator nested:
                    Coroutine child = StartCoroutine(c.owner, nested);
                    c.waiting = () => child == null || child.done;
                    break;
                default:
                    c.waiting = () => Time.frameCount > frame;
                    break;
            }
        }

        internal static void Destroy(Object target, float t)
        {
            if (target is null) return;
            doomed.Add((target, Time.time + t));
        }

        static void DestroyNow(Object target)
        {
            if (target is null || target.destroyed) return;
            if (target is GameObject go)
            {
                foreach (Transform t in go.transform.Descendants().Reverse().ToList())
                {
                    foreach (Component c in t.gameObject.components.ToList()) DestroyNow(c);
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                go.transform.parent?.children.Remove(go.transform);
                persistent.Remove(go);
                return;
            }
            target.destroyed = true;
            if (target is MonoBehaviour b)
            {
                if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
                StopCoroutines(b);
                b.CancelInvoke();
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
            }
            if (target is Component comp && !(target is Transform)) comp.gameObject.components.Remove(comp);
        }

        internal static Object FindObjectOfType(Type type) =>
            objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components)
                .FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour be) || be.enabled));

        /// <summary>Clones a GameObject tree; fields of the clones that pointed inside the original point at the copy.</summary>
        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            List<MonoBehaviour> outer = waking;
            waking = new List<MonoBehaviour>();
            GameObject copy = Clone(source, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            List<MonoBehaviour> woken = waking;
            waking = outer;
            foreach (MonoBehaviour b in woken) Refresh(b);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform rt) ((RectTransform)copy.transform).sizeDelta = rt.sizeDelta;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component clone = copy.AddComponent(c.GetType());
                if (c is Behaviour be) ((Behaviour)clone).enabled = be.enabled;
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }

    /// <summary>Game time: scaled by timeScale, advanced by the engine frame by frame.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// There is no smoothing here: smoothDeltaTime is always the last deltaTime. Unity smooths
        /// it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            frameCount++;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            deltaTime = time = 0;
            frameCount = 0;
        }
    }

    /// <summary>
    /// Escape is the only key in this stub. Unity's KeyCode has every keyboard key, mouse button
    /// and joystick button.
    /// </summary>
    public enum KeyCode { Escape }

    /// <summary>The touch screen and keys, fed by the player frame by frame.</summary>
    public static class Input
    {
        static bool down, up;
        static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 ever reports a press or release here. Unity also reports the right button
        /// (1) and the middle button (2).
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        /// <summary>The finger touches the screen there in the next frame.</summary>
        public static void Press(Vector2 position) { mousePosition = position; down = true; }
        /// <summary>The finger moves there while it is down.</summary>
        public static void Move(Vector2 position) { mousePosition = position; }
        /// <summary>The finger leaves the screen there in the next frame.</summary>
        public static void Release(Vector2 position) { mousePosition = position; up = true; }
        /// <summary>The key is released in the next frame.</summary>
        public static void KeyUp(KeyCode key) => keysUp.Add(key);

        internal static void EndFrame() { down = up = false; keysUp.Clear(); }
        internal static void Reset() { EndFrame(); mousePosition = Vector3.zero; }
    }

    /// <summary>The phone's screen, portrait.</summary>
    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 whatever the window, while Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }
}
