// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement), which does not run here.
// Written from this project's calls, not from the maker's code: only the members that src/, host/ and
// tests/ call, doing the real work (an object tree, the lifecycle order, prefs kept in a file). Art is blank.
// Engine is the stand-in's own entry: host/ registers its scene builders there and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Copies the object with its components' fields and children; the copy is named "name(Clone)".</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.CloneTree(original, map);
            foreach (Object made in map.Values.ToList())
            {
                if (made is Component c && !(made is Transform)) Engine.Remap(c, map);
            }
            copy.name = original.name + "(Clone)";
            Engine.roots.Add(copy);
            Engine.Awaken(copy);
            return copy;
        }

        /// <summary>Removes the object (a GameObject here) at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // A Component passed here makes the end-of-frame cast to GameObject throw. Unity
            // instead removes just that component.
            if (obj != null) Engine.destroyQueue.Add(obj);
        }

        /// <summary>Removes the object after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t) => Engine.After(t, () => Destroy(obj));

        /// <summary>Keeps the root of this object across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            // Unity keeps only root objects and warns about any other object. Here the whole root
            // of a child is kept.
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            Transform root = go.transform;
            while (root.parent != null) root = root.parent;
            Engine.roots.Remove(root.gameObject);
            if (!Engine.kept.Contains(root.gameObject)) Engine.kept.Add(root.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every new object gets a RectTransform here. Unity gives a plain Transform to a
            // GameObject made with new.
            components.Add(new RectTransform { gameObject = this });
            Engine.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only Awake is called here, on activation. Unity also calls OnEnable when an object
            // is activated and OnDisable when it is deactivated, and neither is ever called in
            // this stub.
            active = value;
            if (value) Engine.Awaken(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(c => need.m_Type0.IsInstanceOfType(c))) AddComponent(need.m_Type0);
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && Engine.IsLive(this) && activeInHierarchy) Engine.CallAwake(behaviour);
            return component;
        }

        /// <summary>The first active object of that name in what is loaded.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.roots.Concat(Engine.kept).ToList())
            {
                GameObject found = FindActive(root, name);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject FindActive(GameObject go, string name)
        {
            if (!go.active) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject found = FindActive(child.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// worldPositionStays is ignored: localPosition stays as it was. Unity, when the argument
        /// is true, changes localPosition so that the world position is kept.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = parent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
            if (Engine.IsLive(gameObject)) Engine.Awaken(gameObject);
        }

        /// <summary>A direct child of that name, active or not.</summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        /// <summary>
        /// Unity prints a colour as RGBA with three decimals. Here it is #RRGGBBAA in hex bytes,
        /// which is the form the tests compare; for example, alpha 0.5 gives 0.5 × 255 = 127.5,
        /// which rounds to 128, or 80.
        /// </summary>
        public override string ToString()
        {
            int Byte(float v) => (int)Math.Round(Math.Clamp(v, 0f, 1f) * 255);
            return $"#{Byte(r):X2}{Byte(g):X2}{Byte(b):X2}{Byte(a):X2}";
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Asin(float f) => (float)Math.Asin(f);
        public static float Acos(float f) => (float)Math.Acos(f);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static float Abs(float f) => Math.Abs(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);

        /// <summary>Equal within a relative margin of one millionth, or a few float epsilons near zero.</summary>
        public static bool Approximately(float a, float b) =>
            Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Time
    {
        /// <summary>
        /// Time grows by exactly 1/60 s for each Step, so 60 frames make 1 s. In Unity the length
        /// of a frame varies.
        /// </summary>
        public static float time => Engine.frame * Engine.FrameTime;
    }

    /// <summary>Integer prefs kept in a plain text file (PLAYERPREFS_PATH, or playerprefs.txt here), read on first use.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(Path))
                {
                    foreach (string line in File.ReadAllLines(Path))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
        /// <summary>
        /// Prefs reach the file only when Save is called. Unity also writes them when the
        /// application quits, which never happens here.
        /// </summary>
        public static void Save() => File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value));
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(string name) { this.name = name; }
        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out float v) ? v : 0f;
        public void SetColor(string property, Color value) => colors[property] = value;

        public override string ToString() =>
            name + ":" + string.Concat(floats.Select(p => $" {p.Key}={p.Value:0.###}")) + string.Concat(colors.Select(p => $" {p.Key}={p.Value}"));
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine("[particles] " + gameObject.name);
    }

    public class TrailRenderer : Component
    {
        public float startWidth, endWidth, time;
        public Material material;
        public bool enabled = true;
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[vibrate]");
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("[audio] " + clip?.name);
    }

    /// <summary>The stand-in's loop: scene builders, frames of fixed length, lifecycle, coroutines, destroys.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static long frame;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> kept = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt, long setAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float, long)>();
        static readonly List<(long frame, Action action)> later = new List<(long, Action)>();
        internal static string pendingScene;
        static bool building;

        public static string ActiveScene { get; private set; }
        public static IReadOnlyList<GameObject> LoadedRoots => roots.Concat(kept).ToList();

        public static void RegisterScene(string name, Action build) => builders[name] = build;
        internal static bool HasScene(string name) => builders.ContainsKey(name);

        /// <summary>Takes an object out of the scene, as a prefab is: Find, the lifecycle and loads pass it by.</summary>
        public static void KeepOutOfScene(GameObject go) => roots.Remove(go);

        /// <summary>Runs an action on a later frame (for the ad services' answers).</summary>
        public static void NextFrame(Action action) => later.Add((frame + 1, action));

        /// <summary>Runs an action once that much game time has passed (for delayed destroys).</summary>
        internal static void After(float seconds, Action action) => later.Add((frame + Math.Max(1, (long)Math.Ceiling(seconds / FrameTime - 1e-4)), action));

        /// <summary>Empties the loaded scene, the kept objects, the tweens and the clock (for tests).</summary>
        public static void Reset()
        {
            roots.Clear(); kept.Clear(); destroyQueue.Clear(); coroutines.Clear(); later.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            pendingScene = null; ActiveScene = null; frame = 0;
        }

        /// <summary>One frame: Start, Update, coroutines, later actions, tweens, destroys, then a pending scene load.</summary>
        public static void Step()
        {
            frame++;
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                if (!b.started && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            }
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                if (b.started && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            for (int i = 0; i < coroutines.Count; i++)
            {
                var (owner, routine, resumeAt, setAt) = coroutines[i];
                if (owner.destroyed || !owner.gameObject.activeInHierarchy) { coroutines.RemoveAt(i--); continue; }
                if (setAt >= frame || Time.time + 1e-4f < resumeAt) continue;
                coroutines.RemoveAt(i--);
                Run(owner, routine);
            }
            foreach (var item in later.Where(l => l.frame <= frame).ToList())
            {
                later.Remove(item);
                Guard(item.action);
            }
            DG.Tweening.DOTween.Tick(FrameTime);
            foreach (Object obj in destroyQueue.ToList()) DestroyNow(obj);
            destroyQueue.Clear();
            if (pendingScene != null) LoadNow();
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in roots.ToList()) DestroyNow(root);
            roots.Clear();
            building = true;
            try { builders[name](); }
            finally { building = false; }
            ActiveScene = builders.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            Console.WriteLine("[scene] " + ActiveScene);
            foreach (GameObject root in roots.ToList()) Awaken(root);
        }

        internal static bool IsLive(GameObject go)
        {
            if (building || go.destroyed) return false;
            Transform root = go.transform;
            while (root.parent != null) root = root.parent;
            return roots.Contains(root.gameObject) || kept.Contains(root.gameObject);
        }

        /// <summary>Calls Awake on the behaviours under go that are active and not yet awake.</summary>
        internal static void Awaken(GameObject go)
        {
            if (!IsLive(go) || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in Behaviours(go)) CallAwake(b);
        }

        internal static void CallAwake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static List<MonoBehaviour> LiveBehaviours() => roots.Concat(kept).ToList().SelectMany(Behaviours).ToList();

        /// <summary>The behaviours of go and its children, leaving out inactive objects.</summary>
        static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            if (!go.active) yield break;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) yield return b;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (MonoBehaviour b in Behaviours(child.gameObject)) yield return b;
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour b, string method)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, method)] = info;
            }
            // Awake, Start and Update are looked up by name and invoked through reflection. An
            // IEnumerator Start is invoked, but its iterator is dropped, so its body never runs;
            // Unity runs such a Start as a coroutine.
            if (info != null) Guard(() => info.Invoke(b, null));
        }

        /// <summary>Runs a script's code; an exception is logged and the frame goes on, as in the engine.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Console.WriteLine("Exception: " + inner);
            }
        }

        /// <summary>Runs a coroutine to its next yield and keeps it until its wait is over.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (!more) return;
            // Any yielded value other than WaitForSeconds waits one frame here. For example, a
            // yielded nested IEnumerator is not run, whereas Unity waits for a nested coroutine to
            // finish.
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            coroutines.Add((owner, routine, Time.time + wait, frame));
        }

        static void DestroyNow(Object obj)
        {
            var go = (GameObject)obj;
            if (go.destroyed) return;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            kept.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { active = original.active };
            roots.Remove(copy);
            var from = (RectTransform)original.transform;
            var to = (RectTransform)copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            map[original] = copy;
            map[from] = to;
            foreach (Component c in original.components.Skip(1))
            {
                // MemberwiseClone copies every field, private and non-serialized ones included.
                // Unity's Instantiate copies only serialized state.
                Component made = c.Copy();
                made.gameObject = copy;
                if (made is MonoBehaviour b) { b.awoken = false; b.started = false; }
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in from.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = to;
                to.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>Points a copied component's references into the original's tree at their copies.</summary>
        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame; names match without regard to case.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!Engine.HasScene(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Engine.pendingScene = sceneName;
        }
    }
}
