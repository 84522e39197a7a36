using System;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Invokes every handler of a delegate on its own, so one handler that throws does not stop
    /// the others; the exception is logged.
    /// </summary>
    public static class SafetyAction
    {
        public static void SafeInvoke(Action action)
        {
            if (action == null)
                return;

            foreach (Delegate handler in action.GetInvocationList())
            {
                try
                {
                    ((Action)handler)();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
