// Stand-in for the Unity engine's player loop: lifecycle messages, coroutines, Invoke, Destroy,
// Instantiate, the serialiser's defaults and scene loading. Host is the only part that no script
// calls: it is how a host program or a test drives the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds of each frame.</summary>
        public static float Step = 0.02f;
        /// <summary>Every line Debug.Log wrote since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool Quit;
        /// <summary>The live objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return Engine.objects.ToArray(); } }

        /// <summary>Destroys everything and starts afresh, with PlayerPrefs kept in prefsFile.</summary>
        public static void Reset(string prefsFile)
        {
            foreach (Object o in Engine.objects.SelectMany(go => go.components).Concat<Object>(Engine.objects)) o.destroyed = true;
            Engine.objects.Clear(); Engine.routines.Clear(); Engine.invokes.Clear(); Engine.destroys.Clear();
            Engine.scenes.Clear(); Engine.pending = -1; Engine.active = new Scene { name = "", buildIndex = -1 };
            Engine.time = Engine.realtime = 0; Engine.frame = 0;
            Time.timeScale = 1; Time.deltaTime = 0;
            Input.held.Clear(); Input.mouse = false;
            Log.Clear(); Quit = false; Cursor.visible = true;
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>Registers a scene in build order, as code that builds its objects.</summary>
        public static void AddScene(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        /// <summary>Takes a built object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.live = false;
            Engine.objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Holds a key down for the next frame.</summary>
        public static void Press(KeyCode key) { Input.held.Add(key); }
        /// <summary>Holds the mouse button down for the next frame.</summary>
        public static void Click() { Input.mouse = true; }

        /// <summary>Delivers a contact to target from other: OnTrigger* get other's collider,
        /// OnCollision* a Collision, others the object. A disabled collider on either side takes none.</summary>
        public static void Contact(GameObject target, string message, GameObject other)
        {
            Collider a = target.GetComponent<Collider>(), b = other.GetComponent<Collider>();
            if ((a != null && !a.enabled) || (b != null && !b.enabled)) return;
            object value = message.StartsWith("OnTrigger") ? (object)b : message.StartsWith("OnCollision") ? new Collision(other) : other;
            target.SendMessage(message, value);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            if (Engine.pending >= 0) Engine.LoadNow();
            Engine.frame++;
            Time.unscaledDeltaTime = Step;
            Time.deltaTime = Step * Time.timeScale;
            Engine.realtime += Step;
            Engine.time += Time.deltaTime;
            foreach (Behaviour b in Engine.Behaviours())
                if (b.on && !b.started) { b.started = true; Engine.Call(b, "Start", null); }
            foreach (Behaviour b in Engine.Behaviours()) if (b.on) Engine.Call(b, "Update", null);
            foreach (Engine.Pending p in Engine.invokes.ToArray())
                if (p.owner.destroyed) Engine.invokes.Remove(p);
                else if (Engine.time >= p.at - 1e-6) { Engine.invokes.Remove(p); Engine.Call(p.owner, p.name, null); }
            foreach (Coroutine c in Engine.routines.ToArray())
                if (!c.done && c.frame < Engine.frame && (c.real ? Engine.realtime : Engine.time) >= c.until - 1e-6) Engine.Step(c);
            Engine.routines.RemoveAll(c => c.done);
            foreach (Behaviour b in Engine.Behaviours()) if (b.on) Engine.Call(b, "LateUpdate", null);
            // Bodies move here after LateUpdate and FixedUpdate is never called, whereas Unity
            // runs FixedUpdate and its physics step before Update.
            foreach (GameObject go in Engine.objects.ToArray())
                if (go.activeInHierarchy && go.GetComponent<Rigidbody>() != null) go.GetComponent<Rigidbody>().Move(Time.deltaTime);
            foreach (var d in Engine.destroys.ToArray())
                if (Engine.time >= d.Value - 1e-6) { Engine.destroys.Remove(d); Engine.Destroy(d.Key); }
            Input.held.Clear();
            Input.mouse = false;
        }
    }

    static class Engine
    {
        internal class Pending { internal MonoBehaviour owner; internal string name; internal double at; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static int building;
        internal static double time, realtime;
        internal static long frame;
        internal static Scene active = new Scene { name = "", buildIndex = -1 };
        internal static int pending = -1;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static IEnumerable<Behaviour> Behaviours()
        {
            return objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<Behaviour>().ToArray();
        }

        /// <summary>Calls a message by name, private ones too; as in Unity, an exception is logged and play goes on.</summary>
        internal static object Call(Component target, string name, object value)
        {
            MethodInfo m;
            string key = target.GetType().FullName + "." + name;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = target.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                methods[key] = m;
            }
            if (m == null || target.destroyed) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.Log("Exception in " + key + ": " + e.InnerException); return null; }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, body = body, name = name };
            Step(c);
            if (!c.done) routines.Add(c);
            return c;
        }

        internal static void Step(Coroutine c)
        {
            try { c.done = !c.body.MoveNext(); }
            catch (Exception e) { Debug.Log("Exception in coroutine of " + c.owner.GetType().Name + ": " + e); c.done = true; }
            if (c.done) return;
            c.frame = frame;
            object y = c.body.Current;
            c.real = y is WaitForSecondsRealtime;
            // Any yield other than WaitForSeconds or WaitForSecondsRealtime sets until to 0, so
            // the coroutine resumes on the next frame; Unity instead waits for a yielded Coroutine
            // or nested IEnumerator to finish.
            c.until = y is WaitForSeconds ? time + ((WaitForSeconds)y).seconds
                : c.real ? realtime + ((WaitForSecondsRealtime)y).time : 0;
        }

        /// <summary>Awake, then OnEnable, for each component of an active object and its active children.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                if (!go.activeInHierarchy || b.destroyed) return;
                if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
                if (b.enabled && !b.on && go.activeInHierarchy) { b.on = true; Call(b, "OnEnable", null); }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (go.activeInHierarchy && child.gameObject.activeInHierarchy) Wake(child.gameObject);
        }

        /// <summary>OnDisable for each live component of an object going inactive; its coroutines stop.</summary>
        internal static void Sleep(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                foreach (Coroutine c in routines) if (c.owner == b) c.done = true;
                if (b.on) { b.on = false; Call(b, "OnDisable", null); }
            }
            foreach (Transform child in go.transform.children.ToArray()) Sleep(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            // Destroying a component returns here with nothing done, unlike Unity, which removes
            // the component; only GameObjects are destroyed.
            if ((object)go == null || go.destroyed) return;
            Sleep(go);
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
            // No OnDestroy message is sent, unlike Unity, which calls OnDestroy on the components
            // of a destroyed object that had been active.
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
        }

        /// <summary>As Unity's serialiser: null public or [SerializeField] fields get an empty array,
        /// "", or a new instance of a [Serializable] class.</summary>
        internal static void SerializerDefaults(Component c)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (f.GetValue(c) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft == typeof(string)) f.SetValue(c, "");
                    else if ((ft.Attributes & TypeAttributes.Serializable) != 0 && !ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        /// <summary>Copies an object, its components' fields and its children; references into the
        /// copied hierarchy are pointed at the copies, arrays and collections are copied.</summary>
        internal static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copy.activeSelf = source.activeSelf;
            foreach (Component c in source.components.Skip(1))
            {
                Component clone = (Component)c.Clone();
                var b = clone as Behaviour;
                if (b != null) b.awoken = b.on = b.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform, map);
            if (parent == null)
                foreach (Component c in map.Values.OfType<Component>().Where(x => !(x is Transform)).ToArray()) Remap(c, map);
            return copy;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c), mapped;
                    if (v == null || v is string || v.GetType().IsValueType) continue;
                    if (map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
                    else if (v is Array)
                    {
                        var a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) != null && map.TryGetValue(a.GetValue(i), out mapped)) a.SetValue(mapped, i);
                        f.SetValue(c, a);
                    }
                    else if (v is IList || v is IDictionary)
                        f.SetValue(c, Activator.CreateInstance(v.GetType(), v));
                }
        }

        internal static void LoadNow()
        {
            active = new Scene { name = scenes[pending].Key, buildIndex = pending };
            pending = -1;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.keep) Destroy(go);
            building++;
            scenes[active.buildIndex].Value();
            building--;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Wake(go);
        }
    }
}
