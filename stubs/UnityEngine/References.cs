// Stand-in for Unity's scene and prefab files (no such files exist here): when a scene or prefab
// is built, every null field Unity would serialize (public or [SerializeField], not static,
// readonly or [NonSerialized]) whose type is a UnityEngine.Object gets a value, as a scene file
// would give it. A field of one of the game's own component types links to the instance of that
// type (in the prefab, else in the scene; made once if there is none); an engine component
// (Text, Image, Button, Transform, ...) or a GameObject gets a fresh child named after the field;
// an asset (Sprite, AudioClip, Material, ...) gets a blank placeholder named after the field.
// Arrays and lists stay as they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static bool BuildingPrefab;

        /// <summary>Builds a scene: the builder makes its objects, the references are filled, then Awake and OnEnable run.</summary>
        internal static void BuildScene(Action build)
        {
            Building = true;
            try
            {
                build();
                FillReferences(GameObject.Roots.Where(r => !r.dontDestroy).ToList(), null);
            }
            finally { Building = false; }
            foreach (GameObject root in GameObject.Roots.ToList()) Wake(root);
        }

        internal static GameObject BuildPrefab(Func<GameObject> build)
        {
            bool wasBuilding = Building, wasBuildingPrefab = BuildingPrefab;
            Building = BuildingPrefab = true;
            GameObject root;
            try
            {
                root = build();
                root.Unroot();
                FillReferences(new List<GameObject> { root }, root);
            }
            finally { Building = wasBuilding; BuildingPrefab = wasBuildingPrefab; }
            return root;
        }

        static bool IsGameType(Type t) => t.Assembly != typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(t);

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        static void FillReferences(List<GameObject> roots, GameObject prefab)
        {
            var queue = new Queue<Component>(roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).Where(c => IsGameType(c.GetType())));
            while (queue.Count > 0)
            {
                Component c = queue.Dequeue();
                foreach (FieldInfo f in SerializedFields(c.GetType()))
                {
                    if (!typeof(Object).IsAssignableFrom(f.FieldType) || f.GetValue(c) is Object o && o) continue;
                    Object value = Provide(f.FieldType, f.Name, c, prefab, queue);
                    if (value != null) f.SetValue(c, value);
                }
            }
        }

        static Object Provide(Type type, string fieldName, Component owner, GameObject prefab, Queue<Component> queue)
        {
            if (type == typeof(GameObject)) return Child(owner, fieldName).gameObject;
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (!IsGameType(type))
                {
                    Type concrete = Concrete(type);
                    if (concrete == null) return null;
                    Transform child = Child(owner, fieldName);
                    return child.gameObject.AddComponent(concrete);
                }
                Component found = (prefab != null ? prefab.GetComponentsInChildren<Component>(true) : new Component[0])
                    .Concat(GameObject.Roots.Where(r => !r.destroyed).SelectMany(r => r.GetComponentsInChildren<Component>(true)))
                    .FirstOrDefault(type.IsInstanceOfType);
                if (found != null || type.IsAbstract || type.ContainsGenericParameters) return found;
                GameObject made = prefab != null ? Child(owner, fieldName).gameObject : new GameObject(type.Name);
                Component made1 = made.AddComponent(type);
                queue.Enqueue(made1);
                return made1;
            }
            return Placeholder(type, fieldName);
        }

        static Transform Child(Component owner, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go.transform;
        }

        static Type Concrete(Type type) => !type.IsAbstract ? type
            : type.Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && type.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);

        static Object Placeholder(Type type, string name)
        {
            Type concrete = Concrete(type);
            if (concrete == null || concrete.GetConstructor(Type.EmptyTypes) == null) return null;
            var asset = (Object)Activator.CreateInstance(concrete);
            asset.name = name;
            return asset;
        }

        // Assets inside a loaded table (sprites, prefabs) are blank placeholders named after the field.
        internal static void FillAssets(object data)
        {
            if (data == null) return;
            foreach (FieldInfo f in data.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object value = f.GetValue(data);
                if (typeof(Object).IsAssignableFrom(f.FieldType))
                {
                    if (value is Object o && o) continue;
                    f.SetValue(data, f.FieldType == typeof(GameObject) ? BuildPrefab(() => new GameObject(f.Name)) : Placeholder(f.FieldType, f.Name));
                }
                else if (value is IList list && !(value is string))
                {
                    foreach (object item in list) if (item != null && !item.GetType().IsPrimitive && !(item is string) && !(item is Object)) FillAssets(item);
                }
            }
        }
    }
}
