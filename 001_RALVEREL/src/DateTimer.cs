using System;

namespace RALVEREL
{
    /// <summary>
    /// Cool-down timer on the real clock. IsReady() holds once the cool time has passed since the
    /// last SetNow(). A disabled timer is never ready.
    /// </summary>
    public class DateTimer
    {
        private readonly TimeSpan _coolTime;
        private DateTime _markTime;

        public bool enabled;

        /// <param name="coolTimeSecs">Seconds between two ready states.</param>
        /// <param name="readyAtStart">True: ready at once; false: the first cool time runs from construction.</param>
        /// <param name="enabled">A disabled timer never reports ready until enabled is set.</param>
        public DateTimer(float coolTimeSecs, bool readyAtStart = true, bool enabled = true)
        {
            _coolTime = TimeSpan.FromSeconds(Math.Max(0f, coolTimeSecs));
            this.enabled = enabled;

            if (readyAtStart)
                SetReady();
            else
                SetNow();
        }

        /// <summary>Starts the cool time from now.</summary>
        public void SetNow()
        {
            _markTime = DateTime.Now;
        }

        /// <summary>Makes the timer ready immediately.</summary>
        public void SetReady()
        {
            _markTime = DateTime.MinValue;
        }

        public bool IsReady()
        {
            if (!enabled)
                return false;

            return RemainSeconds <= 0f;
        }

        /// <summary>Seconds left until ready; zero or less when ready.</summary>
        public float RemainSeconds
        {
            get
            {
                if (_markTime == DateTime.MinValue)
                    return 0f;

                return (float)(_markTime + _coolTime - DateTime.Now).TotalSeconds;
            }
        }
    }
}
