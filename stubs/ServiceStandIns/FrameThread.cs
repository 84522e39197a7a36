// Helper shared by the outside-service stand-ins (IAP, Firebase, web views): hands callbacks back to the frame thread.
using System;
using System.Threading;

namespace StandIns.Services
{
    internal static class FrameThread
    {
        /// <summary>
        /// Runs the action later through the given context (the frame loop's, captured where the game
        /// called in), or on the thread pool when there is none.
        /// </summary>
        public static void Post(SynchronizationContext context, Action action)
        {
            if (context != null)
                context.Post(_ => action(), null);
            else
                ThreadPool.QueueUserWorkItem(_ => action());
        }
    }
}
