// Stand-in for the Firebase Unity SDK task extensions (Firebase.Extensions): continuations run on the frame thread.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        // The frame thread's context where the caller has one; otherwise the continuation runs where the task ends.
        private static TaskScheduler FrameScheduler() =>
            SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;

        public static Task<TResult> ContinueWithOnMainThread<T, TResult>(this Task<T> task, Func<Task<T>, TResult> continuation) =>
            task.ContinueWith(continuation, CancellationToken.None, TaskContinuationOptions.None, FrameScheduler());
    }
}
