// Stand-in for the Unity engine (namespace UnityEngine): a plain in-memory engine that lets the
// game's scripts run without Unity. GameObjects hold components and a transform hierarchy;
// Host.Step, the stand-in's own call, plays one frame. Nothing is drawn, there is no art, and the
// only physics is rays meeting BoxCollider2D boxes: only the members the game calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    /// <summary>
    /// Plays frames: the stand-in's own entry point, called by whatever hosts the game (here, tests).
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Plays one frame of the given seconds: time advances, active behaviours get Start once,
        /// then FixedUpdate and Update, then coroutines and tweens advance.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.Advance(seconds);
            foreach (MonoBehaviour b in Running())
            {
                if (!b.started && b.IsRunning)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            // FixedUpdate runs exactly once per Step, whatever the seconds. Unity instead runs it
            // as many times as fixedDeltaTime fits into the elapsed time, which may be zero or
            // several.
            foreach (MonoBehaviour b in Running()) if (b.IsRunning) b.Call("FixedUpdate");
            // No LateUpdate message is sent here, unlike Unity, which calls LateUpdate after every
            // Update.
            foreach (MonoBehaviour b in Running()) if (b.IsRunning) b.Call("Update");
            foreach (MonoBehaviour b in Running()) if (b.IsRunning) b.StepCoroutines();
            DG.Tweening.DOTween.Step(Time.deltaTime);
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }
    }

    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Copies the GameObject (or the GameObject of the component) with its children and
        /// components; component fields are copied as they are.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.CloneTree(parent);
            if (original is GameObject)
            {
                return (T)(Object)copy;
            }
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>
        /// Destruction happens at once here, while Unity defers it to the end of the current frame.
        /// A destroyed component also gets no OnDestroy here, unlike Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.DestroyTree();
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && c.gameObject.activeInHierarchy)
                {
                    b.Call("OnDisable");
                }
                c.gameObject.components.Remove(c);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        GameObject() { }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            active = value;
            ActivationChanged(before);
        }

        /// <summary>Runs Awake/OnEnable or OnDisable down the tree when activeInHierarchy changed.</summary>
        internal void ActivationChanged(bool before)
        {
            if (before != activeInHierarchy)
            {
                Propagate(!before);
            }
        }

        void Propagate(bool enable)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (enable)
                {
                    b.Enable();
                }
                else
                {
                    b.Call("OnDisable");
                    b.StopAllCoroutines();
                }
            }
            foreach (Transform child in transform.children.Where(c => c.gameObject.active).ToList())
            {
                child.gameObject.Propagate(enable);
            }
        }

        /// <summary>Adds the component; Awake and OnEnable run now when the object is active.</summary>
        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (c is MonoBehaviour b && activeInHierarchy)
            {
                b.Enable();
            }
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Transform t)
            {
                transform = t;
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>This object and its descendants, depth first; inactive ones only when asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Tree().Where(o => includeInactive || o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
            {
                foreach (GameObject o in child.gameObject.Tree())
                {
                    yield return o;
                }
            }
        }

        /// <summary>Copies the tree under parent; once it is whole, Awake and OnEnable run where it is active.</summary>
        internal GameObject CloneTree(Transform parent)
        {
            GameObject copy = CopyTree(parent);
            if (parent == null)
            {
                copy.transform.position = transform.position;
            }
            if (copy.activeInHierarchy)
            {
                copy.Propagate(true);
            }
            return copy;
        }

        GameObject CopyTree(Transform parent)
        {
            // Each copy keeps the source's name, whereas Unity appends "(Clone)" to the name of an
            // instantiated root.
            GameObject copy = new GameObject { name = name, active = active };
            foreach (Component c in components)
            {
                copy.Attach(c.Copy());
            }
            copy.transform.Link(parent);
            Host.objects.Add(copy);
            foreach (Transform child in transform.children)
            {
                child.gameObject.CopyTree(copy.transform);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            if (activeInHierarchy)
            {
                SetActive(false);
            }
            foreach (GameObject o in Tree().ToList())
            {
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                {
                    // OnDestroy runs here for every behaviour in the tree, even one that never
                    // woke. Unity calls it only on objects that were active before.
                    b.Call("OnDestroy");
                }
                Host.objects.Remove(o);
            }
            transform.SetParent(null, true);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        internal virtual Component Copy()
        {
            // A memberwise copy leaves references to other objects of the source tree pointing at
            // the originals. Unity remaps references within a copied hierarchy to the copies.
            return (Component)MemberwiseClone();
        }
    }

    /// <summary>
    /// Position, scale and rotation in a hierarchy. Points are placed by translation alone: scale and
    /// rotation are kept but do not move children.
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        /// <summary>Setting it keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Finds a descendant by a path of child names separated by '/', inactive ones too.</summary>
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                cur = cur.children.FirstOrDefault(c => c.gameObject.name == part);
                if (cur == null)
                {
                    return null;
                }
            }
            return cur;
        }

        public Vector3 TransformPoint(Vector3 point) { return position + point; }
        public Vector3 InverseTransformPoint(Vector3 point) { return point - position; }

        internal void SetParent(Transform value, bool worldPositionStays)
        {
            Vector3 world = position;
            bool before = gameObject.activeInHierarchy;
            Link(value);
            if (worldPositionStays)
            {
                position = world;
            }
            gameObject.ActivationChanged(before);
        }

        internal void Link(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        internal override Component Copy()
        {
            Transform t = (Transform)base.Copy();
            t.children = new List<Transform>();
            t.parentTransform = null;
            return t;
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled only changes the flag here. Unity also calls OnEnable or OnDisable when
        /// the object is active.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        List<Stack<IEnumerator>> coroutines = new List<Stack<IEnumerator>>();
        bool awoken;
        internal bool started;

        internal bool IsRunning { get { return enabled && gameObject.activeInHierarchy && gameObject.components.Contains(this); } }

        /// <summary>Runs the routine up to its first yield now, and on after each frame's Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Stack<IEnumerator> stack = new Stack<IEnumerator>();
            stack.Push(routine);
            // The routine starts even on an inactive object here, whereas Unity refuses to start a
            // coroutine there and logs an error.
            if (Advance(stack))
            {
                coroutines.Add(stack);
            }
            return new Coroutine();
        }

        internal void StopAllCoroutines() { coroutines.Clear(); }

        internal void StepCoroutines()
        {
            foreach (Stack<IEnumerator> stack in coroutines.ToList())
            {
                if (!Advance(stack))
                {
                    coroutines.Remove(stack);
                }
            }
        }

        static bool Advance(Stack<IEnumerator> stack)
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                // Any other yielded value resumes on the next frame, including a Coroutine
                // returned by StartCoroutine. Unity waits for a yielded Coroutine to finish.
                return true;
            }
            return false;
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal override Component Copy()
        {
            MonoBehaviour b = (MonoBehaviour)base.Copy();
            b.awoken = false;
            b.started = false;
            b.coroutines = new List<Stack<IEnumerator>>();
            return b;
        }

        /// <summary>Calls a message method (Awake, Start, Update...) when the script declares one.</summary>
        internal void Call(string method)
        {
            MethodInfo m;
            if (!methods.TryGetValue((GetType(), method), out m))
            {
                for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(GetType(), method)] = m;
            }
            try
            {
                // A Start declared as returning IEnumerator is invoked but its result is
                // discarded, so its body never runs. Unity runs such a Start as a coroutine.
                m?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.Log(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float timeScale { get; set; } = 1;

        /// <summary>Frames played so far.</summary>
        internal static int frame;

        internal static void Advance(float seconds)
        {
            frame++;
            deltaTime = seconds * timeScale;
            time += deltaTime;
            unscaledTime += seconds;
            realtimeSinceStartup += seconds;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Fixed at true here. Unity gives true only in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Only stored: frames play only as Host.Step is called, whereas Unity paces its frames by
        /// this value.
        /// </summary>
        public static int targetFrameRate { get; set; }

        /// <summary>The folder beside the game's assembly.</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        /// <summary>
        /// Only logs here. Unity closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public static class Resources
    {
        /// <summary>The Resources folder beside the game's assembly.</summary>
        static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load<Object>(path); }

        /// <summary>
        /// A TextAsset comes from path + ".xml", an AudioClip from path + ".wav"; there are no prefabs,
        /// atlases or other assets here, so those, like anything missing, are null, as in Unity.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Folder, path);
            if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".xml"))
            {
                return (T)(Object)new TextAsset(File.ReadAllText(file + ".xml")) { name = Path.GetFileName(path) };
            }
            if (typeof(T) == typeof(AudioClip) && File.Exists(file + ".wav"))
            {
                return (T)(Object)new AudioClip { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    /// <summary>Nothing is drawn, so an effect has nothing to play.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Pause, since no clip ever ends here. In Unity it turns false
        /// when the clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }

        /// <summary>A one-shot leaves clip and isPlaying as they are.</summary>
        public void PlayOneShot(AudioClip clip) { Debug.Log("PlayOneShot " + clip?.name); }
    }

    public class Collider2D : Behaviour { }

    /// <summary>A box of the given size centred on its transform: the shape the stand-in's rays meet.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal bool Meets(Vector2 origin, Vector2 direction, float distance)
        {
            Vector3 c = transform.position;
            float near = 0, far = distance;
            return Slab(origin.x, direction.x, c.x - size.x / 2, c.x + size.x / 2, ref near, ref far)
                && Slab(origin.y, direction.y, c.y - size.y / 2, c.y + size.y / 2, ref near, ref far);
        }

        static bool Slab(float origin, float direction, float low, float high, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-9f)
            {
                return origin >= low && origin <= high;
            }
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
    }

    public static class Physics2D
    {
        /// <summary>Every active BoxCollider2D that the ray meets within distance, a ray that starts inside included.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            // Hits come in object order, not sorted by distance as in Unity, and only
            // BoxCollider2D shapes are tested.
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>())
                .Where(c => c.enabled && c.Meets(origin, direction, distance))
                .Select(c => new RaycastHit2D { collider = c }).ToArray();
        }
    }

    public static class Screen
    {
        /// <summary>The whole screen, at the design size of 750 x 1334: no notch here.</summary>
        public static Rect safeArea { get { return new Rect(0, 0, 750, 1334); } }
    }

    public static class RectTransformUtility
    {
        /// <summary>No camera projects here: a world point's x and y are its screen point.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return worldPoint;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteKey(string key) { values.Remove(key); }
    }

    /// <summary>Handed on to Newtonsoft.Json; the game's records have public fields only.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }
        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj); }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x, y, width, height;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1) { }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 down { get { return new Vector2(0, -1); } }
        public static Vector2 left { get { return new Vector2(-1, 0); } }
        public static Vector2 right { get { return new Vector2(1, 0); } }

        public float sqrMagnitude { get { return x * x + y * y; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        /// <summary>Length 1 in the same direction; a very small vector gives zero.</summary>
        public Vector2 normalized
        {
            get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2(0, 0); }
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

        /// <summary>Approximate, as in Unity: equal when the difference is tiny.</summary>
        public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public override bool Equals(object other) { return other is Vector2 v && x == v.x && y == v.y; }
        public override int GetHashCode() { return HashCode.Combine(x, y); }
        public override string ToString() { return $"({x:F2}, {y:F2})"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>Approximate, as in Unity: equal when the difference is tiny.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector3 v && x == v.x && y == v.y && z == v.z; }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
        public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2})"; }
    }

    public struct Vector2Int
    {
        public int x, y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2Int left { get { return new Vector2Int(-1, 0); } }
        public static Vector2Int right { get { return new Vector2Int(1, 0); } }

        public static bool operator ==(Vector2Int a, Vector2Int b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2Int a, Vector2Int b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector2Int v && this == v; }
        public override int GetHashCode() { return HashCode.Combine(x, y); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Rotation by z, then x, then y degrees, as in Unity.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : Behaviour
    {
        public Image image { get { return GetComponent<Image>(); } }
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        internal override Component Copy()
        {
            Button b = (Button)base.Copy();
            b.onClick = new ButtonClickedEvent();
            return b;
        }
    }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        /// <summary>No art here: every sprite is missing.</summary>
        public Sprite GetSprite(string name) { return null; }
    }
}

// The game names these two namespaces in using lines only; a namespace exists once it holds a type.
namespace UnityEngine.SceneManagement
{
    internal static class Namespace { }
}

namespace UnityEngine.Sprites
{
    internal static class Namespace { }
}
