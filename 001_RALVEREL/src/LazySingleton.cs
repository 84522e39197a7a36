namespace RALVEREL
{
    /// <summary>
    /// Plain-class singleton created on first use of Instance with T's parameterless constructor.
    /// Every instance is a life-cycle unit: it registers with LifeCycleSystem on creation, so the
    /// Manual* interfaces a subclass lists are driven by the frame loop, and ManualAppTerminated
    /// reaches every singleton when the application quits.
    /// </summary>
    public abstract class LazySingleton<T> : IManualAppTerminated where T : class, new()
    {
        private static T _instance;
        private static readonly object _lock = new object();

        private bool _terminated;

        public static T Instance
        {
            get
            {
                if (_instance != null)
                    return _instance;

                bool created = false;
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                        created = true;
                    }
                }

                // Registered after the constructor has returned, so a unit is never ticked half built.
                if (created && _instance is ILifeCycleUnit unit)
                    LifeCycleSystem.Register(unit);

                return _instance;
            }
        }

        /// <summary>False after ManualAppTerminated; LifeCycleSystem then stops calling this unit.</summary>
        public bool IsAlive()
        {
            return !_terminated;
        }

        public virtual void ManualAppTerminated()
        {
            _terminated = true;
        }
    }
}
