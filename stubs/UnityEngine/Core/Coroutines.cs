// Stand-in for Unity's coroutine types: Coroutine, YieldInstruction and its waits, CustomYieldInstruction, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float m_WaitUntil = -1f;

        private readonly float m_Time;

        public WaitForSecondsRealtime(float time) { m_Time = time; }

        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntil < 0f) m_WaitUntil = Time.realtimeSinceStartup + m_Time;
                bool wait = Time.realtimeSinceStartup < m_WaitUntil;
                if (!wait) m_WaitUntil = -1f;
                return wait;
            }
        }

        public override void Reset() => m_WaitUntil = -1f;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_WaitFrame;
        internal float m_ResumeAt;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
            m_Stack.Push(routine);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private Action<AsyncOperation> m_Completed;
        internal bool m_IsDone;
        internal float m_Progress;
        internal bool m_AllowSceneActivation = true;

        public bool isDone => m_IsDone;
        public float progress => m_IsDone ? 1f : m_Progress;
        /// <summary>
        /// In this stub, priority is only stored. In Unity, it sets the order in which pending
        /// async operations run.
        /// </summary>
        public int priority { get; set; }

        public bool allowSceneActivation
        {
            get => m_AllowSceneActivation;
            set => m_AllowSceneActivation = value;
        }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_IsDone) value(this);
                else m_Completed += value;
            }
            remove => m_Completed -= value;
        }

        // Marks the operation done and fires `completed` on the frame thread (safe from any thread).
        internal void Complete()
        {
            if (!Runtime.OnFrameThread)
            {
                Hosting.Player.Context.Post(_ => Complete(), null);
                return;
            }
            if (m_IsDone) return;
            m_Progress = 1f;
            m_IsDone = true;
            Action<AsyncOperation> c = m_Completed;
            m_Completed = null;
            if (c != null)
            {
                try { c(this); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    // `await asyncOperation` (Unity 2023.1+): resumes on the frame thread when the operation is done.
    public static class AsyncOperationAwaitableExtensions
    {
        public static AsyncOperationAwaiter GetAwaiter(this AsyncOperation op) => new AsyncOperationAwaiter(op);
    }

    public readonly struct AsyncOperationAwaiter : System.Runtime.CompilerServices.INotifyCompletion
    {
        private readonly AsyncOperation m_Op;

        internal AsyncOperationAwaiter(AsyncOperation op) { m_Op = op; }

        public bool IsCompleted => m_Op == null || m_Op.isDone;

        public void OnCompleted(Action continuation)
        {
            // `completed` fires on the frame thread, so the continuation runs there.
            m_Op.completed += _ => continuation();
        }

        public void GetResult() { }
    }
}
