/*
 * Reports Unity's unscaled clock, so these values keep advancing when Time.timeScale is zero or
 * changed.
 */
using UnityEngine;

namespace RALVEREL
{
    public class FSRealTime
    {
        public static float time { get { return Time.unscaledTime; } }
        public static float deltaTime { get { return Time.unscaledDeltaTime; } }
    }
}
