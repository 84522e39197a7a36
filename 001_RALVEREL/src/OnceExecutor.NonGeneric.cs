/*
 * Runs the given action at most once: TryExecute returns true only for the call that invokes it,
 * and false when no action was given.
 */
namespace RALVEREL
{
    public class OnceExecutor
    {
        private System.Action _action;

        public OnceExecutor(System.Action action)
        {
            _action = action;
        }

        public bool TryExecute()
        {
            if (_action == null)
            {
                return false;
            }
            _action?.Invoke();
            // Cleared only after Invoke returns, so an action that throws stays set and runs again
            // on the next call.
            _action = null;
            return true;
        }
    }
}
