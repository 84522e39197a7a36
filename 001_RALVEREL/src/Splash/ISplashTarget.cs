/*
 * Gives a splash target access to its transforms and a validity flag. The internal subtype adds no
 * members.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RALVEREL.Splash
{
    public interface ITarget
    {
        Transform Transform { get; }
        RectTransform RectTransform { get; }
        bool IsValid { get; }
    }
}

namespace RALVEREL.Splash.Internal
{
    public interface ISplashTarget : ITarget
    {
    }
    
}
