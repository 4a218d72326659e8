// Stand-in for the Unity engine's object model (UnityEngine): not the engine. Objects, components,
// the hierarchy, prefab instantiation, the MonoBehaviour lifecycle, coroutines and frames, as far as
// the game's scripts use them, driven by a console host through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>
        /// Copies a prefab as Unity does: a new object of each component type, its serialized fields
        /// copied, references inside the copied tree pointed at their copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Component c)
            {
                GameObject copy = Instantiate(c.gameObject);
                return (T)(Object)copy.components[c.gameObject.components.IndexOf(c)];
            }
            if (!(original is GameObject go))
            {
                // Any other kind of object comes back as the same instance in this stub. Unity's
                // Instantiate makes a new copy of it, as it does for a ScriptableObject.
                return original;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(go, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            EngineHost.Sync(clone);
            return (T)(Object)clone;
        }

        public static Object Instantiate(Object original)
        {
            return Instantiate<Object>(original);
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name. Unity's Instantiate appends "(Clone)" to the name
            // of the copied root.
            var dst = new GameObject(src.name);
            dst.layer = src.layer;
            dst.active = src.active;
            var t = (Transform)src.transform.MemberwiseClone();
            t.gameObject = dst;
            t.children = new List<Transform>();
            t.parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(t);
            }
            dst.components[0] = t;
            dst.transform = t;
            map[src] = dst;
            map[src.transform] = t;
            foreach (Component comp in src.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(comp.GetType());
                cc.gameObject = dst;
                if (comp is Behaviour b)
                {
                    ((Behaviour)cc).isEnabled = b.isEnabled;
                }
                dst.components.Add(cc);
                map[comp] = cc;
            }
            foreach (Transform child in src.transform.children)
            {
                CloneTree(child.gameObject, t, map);
            }
            return dst;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type type = src.GetType(); type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (serialized && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && !typeof(IDictionary).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(dst, CopyValue(f.GetValue(src), map));
                    }
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (v is Events.UnityEvent e)
            {
                return e.CopyPersistent(x => (Object)CopyValue(x, map));
            }
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(a.GetValue(i), map), i);
                }
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (v != null && !v.GetType().IsValueType && v.GetType().IsDefined(typeof(SerializableAttribute), false) && !(v is string))
            {
                object copy = Activator.CreateInstance(v.GetType());
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }

        /// <summary>
        /// Destruction happens at once in this stub: OnDisable and OnDestroy run, and the object
        /// tests false, before the call returns. Unity defers Destroy until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.Walk().ToList())
                {
                    t.gameObject.components.ToList().ForEach(DestroyComponent);
                    t.gameObject.destroyed = true;
                    EngineHost.scene.Remove(t.gameObject);
                }
                go.transform.SetParent(null);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.on)
                {
                    mb.on = false;
                    EngineHost.Call(mb, "OnDisable");
                }
                if (mb.awoken)
                {
                    EngineHost.Call(mb, "OnDestroy");
                }
            }
            c.destroyed = true;
        }

        public override string ToString()
        {
            // Only the name is returned. Unity's Object.ToString adds the object's type in
            // parentheses after the name.
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>Made while Resources loads a prefab: an asset, outside the scene and its lifecycle.</summary>
        internal bool isAsset;
        public int layer;
        public Transform transform { get; internal set; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            isAsset = Resources.loading > 0;
            // Every object made here gets a RectTransform. Unity gives a new GameObject a plain
            // Transform unless a RectTransform is added to it.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            if (!isAsset)
            {
                EngineHost.scene.Add(this);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                EngineHost.Sync(this);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(r.type.IsInstanceOfType))
                {
                    AddComponent(r.type);
                }
            }
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            EngineHost.Sync(this);
            return c;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return transform.Walk().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    EngineHost.Sync(gameObject);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, on, started;

        public bool isActiveAndEnabled
        {
            get { return on; }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts here even when the object is inactive. Unity refuses to start a
            // coroutine on an inactive GameObject and logs an error.
            var c = new Coroutine { owner = this, routine = routine };
            if (EngineHost.Step(c))
            {
                EngineHost.coroutines.Add(c);
            }
            return c;
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            EngineHost.Sync(gameObject);
        }

        /// <summary>World position; the stand-in's hierarchy only translates, it neither scales nor rotates.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>The child at a path of names separated by '/', inactive ones included.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t?.children.FirstOrDefault(c => c.name == part);
            }
            return t;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }

        /// <summary>This transform and all below it, depth first.</summary>
        internal IEnumerable<Transform> Walk()
        {
            yield return this;
            foreach (Transform child in children.ToList())
            {
                foreach (Transform t in child.Walk())
                {
                    yield return t;
                }
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeTime;
        internal int resumeFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the engine: frames, the scene's objects, clicks. A console program or a
    /// test plays the player and the engine loop through it.
    /// </summary>
    public static class EngineHost
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Roots
        {
            get { return scene.Where(g => g.transform.parent == null).ToList(); }
        }

        /// <summary>One frame: time moves on, then Start, Update, coroutines, tweens and gizmos.</summary>
        public static void Frame(float deltaTime = 1f / 30f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour mb in live.Where(m => m.on && !m.started))
            {
                mb.started = true;
                Call(mb, "Start");
            }
            live.Where(m => m.on && m.started).ToList().ForEach(m => Call(m, "Update"));
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                }
                else if (Time.frameCount >= c.resumeFrame && Time.time >= c.resumeTime && !Step(c))
                {
                    coroutines.Remove(c);
                }
            }
            DG.Tweening.DOTween.Tick(deltaTime);
            Gizmos.drawn.Clear();
            Behaviours().Where(m => m.on).ToList().ForEach(m => Call(m, "OnDrawGizmos"));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Roots.SelectMany(g => g.GetComponentsInChildren<MonoBehaviour>(true)).ToList();
        }

        /// <summary>The first object of that name or path ("Panel/Child"), active ones first.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            var found = Roots.SelectMany(g => g.transform.Walk()).Where(t => t.name == parts[0])
                .Select(t => parts.Length > 1 ? t.Find(parts[1]) : t).Where(t => t != null).ToList();
            // An inactive match is returned when no active one exists. Unity's GameObject.Find
            // returns active objects only and gives null otherwise.
            Transform hit = found.FirstOrDefault(t => t.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
            return hit == null ? null : hit.gameObject;
        }

        /// <summary>A player's tap: only an active, interactable button takes it.</summary>
        public static bool Click(GameObject go)
        {
            UI.Button button = go == null ? null : go.GetComponent<UI.Button>();
            if (button == null || !go.activeInHierarchy || !button.IsInteractable())
            {
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        /// <summary>Destroys the scene and stops all that runs in it, for a new start.</summary>
        public static void Reset()
        {
            Roots.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
            DG.Tweening.DOTween.KillAll();
            Time.time = 0;
            Time.frameCount = 0;
            Debug.lines.Clear();
            Resources.cache.Clear();
        }

        internal static bool Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                return false;
            }
            var wait = c.routine.Current as WaitForSeconds;
            c.resumeFrame = Time.frameCount + 1;
            // Only WaitForSeconds delays beyond the next frame, and any other yielded value,
            // including a Coroutine or a nested IEnumerator, resumes after one frame. Unity holds
            // the outer routine until the yielded coroutine finishes.
            c.resumeTime = wait == null ? 0 : Time.time + wait.seconds;
            return true;
        }

        /// <summary>Awakes, enables and disables the behaviours under an object to match its state.</summary>
        internal static void Sync(GameObject go)
        {
            if (go.isAsset)
            {
                return;
            }
            foreach (Transform t in go.transform.Walk().ToList())
            {
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed)
                    {
                        continue;
                    }
                    if (!mb.awoken && t.gameObject.activeInHierarchy)
                    {
                        mb.awoken = true;
                        Call(mb, "Awake");
                    }
                    bool want = mb.awoken && mb.isEnabled && t.gameObject.activeInHierarchy;
                    if (want != mb.on)
                    {
                        mb.on = want;
                        Call(mb, want ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        /// <summary>Calls the most derived method of that name, public or not, as the engine does.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = m;
            }
            try
            {
                m?.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
