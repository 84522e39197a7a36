// Stand-in for UniTask (Cysharp): UniTask, UniTask<T> and UniTaskVoid over System.Threading.Tasks, resumed on the frame thread.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Cysharp.Threading.Tasks
{
    /// <summary>
    /// Only Update exists in this stub. UniTask's enum also names the other PlayerLoop phases, such
    /// as Initialization, FixedUpdate and PostLateUpdate.
    /// </summary>
    public enum PlayerLoopTiming { Update }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        readonly Task _task;

        public UniTask(Task task) { _task = task; }

        internal Task AsTask() => _task ?? Task.CompletedTask;

        public Awaiter GetAwaiter() => new Awaiter(AsTask());

        public static UniTask CompletedTask => default;

        // Waits the given real time; the awaiting code resumes on the context it awaited on (the frame thread).
        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            // In this stub, ignoreTimeScale and delayTiming are ignored, so the wait is always in
            // real time. UniTask's Delay with ignoreTimeScale false follows Time.timeScale and
            // counts on the chosen PlayerLoop timing.
            return new UniTask(Task.Delay(Math.Max(0, millisecondsDelay), cancellationToken));
        }

        // Completes on the next frame of the player.
        public static UniTask NextFrame(PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            int frame = UnityEngine.Time.frameCount;
            return PlayerLoopHelper.WaitFor(() => UnityEngine.Time.frameCount > frame, cancellationToken);
        }

        // Checks the predicate once a frame on the frame thread and completes when it is true.
        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            return PlayerLoopHelper.WaitFor(predicate, cancellationToken);
        }

        /// <summary>
        /// Wrapping TaskAwaiter makes the continuation run through the SynchronizationContext
        /// captured at the await. UniTask's own awaiters capture no context and continue on the
        /// thread where the awaited source completes.
        /// </summary>
        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly TaskAwaiter _awaiter;
            internal Awaiter(Task task) { _awaiter = task.GetAwaiter(); }
            public bool IsCompleted => _awaiter.IsCompleted;
            public void GetResult() => _awaiter.GetResult();
            public void OnCompleted(Action continuation) => _awaiter.OnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) => _awaiter.UnsafeOnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        readonly Task<T> _task;

        public UniTask(Task<T> task) { _task = task; }

        public UniTask(T result) { _task = Task.FromResult(result); }

        internal Task<T> AsTask() => _task ?? Task.FromResult(default(T));

        public Awaiter GetAwaiter() => new Awaiter(AsTask());

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly TaskAwaiter<T> _awaiter;
            internal Awaiter(Task<T> task) { _awaiter = task.GetAwaiter(); }
            public bool IsCompleted => _awaiter.IsCompleted;
            public T GetResult() => _awaiter.GetResult();
            public void OnCompleted(Action continuation) => _awaiter.OnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) => _awaiter.UnsafeOnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        public void Forget() { }
    }

    public struct AsyncUniTaskMethodBuilder
    {
        AsyncTaskMethodBuilder _builder;
        public static AsyncUniTaskMethodBuilder Create() => new AsyncUniTaskMethodBuilder { _builder = AsyncTaskMethodBuilder.Create() };
        public UniTask Task => new UniTask(_builder.Task);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => _builder.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => _builder.SetStateMachine(stateMachine);
        public void SetResult() => _builder.SetResult();
        public void SetException(Exception exception) => _builder.SetException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _builder.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        AsyncTaskMethodBuilder<T> _builder;
        public static AsyncUniTaskMethodBuilder<T> Create() => new AsyncUniTaskMethodBuilder<T> { _builder = AsyncTaskMethodBuilder<T>.Create() };
        public UniTask<T> Task => new UniTask<T>(_builder.Task);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => _builder.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => _builder.SetStateMachine(stateMachine);
        public void SetResult(T result) => _builder.SetResult(result);
        public void SetException(Exception exception) => _builder.SetException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _builder.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    // async UniTaskVoid: fire and forget; an exception that escapes the method is logged, as UniTask does.
    public struct AsyncUniTaskVoidMethodBuilder
    {
        AsyncTaskMethodBuilder _builder;
        public static AsyncUniTaskVoidMethodBuilder Create() => new AsyncUniTaskVoidMethodBuilder { _builder = AsyncTaskMethodBuilder.Create() };
        public UniTaskVoid Task => default;
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => _builder.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => _builder.SetStateMachine(stateMachine);
        public void SetResult() => _builder.SetResult();
        public void SetException(Exception exception)
        {
            if (!(exception is OperationCanceledException)) UnityEngine.Debug.LogException(exception);
            _builder.SetResult();
        }
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => _builder.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => _builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    public static class UniTaskExtensions
    {
        // Fire and forget: a fault is logged when the task ends.
        public static void Forget(this UniTask task)
        {
            Task t = task.AsTask();
            if (t.IsCompleted) { Report(t); return; }
            t.ContinueWith(Report, TaskScheduler.Default);
        }

        public static void Forget<T>(this UniTask<T> task)
        {
            Task t = task.AsTask();
            if (t.IsCompleted) { Report(t); return; }
            t.ContinueWith(Report, TaskScheduler.Default);
        }

        static void Report(Task t)
        {
            if (t.IsFaulted)
            {
                Exception e = t.Exception.InnerExceptions.Count == 1 ? t.Exception.InnerException : t.Exception;
                if (!(e is OperationCanceledException)) UnityEngine.Debug.LogException(e);
            }
        }

        // A coroutine that runs until the task ends; a fault is thrown into the coroutine.
        public static IEnumerator ToCoroutine(this UniTask task, Action<Exception> exceptionHandler = null)
        {
            Task t = task.AsTask();
            while (!t.IsCompleted) yield return null;
            if (t.IsFaulted)
            {
                Exception e = t.Exception.InnerExceptions.Count == 1 ? t.Exception.InnerException : t.Exception;
                if (exceptionHandler != null) exceptionHandler(e);
                else throw e;
            }
        }

        // await on a Unity AsyncOperation (scene loads, UnityWebRequest.SendWebRequest()): done when isDone;
        // a request that ends in a connection, protocol or data processing error throws UnityWebRequestException.
        public static UniTask.Awaiter GetAwaiter(this UnityEngine.Networking.UnityWebRequestAsyncOperation asyncOperation)
        {
            if (asyncOperation == null) return UniTask.CompletedTask.GetAwaiter();
            var tcs = new TaskCompletionSource<bool>();
            void Done()
            {
                var request = asyncOperation.webRequest;
                if (request.result == UnityEngine.Networking.UnityWebRequest.Result.ConnectionError
                    || request.result == UnityEngine.Networking.UnityWebRequest.Result.ProtocolError
                    || request.result == UnityEngine.Networking.UnityWebRequest.Result.DataProcessingError)
                    tcs.TrySetException(new UnityWebRequestException(request));
                else tcs.TrySetResult(true);
            }
            if (asyncOperation.isDone) Done();
            else asyncOperation.completed += _ => Done();
            return new UniTask(tcs.Task).GetAwaiter();
        }
    }

    /// <summary>
    /// In this stub, only the request's error text is kept, as the message. UniTask's exception
    /// also exposes the request, its result, response code, response headers and downloaded text.
    /// </summary>
    public class UnityWebRequestException : Exception
    {
        public UnityWebRequestException(UnityEngine.Networking.UnityWebRequest unityWebRequest) : base(unityWebRequest.error) { }
    }
}
