// Stand-in for UnityEngine.GameObject: name, active state, components and their lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private static long s_NextSerial;

        internal readonly long m_Serial = System.Threading.Interlocked.Increment(ref s_NextSerial);
        internal readonly List<Component> m_Components = new List<Component>();
        internal readonly RectTransform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        // Stands in for prefab content nobody wrote: lookups of missing parts make them (see Runtime.Blank).
        internal bool m_Blank;
        // A prefab template (from Resources or a ScriptableObject field): not in the scene, never active.
        internal bool m_IsAsset;
        // How deep below a wired component this object was made (caps serialized-reference wiring).
        internal int m_Depth;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            // Every object gets a RectTransform in this stub, while a new Unity GameObject gets a
            // plain Transform.
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Runtime.Register(this);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;

        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null ? !m_IsAsset : p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            Runtime.HierarchyActiveChanged(this, was);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Runtime.AddComponent(this, componentType, false, 0);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (IsAlive(c) && type.IsInstanceOfType(c)) return c;
            if (m_Blank) return Runtime.BlankAdd(this, type);
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = default;
            foreach (Component c in m_Components)
                if (IsAlive(c) && c is T t) { component = t; return true; }
            return false;
        }

        public bool TryGetComponent(Type type, out Component component)
        {
            component = null;
            foreach (Component c in m_Components)
                if (IsAlive(c) && type.IsInstanceOfType(c)) { component = c; return true; }
            return false;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_Components)
                if (IsAlive(c) && c is T t) results.Add(t);
        }

        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (Component c in m_Components)
                if (IsAlive(c) && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component found = FindInChildren(this, type, includeInactive);
            if (found == null && m_Blank) return Runtime.BlankAdd(this, type);
            return found;
        }

        private static Component FindInChildren(GameObject go, Type type, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.m_IsAssetTree) return null;
            foreach (Component c in go.m_Components)
                if (IsAlive(c) && type.IsInstanceOfType(c)) return c;
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                Component r = FindInChildren(child.m_GameObject, type, includeInactive);
                if (r != null) return r;
            }
            return null;
        }

        // Unity answers lookups inside a prefab template as if it were active.
        internal bool m_IsAssetTree => m_ActiveSelf && m_Transform.root.m_GameObject.m_IsAsset;

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            CollectInChildren(this, includeInactive, results);
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> results)
        {
            if (!includeInactive && !go.activeInHierarchy && !go.m_IsAssetTree) return;
            foreach (Component c in go.m_Components)
                if (IsAlive(c) && c is T t) results.Add(t);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                CollectInChildren(child.m_GameObject, includeInactive, results);
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy && !t.m_GameObject.m_IsAssetTree) continue;
                foreach (Component c in t.m_GameObject.m_Components)
                    if (IsAlive(c) && c is T r) return r;
            }
            return default;
        }

        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy && !t.m_GameObject.m_IsAssetTree) continue;
                foreach (Component c in t.m_GameObject.m_Components)
                    if (IsAlive(c) && c is T r) list.Add(r);
            }
            return list.ToArray();
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string path = name.TrimStart('/');
            string[] parts = path.Split('/');
            foreach (GameObject root in Runtime.SceneRoots())
            {
                if (!root.activeInHierarchy) continue;
                if (parts.Length == 1)
                {
                    GameObject found = FindActiveByName(root, parts[0], name.StartsWith("/"));
                    if (found != null) return found;
                }
                else if (root.name == parts[0] || !name.StartsWith("/"))
                {
                    GameObject found = FindActivePath(root, parts, name.StartsWith("/"));
                    if (found != null) return found;
                }
            }
            return null;
        }

        private static GameObject FindActiveByName(GameObject go, string name, bool rootOnly)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            if (rootOnly) return null;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject r = FindActiveByName(child.m_GameObject, name, false);
                if (r != null) return r;
            }
            return null;
        }

        private static GameObject FindActivePath(GameObject go, string[] parts, bool fromRoot)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == parts[0])
            {
                Transform t = go.m_Transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.FindDirect(parts[i]);
                if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            if (fromRoot) return null;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject r = FindActivePath(child.m_GameObject, parts, false);
                if (r != null) return r;
            }
            return null;
        }
    }
}
