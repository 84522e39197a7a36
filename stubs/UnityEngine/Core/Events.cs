// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with 0-4 arguments (runtime listeners, and
// persistent calls: what the editor stores, a target object, a method name and maybe a fixed argument, run before the
// runtime listeners).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void AddCall(Delegate call) { if (call != null) m_Calls.Add(call); }
        /// <summary>
        /// This stub removes only the last matching listener, while Unity's RemoveListener removes
        /// every listener with the same target and method.
        /// </summary>
        internal void RemoveCall(Delegate call) { int i = m_Calls.LastIndexOf(call); if (i >= 0) m_Calls.RemoveAt(i); }

        // A snapshot, so listeners may add or remove listeners while the event runs.
        internal Delegate[] Calls() => m_Calls.ToArray();

        public void RemoveAllListeners() => m_Calls.Clear();

        // Persistent calls (editor-wired): kept through Instantiate with the target remapped to the copy.
        private readonly List<KeyValuePair<Object, string>> m_PersistentCalls = new List<KeyValuePair<Object, string>>();
        // The fixed argument of each persistent call (null: the call takes the event's arguments).
        private readonly List<object> m_PersistentArguments = new List<object>();

        internal void AddPersistentCall(Object target, string methodName, object argument = null)
        {
            m_PersistentCalls.Add(new KeyValuePair<Object, string>(target, methodName));
            m_PersistentArguments.Add(argument);
        }

        internal void CopyPersistentCallsTo(UnityEventBase other, Func<Object, Object> remap)
        {
            for (int i = 0; i < m_PersistentCalls.Count; i++)
                other.AddPersistentCall(remap(m_PersistentCalls[i].Key), m_PersistentCalls[i].Value, m_PersistentArguments[i]);
        }

        public int GetPersistentEventCount() => m_PersistentCalls.Count;
        public Object GetPersistentTarget(int index) => m_PersistentCalls[index].Key;
        public string GetPersistentMethodName(int index) => m_PersistentCalls[index].Value;

        // Runs each persistent call whose target is alive, with the event's arguments when the method takes them.
        internal void InvokePersistent(params object[] args)
        {
            KeyValuePair<Object, string>[] calls = m_PersistentCalls.ToArray();
            object[] fixedArgs = m_PersistentArguments.ToArray();
            for (int i = 0; i < calls.Length; i++)
            {
                KeyValuePair<Object, string> c = calls[i];
                if (!Object.IsAlive(c.Key)) continue;
                if (fixedArgs[i] != null)
                {
                    MethodInfo fm = FindMethod(c.Key.GetType(), c.Value, 1);
                    if (fm != null && fm.GetParameters().Length == 1)
                    {
                        Type pt = fm.GetParameters()[0].ParameterType;
                        fm.Invoke(c.Key, new[] { pt.IsInstanceOfType(fixedArgs[i]) ? fixedArgs[i] : Convert.ChangeType(fixedArgs[i], pt, System.Globalization.CultureInfo.InvariantCulture) });
                        continue;
                    }
                }
                MethodInfo m = FindMethod(c.Key.GetType(), c.Value, args.Length);
                if (m == null)
                {
                    Debug.LogError("Persistent call: " + c.Key.GetType().Name + " has no method " + c.Value);
                    continue;
                }
                m.Invoke(c.Key, m.GetParameters().Length == 0 ? null : args);
            }
        }

        private static MethodInfo FindMethod(Type t, string name, int argCount)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo none = null;
            for (; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    int n = m.GetParameters().Length;
                    if (n == argCount && argCount > 0) return m;
                    if (n == 0 && none == null) none = m;
                }
            return none;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        public void RemoveListener(UnityAction call) => RemoveCall(call);
        public void Invoke() { InvokePersistent(); foreach (UnityAction c in Calls()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
        public void Invoke(T0 arg0) { InvokePersistent(arg0); foreach (UnityAction<T0> c in Calls()) c(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1) { InvokePersistent(arg0, arg1); foreach (UnityAction<T0, T1> c in Calls()) c(arg0, arg1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { InvokePersistent(arg0, arg1, arg2); foreach (UnityAction<T0, T1, T2> c in Calls()) c(arg0, arg1, arg2); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { InvokePersistent(arg0, arg1, arg2, arg3); foreach (UnityAction<T0, T1, T2, T3> c in Calls()) c(arg0, arg1, arg2, arg3); }
    }
}
