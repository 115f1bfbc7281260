// Stand-in for UnityEngine.Object (the Unity engine is not rebuilt): names, destruction with
// Unity's "destroyed equals null" rule, Instantiate as a deep copy of a hierarchy, and
// DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        internal bool destroyed;

        public virtual string name { get; set; }


        /// <summary>
        /// Unity's ToString puts the full type name in the brackets (such as
        /// UnityEngine.GameObject); this stub uses the short name.
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => id;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t > 0f) { Engine.Schedule(t, false, () => Destroy(obj, 0f)); return; }
            // Unity delays a Destroy until the end of the current frame, so the object still
            // counts as alive until then; here it goes at once, and destroying a Transform, which
            // Unity refuses with an error, destroys its whole GameObject.
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Transform tr) tr.gameObject.DestroyNow();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj, 0f);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T), false).Cast<T>().ToArray();

        /// <summary>
        /// Only components are searched here, so asking for GameObject finds nothing, whereas Unity
        /// returns the GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type, bool includeInactive) =>
            GameObject.All().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

        // Instantiate copies a GameObject with its children and components; references inside the
        // copied hierarchy point at the copies, references outside stay as they are.
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Clone(original, parent, false, position, rotation);

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position = null, Quaternion? rotation = null)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object asset = (Object)original.MemberwiseClone();
                asset.id = ++nextId;
                asset.name = original.name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            copy.transform.SetParent(parent, worldStays);
            // A given position and rotation are world values, as in Unity.
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            copy.Register();
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            Transform t = copy.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            map[source.transform] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var cc = (Component)c.MemberwiseClone();
                cc.id = ++nextId;
                cc.ResetForCopy(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(t, false);
            return copy;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value == null) continue;
                    if (value is Object && map.TryGetValue(value, out object mapped)) f.SetValue(c, mapped);
                    else if (value is IList list && !(value is string) && list.Cast<object>().Any(x => x != null && map.ContainsKey(x)))
                    {
                        IList copy = value is Array arr ? (IList)arr.Clone() : (IList)Activator.CreateInstance(value.GetType(), list);
                        for (int i = 0; i < copy.Count; i++)
                            if (copy[i] != null && map.TryGetValue(copy[i], out object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}
