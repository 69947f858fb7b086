// Stand-in for the Unity engine: GameObject (components, active state, Find).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;            // a loaded prefab (or part of one): not in the scene, gets no messages
        internal bool dontDestroyOnLoad;  // on a scene root

        public GameObject(string name) : this(name, false, false) { World.AddRoot(this); }

        // Not yet placed: the caller puts it in the scene or in an asset.
        internal GameObject(string name, bool asset, bool rect)
        {
            objName = name;
            isAsset = asset;
            Attach(rect ? new RectTransform() : new Transform());
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is kept as the layer here, with no range check; Unity accepts only layers 0 to
        /// 31 and reports an error otherwise.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => activeSelfFlag;
        // Active itself and all its parents, ignoring whether it is in the scene.
        internal bool ActiveChain => activeSelfFlag && (transform.parentT == null || transform.parentT.gameObject.ActiveChain);
        internal bool InScene => !destroyed && !transform.root.gameObject.isAsset;
        public bool activeInHierarchy => ActiveChain && InScene;

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            bool now = activeInHierarchy;
            if (!was && now) World.Activate(this);
            else if (was && !now) World.Deactivate(this);
        }

        // Preorder walk of this object and every descendant.
        internal IEnumerable<GameObject> Walk()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Walk())
                    yield return g;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        internal Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        internal T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        internal T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Walk().Where(g => includeInactive || g.ActiveChain).SelectMany(g => g.GetComponents<T>()).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) UseRectTransform();
                return transform;
            }
            if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type) && !(transform is RectTransform)) UseRectTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy && c is MonoBehaviour mb) World.AwakeAndEnable(mb);
            return c;
        }

        // A UI component needs a RectTransform: it replaces the plain Transform in place.
        void UseRectTransform()
        {
            Transform old = transform;
            var rt = new RectTransform { go = this, parentT = old.parentT };
            rt.children.AddRange(old.children);
            foreach (var ch in rt.children) ch.parentT = rt;
            rt.localPosition = old.localPosition; rt.localRotation = old.localRotation; rt.localScale = old.localScale;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            components[0] = rt;
            old.destroyed = true;
        }

        // "a/b/c": the root named a, then its path b/c; a plain name: any active object so named.
        public static GameObject Find(string name)
        {
            var parts = name.Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (name.Contains("/"))
            {
                foreach (var root in World.roots.ToArray())
                {
                    if (root.name != parts[0]) continue;
                    Transform t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var root in World.roots.ToArray())
                foreach (var g in root.Walk())
                    if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
    }
}
