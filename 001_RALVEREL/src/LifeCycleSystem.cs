using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Drives the Manual* interfaces of plain-class units from the frame loop. A hidden runner
    /// object, kept across scene loads, forwards Update, LateUpdate, FixedUpdate, pause and quit.
    /// A unit whose IsAlive() reads false is no longer called and is dropped from the lists.
    /// </summary>
    public static class LifeCycleSystem
    {
        private static readonly List<IManualUpdate> _updates = new List<IManualUpdate>();
        private static readonly List<IManualLateUpdate> _lateUpdates = new List<IManualLateUpdate>();
        private static readonly List<IManualFixedUpdate> _fixedUpdates = new List<IManualFixedUpdate>();
        private static readonly List<IManualAppPause> _appPauses = new List<IManualAppPause>();
        private static readonly List<IManualAppTerminated> _appTerminateds = new List<IManualAppTerminated>();

        private static LifeCycleRunner _runner;

        // A singleton may be created (and so registered) on a network or worker thread.
        private static readonly object _lock = new object();

        /// <summary>
        /// Adds the unit to the list of every Manual* interface it implements. Registering the same
        /// unit twice has no effect.
        /// </summary>
        public static void Register(ILifeCycleUnit unit)
        {
            if (unit == null)
                return;

            lock (_lock)
            {
                Add(_updates, unit as IManualUpdate);
                Add(_lateUpdates, unit as IManualLateUpdate);
                Add(_fixedUpdates, unit as IManualFixedUpdate);
                Add(_appPauses, unit as IManualAppPause);
                Add(_appTerminateds, unit as IManualAppTerminated);

                EnsureRunner();
            }
        }

        private static void Add<TUnit>(List<TUnit> list, TUnit unit) where TUnit : class
        {
            if (unit != null && !list.Contains(unit))
                list.Add(unit);
        }

        private static void EnsureRunner()
        {
            if (_runner != null)
                return;

            GameObject go = new GameObject(nameof(LifeCycleSystem));
            Object.DontDestroyOnLoad(go);
            _runner = go.AddComponent<LifeCycleRunner>();
        }

        // The list is copied first: a call may create a singleton that registers a new unit.
        private static void Each<TUnit>(List<TUnit> list, System.Action<TUnit> call) where TUnit : class, ILifeCycleUnit
        {
            TUnit[] units;
            lock (_lock)
            {
                if (list.Count == 0)
                    return;

                units = list.ToArray();
            }

            for (int i = 0; i < units.Length; ++i)
            {
                TUnit unit = units[i];
                if (!unit.IsAlive())
                {
                    lock (_lock)
                        list.Remove(unit);
                    continue;
                }

                try
                {
                    call(unit);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void Update(float deltaTime) => Each(_updates, u => u.ManualUpdate(deltaTime));
        internal static void LateUpdate(float deltaTime) => Each(_lateUpdates, u => u.ManualLateUpdate(deltaTime));
        internal static void FixedUpdate(float deltaTime) => Each(_fixedUpdates, u => u.ManualFixedUpdate(deltaTime));
        internal static void AppPause(bool pause) => Each(_appPauses, u => u.ManualAppPause(pause));
        internal static void AppTerminated() => Each(_appTerminateds, u => u.ManualAppTerminated());

        private sealed class LifeCycleRunner : MonoBehaviour
        {
            private void Update() => LifeCycleSystem.Update(Time.deltaTime);
            private void LateUpdate() => LifeCycleSystem.LateUpdate(Time.deltaTime);
            private void FixedUpdate() => LifeCycleSystem.FixedUpdate(Time.fixedDeltaTime);
            private void OnApplicationPause(bool pause) => LifeCycleSystem.AppPause(pause);
            private void OnApplicationQuit() => LifeCycleSystem.AppTerminated();
        }
    }
}
