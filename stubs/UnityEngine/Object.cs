// Stand-in for the Unity engine: Object (null semantics, Instantiate, Destroy, Find*) and the attributes the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string objName = "";

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objName;
        internal virtual void SetName(string value) => objName = value;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => IsNull(this) ? "null" : $"{name} ({GetType().FullName})";

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent);
        public static Object Instantiate(Object original) => Cloner.Clone(original, null);

        // Takes effect at the end of the frame (EngineHost.Frame).
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            World.MarkForDestroy(obj);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            World.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child object this marks the root of its hierarchy, so the whole tree survives
            // loads; Unity applies DontDestroyOnLoad only to root GameObjects (or components on
            // them) and logs a warning otherwise.
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        // Active objects of the scene only, as the engine does.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var root in World.roots.ToArray())
                foreach (var go in root.Walk())
                {
                    if (!go.activeInHierarchy) continue;
                    if (go is T g) found.Add(g);
                    foreach (var c in go.components)
                        if (c is T t && !c.destroyed) found.Add(t);
                }
            return found.ToArray();
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    // Instantiate: copies a GameObject tree with its components' serialized values.
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(srcGo, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component sc && !(sc is Transform))
                    CopyFields(sc, (Component)pair.Value, map);
            World.AddRoot(copy);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (copy.activeInHierarchy) World.Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false, src.transform is RectTransform);
            go.activeSelfFlag = src.activeSelf;
            go.layer = src.layer;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform sr) { var r = (RectTransform)t; r.sizeDelta = sr.sizeDelta; }
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(nc);
                map[c] = nc;
            }
            foreach (var child in st.children)
            {
                if (child.gameObject.destroyed) continue;
                var cg = CopyTree(child.gameObject, map);
                cg.transform.parentT = t;
                t.children.Add(cg.transform);
            }
            return go;
        }

        // Engine components: every field. Game components: the fields the engine serializes (public, not [NonSerialized]).
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabledFlag = sb.enabledFlag;
            for (Type type = src.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                bool engine = type.Assembly == typeof(Object).Assembly;
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !Serialized(f)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !Serializable(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        /// <summary>
        /// Only public fields of game classes count as serialized here, so Instantiate and view
        /// binding skip private fields marked [SerializeField], which Unity does serialize and
        /// copy.
        /// </summary>
        internal static bool Serialized(FieldInfo f) => f.IsPublic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute));

        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Events.UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsDefined(typeof(SerializableAttribute), false);
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !(t.IsGenericType);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                // The copy is always a fresh, empty event, so persistent listeners are lost as
                // well; Unity carries an event's persistent (serialized) listeners over to the
                // clone.
                case Events.UnityEventBase e: return Activator.CreateInstance(e.GetType(), true); // runtime listeners are not copied
                case Array a:
                    {
                        var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                        return na;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var item in l) nl.Add(CopyValue(item, map));
                        return nl;
                    }
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum) return v;
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return v;
            if (!t.IsDefined(typeof(SerializableAttribute), false)) return v;
            // [Serializable] plain class or struct: a deep copy of its serialized fields
            object copy = t.IsValueType ? v : Activator.CreateInstance(t, true);
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (Serialized(f) && Serializable(f.FieldType)) f.SetValue(copy, CopyValue(f.GetValue(v), map));
            return copy;
        }
    }
}
