// Stand-in for the Unity engine: objects, game objects, components, transforms and their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        readonly int m_Id = ++s_NextId;
        string m_Name = "";
        internal bool destroyed, pendingDestroy;

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => m_Name;
        internal virtual void SetName(string value) => m_Name = value;
        public int GetInstanceID() => m_Id;
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => m_Id;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            if (go.transform.parentT is not null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.ddol = true;
        }
        public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Instantiate(original, parent, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Engine.Instantiate(original, null, (position, rotation));
        public static T FindObjectOfType<T>() where T : Object => Engine.Found<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Found<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, ddol, asset;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var type in components) AddComponent(type);
        }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            if (inScene) Engine.roots.Add(this);
        }

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT is null ? !asset : transform.parentT.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (Engine.building || was == activeInHierarchy) return;
            if (value) Engine.Activate(this); else Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) is null && !r.m_Type0.IsAbstract) AddComponent(r.m_Type0);
            if (componentType == typeof(RectTransform))
            {
                if (transform is not RectTransform) ReplaceTransform();
                return transform;
            }
            var c = Attach((Component)Activator.CreateInstance(componentType, true));
            if (!Engine.building && activeInHierarchy && c is Behaviour b) Engine.Wake(b);
            return c;
        }
        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        internal void ReplaceTransform()
        {
            var old = transform;
            var rt = new RectTransform { gameObject = this, parentT = old.parentT, children = old.children, localPosition = old.localPosition, localRotation = old.localRotation };
            foreach (var child in rt.children) child.parentT = rt;
            if (old.parentT is not null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            components[components.IndexOf(old)] = rt;
            transform = rt;
            old.destroyed = true;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => InChildren(type, includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        /// <summary>
        /// Every ancestor is searched here whether it is active or not; Unity's
        /// GetComponentInParent skips inactive GameObjects unless told to include them.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (var t = transform; t is not null; t = t.parentT)
                if (t.gameObject.GetComponent(type) is { } c) return c;
            return null;
        }
        IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (var c in components.ToArray()) if (type.IsInstanceOfType(c)) yield return c;
            foreach (var child in transform.children.ToArray())
                foreach (var c in child.gameObject.InChildren(type, includeInactive)) yield return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override string GetName() => gameObject.name;
        internal override void SetName(string value) => gameObject.name = value;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => gameObject.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => gameObject.GetComponentInParent(type);
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 position
        {
            // Only the parent's position is added, so the parent's rotation does not move the
            // child here, unlike Unity's world transform.
            get => parentT is null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT is null ? value : value - parentT.position;
        }
        public Quaternion rotation
        {
            get => parentT is null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Transform parent { get => parentT; set => SetParent(value); }
        /// <summary>
        /// Only a direct child with exactly this name matches; Unity's Find also follows paths
        /// separated by '/'.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            var go = gameObject;
            bool was = go.activeInHierarchy;
            var pos = position;
            var rot = rotation;
            var top = this;
            while (top.parentT is not null) top = top.parentT;
            if (parentT is null) Engine.roots.Remove(go); else parentT.children.Remove(this);
            parentT = p;
            if (p is not null) p.children.Add(this);
            else
            {
                go.ddol = top.gameObject.ddol;
                go.asset = top.gameObject.asset;
                if (!go.asset) Engine.roots.Add(go);
            }
            if (worldPositionStays) { position = pos; rotation = rot; }
            if (Engine.building || was == go.activeInHierarchy) return;
            if (was) Engine.Deactivate(go); else Engine.Activate(go);
        }

        IList Siblings => parentT is null ? Engine.roots : parentT.children;
        object Self => parentT is null ? gameObject : this;
        public void SetAsFirstSibling() { Siblings.Remove(Self); Siblings.Insert(0, Self); }
        public void SetAsLastSibling() { Siblings.Remove(Self); Siblings.Add(Self); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Read and written through localPosition here, whereas Unity measures anchoredPosition
            // relative to the anchors.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector2 sizeDelta { get; set; }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        [NonSerialized] internal bool awoken, onEnabled, started;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (Engine.building || destroyed) return;
                if (!value) { if (onEnabled) Engine.Disable(this); }
                else if (awoken && !onEnabled && gameObject.activeInHierarchy) Engine.Enable(this);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && gameObject.activeInHierarchy;
        internal virtual void EngineEnable() { }
        internal virtual void EngineDisable() { }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            if (m is null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }
        public void StopCoroutine(string methodName) { foreach (var c in routines.ToArray()) if (c.method == methodName) Engine.Stop(c); }
        public void StopCoroutine(Coroutine routine) { if (routine is not null) Engine.Stop(routine); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in routines.ToArray()) if (c.routine == routine) Engine.Stop(c); }
        public void StopAllCoroutines() { foreach (var c in routines.ToArray()) Engine.Stop(c); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            Engine.Send(o, "Awake");
            Engine.Send(o, "OnEnable");
            return o;
        }
    }

    public static partial class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t is not null && m is null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }
        internal static object Send(Object target, string message)
        {
            var m = FindMethod(target.GetType(), message);
            return m is null ? null : Invoke(target, m);
        }
        internal static object Invoke(Object target, MethodInfo m)
        {
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }
        internal static void LogException(Exception e)
        {
            var at = e.StackTrace?.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + (at is null ? "" : " (" + at + ")"));
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }
        internal static void Enable(Behaviour b) { b.onEnabled = true; b.EngineEnable(); Send(b, "OnEnable"); }
        internal static void Disable(Behaviour b) { b.onEnabled = false; b.EngineDisable(); Send(b, "OnDisable"); }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b && !b.destroyed && go.activeInHierarchy) Wake(b);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is Behaviour b && b.onEnabled) Disable(b);
                if (c is MonoBehaviour m) m.StopAllCoroutines();
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed || obj.pendingDestroy) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            obj.pendingDestroy = true;
            pendingDestroys.Add(obj);
        }
        static void ProcessDestroys()
        {
            while (pendingDestroys.Count > 0)
            {
                var o = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                DestroyNow(o);
            }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                var all = new List<GameObject>();
                Collect(go, false, all);
                foreach (var g in all)
                {
                    foreach (var c in g.components.ToArray()) Kill(c);
                    g.destroyed = true;
                }
                if (go.transform.parentT is { } p) p.children.Remove(go.transform); else roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.onEnabled) Disable(b);
                Kill(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void Kill(Component c)
        {
            if (c is MonoBehaviour m) m.StopAllCoroutines();
            if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
            c.destroyed = true;
        }
        static bool Dying(Component c)
        {
            if (c.pendingDestroy) return true;
            for (var t = c.transform; t is not null; t = t.parentT) if (t.gameObject.pendingDestroy) return true;
            return false;
        }

        internal static List<GameObject> Walk(bool activeOnly)
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) Collect(r, activeOnly, list);
            return list;
        }
        static void Collect(GameObject go, bool activeOnly, List<GameObject> list)
        {
            if (activeOnly && !go.activeSelf) return;
            list.Add(go);
            foreach (var child in go.transform.children) Collect(child.gameObject, activeOnly, list);
        }
        internal static List<T> Live<T>()
        {
            var list = new List<T>();
            foreach (var go in Walk(true)) foreach (var c in go.components) if (c is T t) list.Add(t);
            return list;
        }
        internal static IEnumerable<T> Found<T>() where T : Object
        {
            foreach (var go in Walk(true))
            {
                if (go is T g) yield return g;
                foreach (var c in go.components.ToArray()) if (c is T t) yield return t;
            }
        }

        internal static T Instantiate<T>(T original, Transform parent, (Vector3 position, Quaternion rotation)? at) where T : Object
        {
            // Only GameObjects and Components can be copied here; Unity's Instantiate also clones
            // other Objects such as ScriptableObjects.
            var src = original as GameObject ?? (original as Component)?.gameObject ?? throw new ArgumentException("Instantiate copies GameObjects and Components.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            var copy = CopyTree(src, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, typeof(Component), map);
            copy.name = src.name + "(Clone)";
            var t = copy.transform;
            if (parent is not null) { t.parentT = parent; parent.children.Add(t); }
            else
            {
                roots.Add(copy);
                t.localPosition = at?.position ?? src.transform.position;
                t.localRotation = at?.rotation ?? src.transform.rotation;
            }
            if (!building && copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }
        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, active = src.active };
            if (src.transform is RectTransform) go.ReplaceTransform();
            map[src] = go;
            foreach (var c in src.components)
            {
                var n = c is Transform ? go.transform : go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var child in src.transform.children)
            {
                var cc = CopyTree(child.gameObject, map, pairs);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }
        // Scripts copy their serialized fields (public or [SerializeField]); the engine's own components copy all their state.
        static void CopyFields(object from, object to, Type stop, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t is not null && t != stop; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (t.Assembly == typeof(Engine).Assembly || !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }
        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null:
                case string _:
                    return v;
                case Object o:
                    return map.TryGetValue(o, out var m) ? m : o;
                // Delegates are copied with their targets remapped to the clone, whereas Unity
                // does not serialize delegates, so its clones keep the new instance's own value.
                case Delegate d:
                    Delegate r = null;
                    foreach (var x in d.GetInvocationList())
                        r = Delegate.Combine(r, x.Target is Object target && map.TryGetValue(target, out var n) ? Delegate.CreateDelegate(x.GetType(), n, x.Method) : x);
                    return r;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map), i);
                    return array;
            }
            var type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) list.Add(CopyValue(e, map));
                return list;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !type.FullName.StartsWith("System."))
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(v, copy, typeof(object), map);
                return copy;
            }
            // Any other reference, such as a Dictionary, is shared between the original and the
            // clone here; Unity does not serialize such fields, so its clone keeps its own initial
            // value.
            return v;
        }
    }
}
