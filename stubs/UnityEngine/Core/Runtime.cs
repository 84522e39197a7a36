// Stand-in for the Unity player's inner engine: object registry, life-cycle messages, serialized-reference wiring,
// blank prefab content, Instantiate copies, Destroy, coroutines and Invoke. Internal; driven by Hosting.Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

#pragma warning disable SYSLIB0050 // [Serializable]/[NonSerialized] are what Unity's serializer reads

namespace UnityEngine
{
    /// <summary>
    /// Keeps static lists of game objects, behaviours, running coroutines, pending Invoke calls and
    /// pending destroys, and steps them once per frame through RunStart, RunMessage,
    /// RunUpdatePhase, RunFixedPhase and RunEndOfFrame; the last performs due destroys and prunes
    /// dead entries from every list. Awake and OnEnable go out when a behaviour becomes active, but
    /// between BeginBatch and the outermost EndBatch they are queued, so AddComponent and
    /// Instantiate finish wiring or copying fields before any behaviour code runs. Message methods
    /// are looked up by reflection and cached per type, name and argument count, and exceptions
    /// from them are logged rather than thrown. Instantiate copies a hierarchy in two passes: it
    /// first creates every object and component while mapping originals to copies, then copies
    /// serialized fields with references into the copied tree redirected through that map.
    /// </summary>
    internal static class Runtime
    {
        internal const int MaxWireDepth = 4;
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Assembly s_StubAssembly = typeof(Object).Assembly;
        private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly List<MonoBehaviour> s_PendingActivate = new List<MonoBehaviour>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_Messages = new Dictionary<(Type, string, int), MethodInfo>();
        private static readonly Dictionary<Type, FieldInfo[]> s_SerializedFields = new Dictionary<Type, FieldInfo[]>();
        private static int s_BatchDepth;

        [ThreadStatic] private static bool t_IsFrameThread;
        internal static bool OnFrameThread => t_IsFrameThread;
        internal static void MarkFrameThread() => t_IsFrameThread = true;

        private sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float At;
            public float Repeat;
            public bool Cancelled;
        }

        private enum Phase { Update, Fixed, EndOfFrame }

        // ================= registry =================
        internal static void Register(GameObject go) => s_GameObjects.Add(go);

        internal static IEnumerable<GameObject> LiveGameObjects()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
                if (!go.m_Destroyed) yield return go;
        }

        private static bool InAssetTree(GameObject go) => go.m_Transform.root.m_GameObject.m_IsAsset;

        // Root objects in the scene (DontDestroyOnLoad ones included), in creation order.
        internal static IEnumerable<GameObject> SceneRoots()
        {
            foreach (GameObject go in LiveGameObjects())
                if (go.m_Transform.m_Parent == null && !go.m_IsAsset) yield return go;
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in LiveGameObjects())
            {
                if (InAssetTree(go)) continue;
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.m_Components.ToArray())
                    if (Object.IsAlive(c) && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ================= messages =================
        internal static MethodInfo FindMessage(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (s_Messages.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(AllInstance))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount || n == 0) { found = m; break; }
                }
                if (found != null) break;
            }
            s_Messages[key] = found;
            return found;
        }

        // Calls a message method if the component has one; exceptions are logged, not thrown.
        internal static object Send(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMessage(b.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, b);
            }
            catch (Exception e)
            {
                Debug.LogException(e, b);
            }
            return null;
        }

        internal static void SendUserMessage(MonoBehaviour b, string name, object value)
        {
            if (FindMessage(b.GetType(), name, value == null ? 0 : 1) == null)
            {
                Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            if (value == null) Send(b, name);
            else Send(b, name, value);
        }

        // Sends an engine notification to the running behaviours of one object.
        internal static void SendToObject(GameObject go, string name)
        {
            if (go == null || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour b && Object.IsAlive(b) && b.m_OnEnableCalled && FindMessage(b.GetType(), name, 0) != null)
                    Send(b, name);
        }

        internal static void SendToAll(string name, params object[] args)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (Object.IsAlive(b) && b.m_OnEnableCalled && FindMessage(b.GetType(), name, args.Length) != null)
                    Send(b, name, args);
        }

        // ================= life cycle =================
        internal static void BeginBatch() => s_BatchDepth++;

        internal static void EndBatch()
        {
            if (--s_BatchDepth > 0) return;
            while (s_PendingActivate.Count > 0)
            {
                MonoBehaviour[] list = s_PendingActivate.ToArray();
                s_PendingActivate.Clear();
                foreach (MonoBehaviour b in list) AwakeAndEnable(b);
            }
        }

        private static void Activate(MonoBehaviour b)
        {
            if (s_BatchDepth > 0) s_PendingActivate.Add(b);
            else AwakeAndEnable(b);
        }

        private static void AwakeAndEnable(MonoBehaviour b)
        {
            if (!Object.IsAlive(b) || !b.m_GameObject.activeInHierarchy) return;
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            if (Object.IsAlive(b) && b.m_Enabled && !b.m_OnEnableCalled && b.m_GameObject.activeInHierarchy)
            {
                b.m_OnEnableCalled = true;
                Send(b, "OnEnable");
            }
        }

        private static void Disable(MonoBehaviour b)
        {
            if (!b.m_OnEnableCalled) return;
            b.m_OnEnableCalled = false;
            Send(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (!(behaviour is MonoBehaviour b) || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) return;
            if (b.m_Enabled) Activate(b);
            else Disable(b);
        }

        private static void CollectTree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform c in go.m_Transform.m_Children.ToArray()) CollectTree(c.m_GameObject, into);
        }

        // Runs Awake/OnEnable or OnDisable over a subtree whose activeInHierarchy changed.
        internal static void HierarchyActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            var tree = new List<GameObject>();
            CollectTree(go, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (!(c is MonoBehaviour b) || b.m_Destroyed) continue;
                    if (now)
                    {
                        if (g.activeInHierarchy) Activate(b);
                    }
                    else
                    {
                        Disable(b);
                        StopAllCoroutines(b);
                    }
                }
            }
        }

        internal static void RunStart()
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (!Object.IsAlive(b) || b.m_Started || !b.m_OnEnableCalled) continue;
                b.m_Started = true;
                if (Send(b, "Start") is IEnumerator routine && Object.IsAlive(b)) StartCoroutine(b, routine, null);
            }
        }

        internal static void RunMessage(string name)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (!Object.IsAlive(b) || !b.m_Started || !b.m_OnEnableCalled) continue;
                if (FindMessage(b.GetType(), name, 0) != null) Send(b, name);
            }
        }

        internal static void RunUpdatePhase() { TickInvokes(); TickCoroutines(Phase.Update); }
        internal static void RunFixedPhase() { RunMessage("FixedUpdate"); TickCoroutines(Phase.Fixed); }

        internal static void RunEndOfFrame()
        {
            TickCoroutines(Phase.EndOfFrame);
            ProcessDestroys();
            s_GameObjects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done);
            s_Invokes.RemoveAll(i => i.Cancelled);
        }

        // ================= components =================
        private static bool IsConcreteComponent(Type t) =>
            t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters &&
            t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);

        internal static Component AddComponent(GameObject go, Type type, bool quiet, int unused)
        {
            if (!Object.IsAlive(go)) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (typeof(Transform).IsAssignableFrom(type)) return go.m_Transform;
            if (!IsConcreteComponent(type))
            {
                Debug.LogError("AddComponent: cannot add a component of type " + type.FullName);
                return null;
            }
            BeginBatch();
            try
            {
                foreach (RequireComponent rc in type.GetCustomAttributes<RequireComponent>(true))
                    foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                        if (IsConcreteComponent(req) && !go.TryGetComponent(req, out _)) AddComponent(go, req, true, 0);

                Component c;
                try
                {
                    c = (Component)CreateRaw(type);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                    return null;
                }
                Attach(go, c);
                Wire(c, c.GetType(), go.m_Transform, go.m_Depth + 1);
                if (c is MonoBehaviour b && go.activeInHierarchy) Activate(b);
                return c;
            }
            finally
            {
                EndBatch();
            }
        }

        private static object CreateRaw(Type type) => Activator.CreateInstance(type, true);

        private static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (c is MonoBehaviour b) s_Behaviours.Add(b);
        }

        // A blank object answers a lookup of a concrete component it lacks by adding it.
        internal static Component BlankAdd(GameObject go, Type type)
        {
            // Unity's GetComponent returns null for a component the object lacks and never adds
            // one. This stub adds it quietly through AddComponent, which also wires its fields and
            // activates it. It returns null only for a type that is not a concrete component, or
            // for a destroyed object.
            if (!IsConcreteComponent(type) || go.m_Destroyed) return null;
            return AddComponent(go, type, true, 0);
        }

        internal static GameObject MakeBlankChild(Transform parent, string name)
        {
            var go = new GameObject(name)
            {
                m_Blank = true,
                m_Depth = parent.m_GameObject.m_Depth + 1
            };
            go.m_Transform.m_Parent = parent;
            parent.m_Children.Add(go.m_Transform);
            return go;
        }

        // ================= serialized references =================
        private static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized &&
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.IsDefined(typeof(SerializeReference), false));

        private static FieldInfo[] SerializedFields(Type type)
        {
            if (s_SerializedFields.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) &&
                                t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(AllInstance))
                    if (IsSerialized(f) && !typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
            fields = list.ToArray();
            s_SerializedFields[type] = fields;
            return fields;
        }

        // Gives the null serialized fields of a project object what the editor would have wired:
        // child objects for object references, empty events, arrays and lists, and [Serializable] classes.
        internal static void Wire(object target, Type type, Transform owner, int depth)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                bool projectField = f.DeclaringType.Assembly != s_StubAssembly;
                if (f.GetValue(target) != null) continue;
                object v = MakeFieldValue(f.FieldType, f.Name, owner, depth, projectField);
                if (v != null) f.SetValue(target, v);
            }
        }

        private static bool IsPlainSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && t.IsSerializable && !t.IsGenericTypeDefinition && t != typeof(string) &&
            !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) &&
            t.Assembly != typeof(object).Assembly && t.Namespace?.StartsWith("System") != true &&
            t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;

        private static object MakeFieldValue(Type ft, string name, Transform owner, int depth, bool projectField)
        {
            if (typeof(Object).IsAssignableFrom(ft))
            {
                // Unity leaves an unassigned object-reference field null, but this stub fills it
                // in. The field must be declared in project code, and the chain must be no deeper
                // than MaxWireDepth. GameObject and Transform fields get a new blank child named
                // after the field, component fields get such a child carrying that component, and
                // ScriptableObject fields get a fresh instance. For example, a null Rigidbody
                // field "target" on a root component gets a child "target" holding a new
                // Rigidbody, whose own fields are wired one level deeper.
                if (!projectField || depth > MaxWireDepth) return null;
                if (ft == typeof(GameObject)) return NewBlank(owner, name, depth);
                if (typeof(Transform).IsAssignableFrom(ft)) return NewBlank(owner, name, depth).m_Transform;
                if (IsConcreteComponent(ft)) return AddComponent(NewBlank(owner, name, depth), ft, true, 0);
                if (typeof(ScriptableObject).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.ContainsGenericParameters)
                {
                    ScriptableObject so = ScriptableObject.CreateInstance(ft);
                    so.name = name;
                    return so;
                }
                return null;
            }
            if (ft == typeof(string)) return "";
            if (typeof(UnityEventBase).IsAssignableFrom(ft))
                return ft.IsAbstract || ft.ContainsGenericParameters ? null : CreateRaw(ft);
            if (ft.IsArray)
                return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                return CreateRaw(ft);
            if (IsPlainSerializableClass(ft) && depth <= MaxWireDepth + 6)
            {
                object obj = CreateRaw(ft);
                Wire(obj, ft, owner, depth + 1);
                return obj;
            }
            return null;
        }

        private static GameObject NewBlank(Transform owner, string name, int depth)
        {
            if (owner != null) return MakeBlankChild(owner, name);
            // A reference held by an asset (ScriptableObject): a prefab template outside the scene.
            return new GameObject(name, true) { m_Blank = true, m_Depth = depth };
        }

        // ================= Instantiate =================
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneGameObject(go, parent, worldPositionStays, position, rotation, null);
            if (original is Component comp)
            {
                Object result = null;
                CloneGameObject(comp.m_GameObject, parent, worldPositionStays, position, rotation, map => result = (Object)map[comp]);
                return result;
            }
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)CreateRaw(so.GetType());
                var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [so] = copy };
                CopyFields(so, copy, map);
                copy.name = so.name + "(Clone)";
                return copy;
            }
            Object clone = original.ShallowCopy();
            clone.name = original.name + "(Clone)";
            return clone;
        }

        private static GameObject CloneGameObject(GameObject src, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation,
                                                  Action<Dictionary<object, object>> pick)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            BeginBatch();
            GameObject root;
            try
            {
                root = CopyTree(src, map, pairs);
                foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
                root.name = src.name + "(Clone)";
                if (parent != null)
                {
                    if (worldPositionStays) root.m_Transform.SetParent(parent, true);
                    else
                    {
                        root.m_Transform.m_Parent = parent;
                        parent.m_Children.Add(root.m_Transform);
                    }
                }
                if (position.HasValue) root.m_Transform.position = position.Value;
                if (rotation.HasValue) root.m_Transform.rotation = rotation.Value;
                foreach (KeyValuePair<Component, Component> p in pairs)
                    if (p.Value is MonoBehaviour b && b.m_GameObject.activeInHierarchy) Activate(b);
                pick?.Invoke(map);
            }
            finally
            {
                EndBatch();
            }
            if (parent != null) SendToObject(parent.m_GameObject, "OnTransformChildrenChanged");
            return root;
        }

        private static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var dst = new GameObject(src.name)
            {
                m_ActiveSelf = src.m_ActiveSelf,
                m_Blank = src.m_Blank,
                m_Depth = src.m_Depth
            };
            dst.hideFlags = src.hideFlags;
            map[src] = dst;
            map[src.m_Transform] = dst.m_Transform;
            dst.m_Transform.CopyLayoutFrom(src.m_Transform);
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || !Object.IsAlive(c)) continue;
                var copy = (Component)CreateRaw(c.GetType());
                if (c is Behaviour sb) ((Behaviour)copy).m_Enabled = sb.m_Enabled;
                Attach(dst, copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                GameObject d = CopyTree(child.m_GameObject, map, pairs);
                d.m_Transform.m_Parent = dst.m_Transform;
                dst.m_Transform.m_Children.Add(d.m_Transform);
            }
            return dst;
        }

        private static readonly object s_Skip = new object();

        internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = CopyValue(f.GetValue(src), map, 0);
                if (!ReferenceEquals(v, s_Skip)) f.SetValue(dst, v);
            }
        }

        private static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is UnityEventBase ev)
            {
                var copy = (UnityEventBase)CreateRaw(t);
                ev.CopyPersistentCallsTo(copy, x => (object)x != null && map.TryGetValue(x, out object mapped) ? (Object)mapped : x);
                return copy;
            }
            if (depth > 10) return s_Skip;
            if (v is Array a)
            {
                if (a.Rank != 1) return s_Skip;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = CopyValue(a.GetValue(i), map, depth + 1);
                    copy.SetValue(ReferenceEquals(e, s_Skip) ? null : e, i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)CreateRaw(t);
                foreach (object item in (IList)v)
                {
                    object e = CopyValue(item, map, depth + 1);
                    copy.Add(ReferenceEquals(e, s_Skip) ? null : e);
                }
                return copy;
            }
            if (IsPlainSerializableClass(t))
            {
                object copy = CreateRaw(t);
                foreach (FieldInfo f in SerializedFields(t))
                {
                    object e = CopyValue(f.GetValue(v), map, depth + 1);
                    if (!ReferenceEquals(e, s_Skip)) f.SetValue(copy, e);
                }
                return copy;
            }
            return s_Skip;
        }

        // ================= Destroy =================
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        private static void ProcessDestroys()
        {
            if (s_PendingDestroy.Count == 0) return;
            float now = Time.time;
            var due = new List<Object>();
            s_PendingDestroy.RemoveAll(p =>
            {
                if (p.Value > now && p.Key != null && !p.Key.m_Destroyed) return false;
                due.Add(p.Key);
                return true;
            });
            foreach (Object o in due) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform t:
                    Debug.LogError("Destroying the transform component is not allowed. Destroy the GameObject instead: " + t.name);
                    break;
                case Component c:
                    DestroyComponent(c);
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            var tree = new List<GameObject>();
            CollectTree(go, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.m_Components.ToArray())
                    if (c is MonoBehaviour b && !b.m_Destroyed) Disable(b);
            foreach (GameObject g in tree)
                foreach (Component c in g.m_Components.ToArray())
                    if (c is MonoBehaviour b && !b.m_Destroyed && b.m_Awoken) Send(b, "OnDestroy");
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components)
                {
                    if (c is MonoBehaviour b) { StopAllCoroutines(b); CancelInvoke(b, null); }
                    c.m_Destroyed = true;
                }
                g.m_Destroyed = true;
            }
            Transform parent = go.m_Transform.m_Parent;
            if (parent != null)
            {
                parent.m_Children.Remove(go.m_Transform);
                SendToObject(parent.m_GameObject, "OnTransformChildrenChanged");
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                Disable(b);
                if (b.m_Awoken) Send(b, "OnDestroy");
                StopAllCoroutines(b);
                CancelInvoke(b, null);
            }
            c.m_Destroyed = true;
            c.m_GameObject?.m_Components.Remove(c);
        }

        // ================= coroutines =================
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!Object.IsAlive(owner)) return null;
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine, methodName);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static IEnumerator CallCoroutineMethod(MonoBehaviour owner, string methodName, object value)
        {
            MethodInfo m = FindMessage(owner.GetType(), methodName, value == null ? 0 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            try
            {
                return (IEnumerator)m.Invoke(owner, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, owner);
                return null;
            }
        }

        private static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0) { co.m_Done = true; break; }
                IEnumerator top = co.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.m_Owner);
                    co.m_Done = true;
                    break;
                }
                if (co.m_Done) break;
                if (!moved) { co.m_Stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = current;
                co.m_WaitFrame = Time.frameCount;
                if (current is WaitForSeconds w) co.m_ResumeAt = Time.time + w.m_Seconds;
                return;
            }
        }

        private static bool Ready(Coroutine co, Phase phase)
        {
            switch (co.m_Wait)
            {
                case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == Phase.Fixed;
            }
            if (phase != Phase.Update || Time.frameCount <= co.m_WaitFrame) return false;
            switch (co.m_Wait)
            {
                case WaitForSeconds _: return Time.time >= co.m_ResumeAt;
                case Coroutine other: return other.m_Done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        private static void TickCoroutines(Phase phase)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (!Object.IsAlive(co.m_Owner)) { co.m_Done = true; continue; }
                if (Ready(co, phase)) Step(co);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && routine.m_Owner == owner) routine.m_Done = true;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == owner && ReferenceEquals(co.m_Routine, routine)) co.m_Done = true;
        }

        internal static void StopCoroutine(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in s_Coroutines)
                if (co.m_Owner == owner && co.m_MethodName == methodName) co.m_Done = true;
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines)
                if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
        }

        // ================= Invoke =================
        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = methodName, At = Time.time + Math.Max(0f, time), Repeat = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (ReferenceEquals(e.Owner, owner) && (methodName == null || e.Method == methodName)) e.Cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.Cancelled && ReferenceEquals(e.Owner, owner) && (methodName == null || e.Method == methodName)) return true;
            return false;
        }

        private static void TickInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled) continue;
                if (!Object.IsAlive(e.Owner)) { e.Cancelled = true; continue; }
                if (Time.time < e.At) continue;
                if (e.Repeat > 0f) e.At += e.Repeat;
                else e.Cancelled = true;
                SendUserMessage(e.Owner, e.Method, null);
            }
        }
    }
}
