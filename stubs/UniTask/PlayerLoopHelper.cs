// Stand-in for UniTask's player-loop hook: frame-polled waits run by a hidden runner on the frame thread.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    /// <summary>
    /// In this stub, waits are polled from the Update of a hidden DontDestroyOnLoad GameObject.
    /// UniTask instead inserts its own runners into Unity's PlayerLoop.
    /// </summary>
    static class PlayerLoopHelper
    {
        sealed class Wait
        {
            public Func<bool> done;
            public TaskCompletionSource<bool> tcs;
            public CancellationToken token;
        }

        static readonly List<Wait> _waits = new List<Wait>();
        static UniTaskLoopRunner _runner;

        // A task that completes on the first frame where done() is true (checked on the frame thread).
        internal static UniTask WaitFor(Func<bool> done, CancellationToken token)
        {
            var w = new Wait { done = done, tcs = new TaskCompletionSource<bool>(), token = token };
            lock (_waits) _waits.Add(w);
            if (Runtime.OnFrameThread) EnsureRunner();
            else UnityEngine.Hosting.Player.Context.Post(_ => EnsureRunner(), null);
            return new UniTask(w.tcs.Task);
        }

        static void EnsureRunner()
        {
            if (_runner != null) return;
            var go = new GameObject("[UniTask]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            _runner = go.AddComponent<UniTaskLoopRunner>();
        }

        internal static void RunFrame()
        {
            Wait[] waits;
            lock (_waits)
            {
                if (_waits.Count == 0) return;
                waits = _waits.ToArray();
            }
            foreach (Wait w in waits)
            {
                bool finished;
                try
                {
                    if (w.token.IsCancellationRequested) { w.tcs.TrySetCanceled(w.token); finished = true; }
                    else if (w.done()) { w.tcs.TrySetResult(true); finished = true; }
                    else finished = false;
                }
                catch (Exception e)
                {
                    w.tcs.TrySetException(e);
                    finished = true;
                }
                if (finished) lock (_waits) _waits.Remove(w);
            }
        }
    }

    public sealed class UniTaskLoopRunner : MonoBehaviour
    {
        void Update() => PlayerLoopHelper.RunFrame();
    }
}
