/*
 * One-shot wrapper for a one-argument action; a null action makes every TryExecute return false.
 */
using System;

namespace RALVEREL
{   
    public class OnceExecutor<T>
    {
        Action<T> _action;

        public OnceExecutor(Action<T> action)
        {
            _action = action;
        }

        public bool TryExecute(T param)
        {
            if (_action == null)
            {
                return false;
            }

            _action?.Invoke(param);
            _action = null;

            return true;
        }
    }
}
