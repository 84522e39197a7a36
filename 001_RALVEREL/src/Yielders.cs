/*
 * Hands out shared wait objects for coroutines, keeping one WaitForSeconds per distinct duration
 * so that later waits of the same length reuse it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>Cached yield instructions, so coroutines do not allocate one per wait.</summary>
    public static class Yielders
    {
        /// <summary>
        /// Keys are exact float values, so 0.5f and 0.50001f get separate entries; entries are only
        /// added, never removed.
        /// </summary>
        private static readonly Dictionary<float, WaitForSeconds> _waitForSeconds = new Dictionary<float, WaitForSeconds>();

        public static readonly WaitForEndOfFrame WaitForEndOfFrame = new WaitForEndOfFrame();

        public static WaitForSeconds WaitForSeconds(float seconds)
        {
            // The first request for a duration creates and stores its object.
            if (!_waitForSeconds.TryGetValue(seconds, out WaitForSeconds wait))
            {
                wait = new WaitForSeconds(seconds);
                _waitForSeconds.Add(seconds, wait);
            }

            return wait;
        }
    }
}
