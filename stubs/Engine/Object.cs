// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): a GameObject tree with components, active state, the script lifecycle run by the frame
// loop in Engine.cs, coroutines, Invoke and SendMessage by name, Instantiate and Destroy. Not Unity's code.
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
        static int nextId = 1;
        readonly int id = nextId++;
        string objectName = "";
        internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : (other == null && destroyed); }
        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t <= 0f) Engine.destroyQueue.Add(obj);
            else Engine.AddTimer(Engine.time + t, () => Destroy(obj));
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored, so assets are destroyed like any object; Unity refuses
        /// to destroy an asset unless this argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            // Destroying a Transform here destroys its whole GameObject tree, unlike Unity, which
            // refuses to destroy a Transform component.
            if (obj is GameObject) ((GameObject)obj).DestroyTree();
            else if (obj is Transform) ((Transform)obj).gameObject.DestroyTree();
            else if (obj is Component) ((Component)obj).DestroyComponent();
            else obj.destroyed = true;
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            // This marks the root of the object's tree, whatever object in it is passed, unlike
            // Unity, which works only for root GameObjects and warns for any other.
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        public static Object Instantiate(Object original) { return Clone(original, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Clone(original, null);
            Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
            t.position = position;
            t.rotation = rotation;
            return o;
        }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        static Object Clone(Object original, Transform parent)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject)
                return ((GameObject)original).CloneTree(parent);
            if (original is Component)
            {
                Component c = (Component)original;
                GameObject copy = c.gameObject.CloneTree(parent);
                return copy.components[c.gameObject.components.IndexOf(c)];
            }
            Object plain = (Object)Activator.CreateInstance(original.GetType());
            Serialization.CopyFields(original, plain, null);
            plain.name = original.name + "(Clone)";
            return plain;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
            return result;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isAsset;
        internal bool dontDestroy;
        readonly Transform trans;
        public int layer;
        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws when the tag has not been
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            trans = new Transform();
            trans.owner = this;
            this.components.Add(trans);
            isAsset = Engine.buildingAsset || Engine.sceneBuild != null;
            if (Engine.sceneBuild != null && !Engine.buildingAsset) Engine.sceneBuild.Add(this);
            else if (!isAsset) Engine.roots.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !active) return false;
                if (trans.parent == null) return !isAsset;
                return trans.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            if (!value)
            {
                List<Component> before = ActiveBehaviours();
                active = false;
                foreach (Component c in before) ((Behaviour)c).Deactivate(true);
            }
            else
            {
                active = true;
                Engine.Activate(this);
            }
        }

        // Behaviours of this tree that are running now (awake, enabled, in an active hierarchy).
        List<Component> ActiveBehaviours()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject go in Tree())
                foreach (Component c in go.components)
                    if (c is Behaviour && ((Behaviour)c).running) list.Add(c);
            return list;
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in trans.children.ToArray())
                foreach (GameObject go in child.gameObject.Tree())
                    yield return go;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.requiredType) == null) AddComponent(r.requiredType);
            Component c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            if (activeInHierarchy && c is Behaviour) ((Behaviour)c).Activate();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (c.GetType().Name == type) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.active) return;
            foreach (Component c in go.components)
                if (c is T) list.Add((T)(object)c);
            foreach (Transform child in go.trans.children)
                Collect(child.gameObject, includeInactive, list);
        }
        /// <summary>
        /// Inactive GameObjects are searched as well here, unlike Unity, whose GetComponentInParent
        /// without includeInactive returns only components on active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = trans; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public bool CompareTag(string value) { return tag == value; }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        /// <summary>
        /// The message goes to every MonoBehaviour even when the GameObject is inactive, unlike
        /// Unity, which sends no messages to inactive objects.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                if (Reflect.Call(mb, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                // "/a/b" starts at a root; "a/b" (or "a/b/") is b below an a anywhere.
                string path = name.Trim('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in name.StartsWith("/") ? Engine.roots.ToArray() : new List<GameObject>(Engine.SceneObjects()).ToArray())
                {
                    if (root.name != rootName || !root.activeInHierarchy) continue;
                    if (slash < 0) return root;
                    Transform t = root.trans.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Engine.SceneObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// An unknown tag gives an empty array here, unlike Unity, which throws UnityException when
        /// the tag does not exist.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        internal GameObject CloneTree(Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = Engine.buildingAsset;
            Engine.buildingAsset = true;
            GameObject copy;
            try { copy = CopyStructure(map); }
            finally { Engine.buildingAsset = wasBuilding; }
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    Serialization.CopyFields(pair.Key, pair.Value, map);
            copy.name = name + "(Clone)";
            copy.isAsset = false;
            if (parent != null) copy.trans.SetParent(parent, false);
            else Engine.roots.Add(copy);
            if (copy.activeInHierarchy) Engine.Activate(copy);
            return copy;
        }

        GameObject CopyStructure(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            map[this] = copy;
            map[trans] = copy.trans;
            copy.active = active;
            copy.layer = layer;
            copy.tag = tag;
            copy.trans.CopyLocal(trans);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                cc.owner = copy;
                if (c is Behaviour) ((Behaviour)cc).isEnabled = ((Behaviour)c).isEnabled;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in trans.children)
            {
                GameObject childCopy = child.gameObject.CopyStructure(map);
                childCopy.isAsset = false;
                childCopy.trans.AttachTo(copy.trans);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (Component c in ActiveBehaviours()) ((Behaviour)c).Deactivate(false);
            List<GameObject> all = new List<GameObject>(Tree());
            foreach (GameObject go in all)
                // An OnDestroy may add a component (UIEventListener.Get does).
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.awoken) Reflect.Call(b, "OnDestroy", null);
                }
            if (trans.parent != null) trans.parent.children.Remove(trans);
            Engine.roots.Remove(this);
            foreach (GameObject go in all)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner == null ? null : owner.transform; } }
        public override string name { get { return owner == null ? base.name : owner.name; } set { if (owner != null) owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public bool CompareTag(string value) { return owner.tag == value; }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

        internal void DestroyComponent()
        {
            if (destroyed) return;
            Behaviour b = this as Behaviour;
            if (b != null)
            {
                if (b.running) b.Deactivate(false);
                if (b.awoken) Reflect.Call(b, "OnDestroy", null);
            }
            owner.components.Remove(this);
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool awoken, running, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (value && owner != null && owner.activeInHierarchy) Activate();
                else if (!value && running) Deactivate(false);
            }
        }
        public bool isActiveAndEnabled { get { return running; } }

        // The GameObject has become active in the hierarchy: Awake once, then OnEnable when enabled.
        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                Reflect.Call(this, "Awake", null);
                if (destroyed || !owner.activeInHierarchy) return;
            }
            if (isEnabled && !running)
            {
                running = true;
                Reflect.Call(this, "OnEnable", null);
            }
        }

        internal void Deactivate(bool objectInactive)
        {
            running = false;
            if (objectInactive && this is MonoBehaviour) Engine.StopCoroutines((MonoBehaviour)this);
            Reflect.Call(this, "OnDisable", null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Reflect.Find(GetType(), methodName, value == null ? 0 : 1) ?? Reflect.Find(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator routine = (IEnumerator)m.Invoke(this, value == null ? null : new object[] { value });
            Coroutine c = Engine.StartCoroutine(this, routine);
            if (c != null) c.methodName = methodName;
            return c;
        }
        public void StopCoroutine(string methodName) { Engine.StopCoroutine(this, methodName); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(this, routine); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutine(this, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
        public bool IsInvoking() { return Engine.IsInvoking(this, null); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal float loaded;
        internal Action activate;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : loaded; } }
        public int priority;
    }

    // Calls and finds methods by name, as Unity does for its messages.
    internal static class Reflect
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argCount) return m;
            return null;
        }

        // Calls the named method, with the value when it takes one; false when there is none.
        internal static bool Call(object target, string name, object value)
        {
            Type t = target.GetType();
            MethodInfo m = value != null ? (Find(t, name, 1) ?? Find(t, name, 0)) : (Find(t, name, 0) ?? Find(t, name, 1));
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator && target is MonoBehaviour && m.ReturnType == typeof(IEnumerator))
                    ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }
}
