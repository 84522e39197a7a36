/*
 * Runs actions one after another with a cool-down wait between them, keeping only the most recent
 * action requested while a run is going on. Execute starts RunAsync when idle. RunAsync invokes
 * the action and waits on the shared timer, then drains the single pending slot until it is empty
 * and clears the busy flag.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace RALVEREL
{
    public class DelayedExecutor
    {
        const float DefaultCoolTimeSecs = 0.1f;

        bool _onAwating;

        Action _registeredAction;

        DateTimer _dateTimer;

        public DelayedExecutor(float coolTimeSecs = DefaultCoolTimeSecs)
        {
            // Zero or negative cool-downs fall back to 0.1 seconds.
            if (coolTimeSecs <= 0f)
            {
                coolTimeSecs = DefaultCoolTimeSecs;
            }

            _dateTimer = new DateTimer(coolTimeSecs, true, true);
            _dateTimer.SetReady();

            _onAwating = false;
        }

        public void Execute(Action action)
        {
            if (_onAwating)
            {
                // A later call during the same run overwrites this slot, so intermediate actions
                // are dropped; SetNow is called on the same timer that WaitForReady polls.
                _registeredAction = action;
                _dateTimer.SetNow();
                return;
            }
            
            RunAsync(action);
        }

        public void Clear()
        {
            _registeredAction = null;
            _dateTimer.SetReady();
        }

        const int DetWaitDuration = 30;

        async void RunAsync(Action action)
        {
            _onAwating = true;

            // An action that throws is logged and skips the wait, so the next pending action runs
            // at once.
            if (TryInvoke(action))
            {
                await WaitForReady();
            }

            while (_registeredAction != null)
            {
                action              = _registeredAction;
                _registeredAction   = null;

                if (TryInvoke(action))
                {
                    await WaitForReady();
                }
            }

            _onAwating          = false;
        }

        bool TryInvoke(Action action)
        {
            try
            {
                action?.Invoke();
                return true;
            }
            catch (Exception e)
            {
                Debug.LogException(e);

                return false;
            }
        }

        async Task WaitForReady()
        {
            _dateTimer.SetNow();

            while (!_dateTimer.IsReady())
            {
                await Task.Delay(DetWaitDuration);
            }
            
            _dateTimer.SetNow();
        }
    }
}
