// Stand-in for the Unity engine (UnityEngine): objects, the GameObject/Component hierarchy
// and the player loop that the host drives (Awake on AddComponent, Start before the first
// Update, then Update and OnGUI each frame, and the coroutines started with StartCoroutine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;
        string objName;
        public virtual string name { get { return objName; } set { objName = value; } }
        public HideFlags hideFlags;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        /// <summary>
        /// Destruction here is immediate and the delay is ignored, unlike Unity, which waits for
        /// the delay and then until the end of the frame. Destroying a GameObject sends only
        /// OnDestroy, and destroying a single component sends nothing. Unity also sends OnDisable
        /// to active, enabled behaviours, and OnDestroy to a destroyed MonoBehaviour.
        /// </summary>
        public static void Destroy(Object o, float delay)
        {
            if (!o) return;
            if (o is GameObject go) go.DestroyTree();
            else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }
        public static void DontDestroyOnLoad(Object o) { GameObject go = o is Component c ? c.gameObject : o as GameObject; if (go) go.keep = true; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            GameObject go = copy as GameObject ?? (copy as Component)?.gameObject;
            if (go) { go.transform.position = position; go.transform.rotation = rotation; }
            return copy;
        }
        public static Object Instantiate(Object original)
        {
            // The copy keeps the original's name, unlike Unity, which appends "(Clone)" to it.
            if (original is GameObject go) return go.Clone(null);
            if (original is Component c) return c.gameObject.Clone(null).GetComponent(c.GetType());
            // Any Object that is neither a GameObject nor a Component comes back as the same
            // instance, not a copy, unlike Unity, which duplicates it.
            return original;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy && go.GetComponent(type) != null) return go.GetComponent(type);
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in FindObjectsOfType<T>()) return t;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go is T g && go.activeInHierarchy) found.Add(g);
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is T t) found.Add(t);
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool keep;
        internal bool active = true;
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Deactivating sends OnDisable only to this object's own components. Unity also sends it
        /// to the behaviours of children that go inactive with it.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Activated();
            else PlayerLoop.Broadcast(this, "OnDisable");
        }
        void Activated()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray()) PlayerLoop.Added(c);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Activated();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            PlayerLoop.Added(c);
            return c;
        }
        public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in components) if (c is T t) l.Add(t); return l.ToArray(); }
        public T GetComponentInChildren<T>() { T[] all = GetComponentsInChildren<T>(); return all.Length > 0 ? all[0] : default(T); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> l = new List<T>();
            if (!includeInactive && !activeInHierarchy) return l.ToArray();
            l.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children) l.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return l.ToArray();
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] path = name.TrimStart('/').Split('/');
                GameObject root = Find(path[0]);
                Transform t = root ? root.transform.Find(string.Join("/", path, 1, path.Length - 1)) : null;
                return t ? t.gameObject : null;
            }
            foreach (GameObject go in all) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            if (!PlayerLoop.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + name);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            PlayerLoop.Broadcast(this, "OnDestroy");
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            all.Remove(this);
        }

        // As Unity's Instantiate: references inside the copied tree point at their copies; then the copies wake.
        internal GameObject Clone(Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Clone(parent, copies);
            List<Component> copied = new List<Component>();
            foreach (Object o in copies.Values) if (o is Component c && !(c is Transform)) copied.Add(c);
            foreach (Component c in copied)
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object r && copies.TryGetValue(r, out Object rc)) f.SetValue(c, rc);
            foreach (Component c in copied) PlayerLoop.Added(c);
            return copy;
        }

        GameObject Clone(Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name);
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.layer = layer; copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                // Every instance field is copied, private and non-serialized ones included, unlike
                // Unity's Instantiate, which copies only serialized fields.
                Component cc = (Component)c.MemberwiseCopy();
                copies[c] = cc;
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) mb.started = mb.awoken = false; // a new object: it wakes and starts
                copy.components.Add(cc);
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(copy.transform, copies);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal object MemberwiseCopy() { return MemberwiseClone(); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string method) { gameObject.SendMessage(method); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so toggling it calls no OnEnable or OnDisable, unlike Unity's
        /// enabled property. It only keeps a disabled behaviour out of the frame's Start, Update,
        /// LateUpdate and OnGUI calls.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float waitUntil;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, awoken;
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The player loop: what Unity does each frame for every component that lives.
    public static class PlayerLoop
    {
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static bool Call(Component c, string method, object arg = null, bool withArg = false)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Any | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method) continue;
                    int n = m.GetParameters().Length;
                    if (n > 1 || (n == 1 && !withArg && arg == null && m.GetParameters()[0].ParameterType.IsValueType)) continue;
                    // As in Unity, an exception in a message is logged and the frame goes on.
                    try
                    {
                        Type p = n == 1 ? m.GetParameters()[0].ParameterType : null;
                        // an argument given as text (a uGUI button's, the host's send) is read as the number or bool the method takes
                        object result = m.Invoke(c, n == 1 ? new object[] { arg is string s && p.IsPrimitive ? Convert.ChangeType(s, p, System.Globalization.CultureInfo.InvariantCulture) : arg } : null);
                        if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
                    }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    catch (FormatException e) { Debug.LogException(e); }
                    return true;
                }
            }
            return false;
        }

        internal static bool Send(GameObject go, string method, object arg)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) any |= Call(c, method, arg, true);
            return any;
        }
        internal static void Broadcast(GameObject go, string method)
        {
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Call(c, method);
        }
        // Awake once, when the component is first active; OnEnable each time it becomes active.
        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Call(c, "Awake"); }
            // OnEnable is called even on a behaviour whose enabled is false, unlike Unity, which
            // calls it only for enabled ones (Awake runs either way).
            Call(c, "OnEnable");
        }

        // A scene's object: a GameObject holding the screen component. Its references that
        // the scene would set (public GameObject fields, and Component fields of the engine's
        // and the outside assets' types or of the parts named) get blank objects, and its art
        // blank textures, as the scene is not here; a referenced GameObject starts hidden, as
        // panels do.
        public static Component PlaceInScene(Type screen, string name, params Type[] parts)
        {
            GameObject go = new GameObject(name);
            go.active = false;
            Component c = go.AddComponent(screen);
            FillReferences(c, 2, parts);
            go.SetActive(true);
            return c;
        }

        static void FillReferences(Component c, int depth, Type[] parts)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) != null || f.IsInitOnly) continue;
                    if (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Texture))
                        f.SetValue(c, new Texture2D(4, 4)); // missing art: a blank placeholder
                    else if (f.FieldType == typeof(Sprite))
                        f.SetValue(c, new Sprite { texture = new Texture2D(4, 4) });
                    else if (f.FieldType == typeof(GameObject))
                    {
                        GameObject child = new GameObject(f.Name);
                        child.active = false;
                        child.transform.SetParent(c.transform, false);
                        f.SetValue(c, child);
                    }
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && depth > 0
                        && (f.FieldType.Namespace != null || Array.IndexOf(parts, f.FieldType) >= 0))
                    {
                        GameObject child = new GameObject(f.Name);
                        child.transform.SetParent(c.transform, false);
                        Component part = f.FieldType == typeof(Transform) ? child.transform : child.AddComponent(f.FieldType);
                        f.SetValue(c, part);
                        if (part is MonoBehaviour) FillReferences(part, depth - 1, parts);
                    }
                }
            }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed) yield return mb;
        }

        // One frame: Start, Update, coroutines, LateUpdate, OnGUI.
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour mb in Live()) if (!mb.started) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "Update");
            RunCoroutines();
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "LateUpdate");
            GUI.BeginFrame();
            foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "OnGUI");
        }

        // A new scene: every object not kept with DontDestroyOnLoad goes.
        public static void UnloadScene()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (!go.keep && go.transform.parent == null && !go.destroyed) go.DestroyTree();
        }

        // The new scene is in place: every object hears OnLevelWasLoaded with its build index.
        public static void SceneLoaded(int buildIndex)
        {
            foreach (GameObject go in GameObject.all.ToArray()) if (go.activeInHierarchy) Send(go, "OnLevelWasLoaded", buildIndex);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray()) if (!c.done && Time.time >= c.waitUntil) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        // Runs a coroutine to its next wait: nested IEnumerators run in place.
        static void Step(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                // Only the owner's destruction ends a coroutine here. Unity also stops a
                // behaviour's coroutines when its GameObject is deactivated.
                if (c.owner != null && !c.owner) { c.done = true; return; }
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is Coroutine other) { c.stack.Push(WaitFor(other)); continue; }
                if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                return;
            }
            c.done = true;
        }

        static IEnumerator WaitFor(Coroutine other)
        {
            while (!other.done) yield return null;
        }
    }
}
