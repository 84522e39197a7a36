/*
 * Lets a caller step an object by hand with a supplied time value.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
    public interface IManualFixedUpdate
    {
        void ManualFixedUpdate(float time);

    }
}
