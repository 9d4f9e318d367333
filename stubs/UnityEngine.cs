// Plain stand-in for the Unity engine (namespace UnityEngine): objects, components, transforms,
// Instantiate/Destroy and the frame loop. It is not the engine; it holds what the game's scripts call
// and lets them run. The host drives it through Engine.Step/Run/Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName;

        public virtual string name { get { return objName; } set { objName = value; } }

        // Unity's overloaded ==: a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal Object CloneRaw() { return (Object)MemberwiseClone(); }

        /// <summary>Clones a GameObject, or a component's GameObject, with its children and components.</summary>
        public static T Instantiate<T>(T original) where T : Object { return Engine.Clone(original); }

        /// <summary>
        /// Destruction takes effect at once here, detaching and marking the object, whereas Unity
        /// destroys it at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParentRaw(null);
                Engine.MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only Awake on first activation is sent here; unlike Unity, no OnEnable or OnDisable is
        /// called.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        /// <summary>Calls the named method on every behaviour of this object, as NGUI's events do.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>Translation and scale follow the parent chain; rotations are added as Euler angles.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }
        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEulerAngles); }
            set { localEulerAngles = value.eulerAngles; }
        }
        public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Vector3 position
        {
            // The world position here ignores the parent's rotation, whereas Unity rotates the
            // local offset by it.
            get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 d = value - parentT.position, s = parentT.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }
        public Vector3 eulerAngles
        {
            // The parents' Euler angles are simply added here, whereas Unity composes rotations as
            // quaternions.
            get { return parentT == null ? localEulerAngles : parentT.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parentT == null ? value : value - parentT.eulerAngles; }
        }
        /// <summary>Reparenting keeps the local values.</summary>
        public Transform parent
        {
            get { return parentT; }
            // Unity's parent setter keeps the world position instead, and adjusts the local values
            // to do so.
            set
            {
                SetParentRaw(value);
                if (gameObject.activeInHierarchy) Engine.Awaken(gameObject);
            }
        }
        internal void SetParentRaw(Transform value)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = value;
            if (value != null) value.children.Add(this);
        }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    /// <summary>The host's side of the engine: the frame loop, and a reset between scenes.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>One frame: advances the clock, calls Start where due, then Update, on active behaviours.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.enabled) live.Add(mb);
            foreach (MonoBehaviour mb in live)
                if (!mb.started && Running(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in live)
                if (mb.started && Running(mb)) Call(mb, "Update");
            Input.EndFrame();
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (int i = (int)Math.Ceiling(seconds / deltaTime - 0.001f); i > 0; i--) Step(deltaTime);
        }

        /// <summary>Destroys every object and clears the clock, input, stored prefs (unless kept), quit flag and tweens.</summary>
        public static void Reset(bool keepPlayerPrefs = false)
        {
            DG.Tweening.DOTween.KillAll();
            foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
            objects.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            if (!keepPlayerPrefs) PlayerPrefs.DeleteAll();
            Input.SetMouse(Vector3.zero, false);
            Input.SetKey(KeyCode.None);
            Input.EndFrame();
            Application.isQuitRequested = false;
        }

        static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Awaken(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            foreach (Transform child in go.transform)
                if (child.gameObject.active) Awaken(child.gameObject);
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
        }

        /// <summary>Calls an engine or NGUI message by name, private or public, as Unity does.</summary>
        internal static void Call(Component target, string method, object value = null)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length > 1) continue;
                    try { m.Invoke(target, ps.Length == 0 ? null : new[] { value }); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                    return;
                }
        }

        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object o in new List<Object>(map.Values))
                if (o is MonoBehaviour) Remap(o, map);
            if (copy.activeInHierarchy) Awaken(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParentRaw(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)c.CloneRaw();
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // References inside the clone point into the clone; arrays and lists are copied, as serialization does.
        static void Remap(Object target, Dictionary<Object, Object> map)
        {
            for (Type t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(target, RemapValue(f.GetValue(target), map));
        }

        static object RemapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is EventDelegate d) return d.Remap(x => RemapValue(x, map));
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(RemapValue(item, map));
                return copy;
            }
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
