// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and
// transforms, with only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static readonly List<(Object obj, float at)> timedDestroys = new List<(Object obj, float at)>();

        /// <summary>
        /// As in Unity, a destroyed object is false and equals null.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// A GameObject is removed at once here, unlike Unity, which destroys it after the current
        /// frame's update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                go.Remove();
            else if (obj)
                obj.destroyed = true;
        }

        public static void Destroy(Object obj, float t)
        {
            timedDestroys.Add((obj, Time.time + t));
        }

        internal static void DestroyDue()
        {
            foreach (var due in timedDestroys.Where(d => Time.time >= d.at).ToList())
            {
                timedDestroys.Remove(due);
                Destroy(due.obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        /// <summary>
        /// Copies the object's whole GameObject with its components and children. Fields are copied,
        /// and those that point into the copied tree point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = (original as GameObject ?? ((Component)(Object)original).gameObject).Copy(null, copies);
            foreach (var component in copies.Values.OfType<Component>())
                for (Type t = component.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(component) is Object o && copies.TryGetValue(o, out Object mapped))
                            f.SetValue(component, mapped);
            if (GameObject.building == null)
                GameObject.Wake(copy);
            return (T)copies[original];
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        /// <summary>
        /// Set while a scene is built: its objects wake once the scene is whole, as a loaded scene's do.
        /// </summary>
        internal static List<GameObject> building;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            all.Add(this);
            building?.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Awake, then OnEnable, run at once on an active object. A RectTransform replaces the Transform.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                t.parent = transform.parent;
                components[0] = t;
                return component;
            }
            components.Add(component);
            if (building == null && activeInHierarchy)
                (component as MonoBehaviour)?.Wake();
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.Cast<Transform>().Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// The first activation runs Awake, each one OnEnable, down the tree; deactivation stops the
        /// tree's coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            // No OnDisable is sent on deactivation in this stub, unlike Unity, which sends it to
            // the tree's enabled scripts.
            if (!value)
                foreach (var b in Tree())
                    b.routines.Clear();
            activeSelf = value;
            if (value && building == null)
                Wake(this);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        IEnumerable<MonoBehaviour> Tree() =>
            components.OfType<MonoBehaviour>().Concat(transform.Cast<Transform>().SelectMany(c => c.gameObject.Tree()));

        internal static void Wake(GameObject root)
        {
            foreach (var b in root.Tree().ToList())
                if (b.gameObject.activeInHierarchy)
                    b.Wake();
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name, unlike Unity's Instantiate, which appends
            // "(Clone)".
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            foreach (var c in components)
            {
                Component cc = c.Copy(copy);
                copy.components.Add(cc);
                copies[c] = cc;
            }
            copies[this] = copy;
            copy.transform.parent = parent;
            foreach (Transform child in transform)
                child.gameObject.Copy(copy.transform, copies);
            return copy;
        }

        /// <summary>
        /// No OnDestroy is sent to the removed scripts, unlike Unity, which calls it on each
        /// destroyed script.
        /// </summary>
        internal void Remove()
        {
            foreach (Transform child in transform)
                child.gameObject.Remove();
            destroyed = true;
            foreach (var c in components)
                c.destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

        internal virtual Component Copy(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    /// <summary>
    /// Enumerates its children. Positions are kept as set, with no parent space.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        public Transform parent { get; set; }
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public void SetParent(Transform p)
        {
            parent = p;
        }

        public IEnumerator GetEnumerator() =>
            GameObject.all.Where(g => ReferenceEquals(g.transform.parent, this)).Select(g => g.transform).ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }
}
