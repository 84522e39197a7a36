/*
 * Holds a two-argument action until its first call completes: TryExecute invokes it and then drops
 * it, so later calls return false. If the action throws, it stays stored.
 */
using System;
using UnityEngine;

namespace RALVEREL
{   
    public class OnceExecutor<T1, T2>
    {
        Action<T1, T2> _action;

        public OnceExecutor(Action<T1, T2> action)
        {
            _action = action;
        }

        public bool TryExecute(T1 param1, T2 param2)
        {
            if (_action == null)
            {
                return false;
            }

            _action?.Invoke(param1, param2);
            _action = null;
            return true;
        }
    }
}
