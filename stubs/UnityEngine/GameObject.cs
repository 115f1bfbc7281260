// Stand-in for UnityEngine.GameObject: a named node with components and a Transform, active
// state, Find by name, and the scene bookkeeping the player loop of Engine.cs runs over.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool dontDestroy;
        bool registered;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            // Every object gets a RectTransform as its transform, unlike Unity, where only UI
            // objects do and others get a plain Transform.
            components.Add(new RectTransform { gameObjectValue = this });
            if (register) Register();
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal static IEnumerable<GameObject> All() => roots.ToList().SelectMany(r => r.transform.Descendants()).Select(t => t.gameObject);
        internal static List<GameObject> Roots => roots;

        // A root object joins the scene; Awake/OnEnable run now unless a scene is being built.
        internal void Register()
        {
            if (transform.parent == null && !roots.Contains(this) && !Engine.BuildingPrefab) roots.Add(this);
            registered = true;
            if (!Engine.Building) Engine.Wake(this);
        }

        internal void Unroot() => roots.Remove(this);
        internal void Reroot() { if (!roots.Contains(this) && !destroyed && registered && !Engine.BuildingPrefab) roots.Add(this); }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy && !Engine.Building) Engine.ActiveChanged(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform)) return transform;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.requiredType) == null) AddComponent(r.requiredType);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObjectValue = this;
            components.Add(c);
            // Awake waits here while a scene is being built or before Register, unlike Unity's
            // AddComponent, which runs Awake at once on an active object.
            if (registered && !Engine.Building && activeInHierarchy) Engine.WakeComponent(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) Engine.Disable(mb, true);
            components.Remove(c);
            c.destroyed = true;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) Engine.Disable(mb, true);
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            transform.parent?.children.Remove(transform);
            roots.Remove(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            transform.Descendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        // Unity's Find by a plain name (the scripts give no paths): the first active object so named.
        public static GameObject Find(string name) => All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }
}
