// Stand-in for the Unity player loop: the host hook (scene table, boot, one frame at a time) and the frame-thread SynchronizationContext.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine.Hosting
{
    public static class Player
    {
        internal sealed class SceneEntry
        {
            public string Name;
            public Type[][] Roots;
        }

        internal static readonly List<SceneEntry> s_Scenes = new List<SceneEntry>();
        internal static readonly FrameContext Context = new FrameContext();
        private static bool s_QuitRequested;
        private static bool s_QuitSent;
        private static float s_FixedAccumulator;

        // Scene table: build index = order of AddScene calls; each root component type gets its own root GameObject.
        public static void AddScene(string name, params Type[] rootComponents)
        {
            AddScene(name, Array.ConvertAll(rootComponents ?? Type.EmptyTypes, t => new[] { t }));
        }

        // The same, where a root object carries several components: named after the first, added in order.
        public static void AddScene(string name, params Type[][] roots)
        {
            s_Scenes.Add(new SceneEntry { Name = name, Roots = roots });
        }

        // Installs the frame-thread SynchronizationContext and loads the scene.
        public static void Boot(int buildIndex = 0)
        {
            InstallContext();
            Time.Begin();
            SceneManager.LoadNow(buildIndex, null);
        }

        // Runs exactly one frame.
        public static void Frame()
        {
            InstallContext();
            Time.Advance();
            Context.RunPending();
            Runtime.RunStart();
            Runtime.RunMessage("Update");
            Runtime.RunUpdatePhase();
            Runtime.RunMessage("LateUpdate");
            s_FixedAccumulator += Time.deltaTime;
            if (s_FixedAccumulator >= Time.fixedDeltaTime)
            {
                s_FixedAccumulator = Math.Min(s_FixedAccumulator - Time.fixedDeltaTime, Time.fixedDeltaTime);
                Runtime.RunFixedPhase();
            }
            Runtime.RunEndOfFrame();
            SceneManager.RunPendingLoad();
            if (s_QuitRequested && !s_QuitSent)
            {
                s_QuitSent = true;
                Runtime.SendToAll("OnApplicationQuit");
                PlayerPrefs.Save();
            }
        }

        public static bool QuitRequested => s_QuitRequested;

        internal static void RequestQuit() => s_QuitRequested = true;

        // Root objects of the loaded scene and the DontDestroyOnLoad ones, in creation order.
        public static IEnumerable<GameObject> Roots => new List<GameObject>(Runtime.SceneRoots());

        private static void InstallContext()
        {
            Runtime.MarkFrameThread();
            Context.FrameThreadId = Environment.CurrentManagedThreadId;
            if (SynchronizationContext.Current != Context) SynchronizationContext.SetSynchronizationContext(Context);
        }

        // Continuations posted here (await, UniTask, AsyncOperation.completed from other threads) run at the start of a frame.
        internal sealed class FrameContext : SynchronizationContext
        {
            private readonly ConcurrentQueue<(SendOrPostCallback, object)> m_Queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            internal int FrameThreadId = -1;

            public override void Post(SendOrPostCallback d, object state) => m_Queue.Enqueue((d, state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Environment.CurrentManagedThreadId == FrameThreadId)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Exception error = null;
                    Post(_ =>
                    {
                        try { d(state); }
                        catch (Exception e) { error = e; }
                        finally { done.Set(); }
                    }, null);
                    done.Wait();
                    if (error != null) throw error;
                }
            }

            public override SynchronizationContext CreateCopy() => this;

            internal void RunPending()
            {
                int n = m_Queue.Count;
                while (n-- > 0 && m_Queue.TryDequeue(out (SendOrPostCallback d, object state) item))
                {
                    try { item.d(item.state); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }
    }
}
