using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL.Rum
{
    /// <summary>
    /// Collects RUM records. Every record is printed to the console. While running (Run, at the
    /// intro) and activated by the server's configuration (SetActivated), records are batched in a
    /// RumRequest and written each frame to the client log, once LogWriter has been set up
    /// (Initialize). There is no remote stream in this client.
    /// </summary>
    public class RumManager : FSMonoSingleton<RumManager>
    {
        private readonly RumRequest _request = new RumRequest();
        private readonly List<RumLogData> _pending = new List<RumLogData>();

        private bool _initialized;
        private bool _running;
        private bool _activated;

        /// <summary>LogWriter is ready: batches may be written to the client log.</summary>
        public void Initialize()
        {
            _initialized = true;
        }

        public void Run()
        {
            _running = true;
        }

        public void SetActivated(bool activated)
        {
            _activated = activated;
            if (!activated)
            {
                lock (_pending)
                    _pending.Clear();
                _request.Clear();
            }
        }

        public void Write(RumLogData data)
        {
            switch (data.LogLevel)
            {
                case LogLevel.ERROR:
                    Debug.LogError(data.ToString());
                    break;
                case LogLevel.WARNING:
                    Debug.LogWarning(data.ToString());
                    break;
                default:
                    Debug.Log(data.ToString());
                    break;
            }

            if (_running && _activated)
            {
                // Records may come from network threads; Update drains them on the frame thread.
                lock (_pending)
                    _pending.Add(data);
            }
        }

        private void Update()
        {
            lock (_pending)
            {
                if (_pending.Count == 0)
                    return;

                _request.AddRange(_pending);
                _pending.Clear();
            }

            if (_initialized)
                LazySingleton<LogWriter>.Instance.Wirte(_request.SerializedText);

            _request.Clear();
        }
    }
}
