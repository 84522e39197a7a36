/*
 * Contracts for a splash effect between seat targets. A factory builds an ISplash from a
 * SplashDependency. A loader plays, skips and stops effects using the same play settings. Both
 * extend IManualFixedUpdate, so the owner steps them each tick.
 */
using RALVEREL.Splash.Internal;
using UnityEngine;

namespace RALVEREL.Splash
{
    public struct SplashPlaySetting
    {
        public ISplashTarget From;
        public ISplashTarget To;
        public int LaunchingIndex;
        public bool PlaySound;
        public bool PlayVibration;
    }

    public interface ISplashFactory
    {
        ISplash Create(SplashDependency splashDependency);
    }

    public interface ISplash : IManualFixedUpdate
    {
        void Construct(SplashDependency splashDependency);
        bool IsPlaying();
        void Play(SplashPlaySetting playSetting);
        void StopSound();
        /// <summary>
        /// Unlike the loader's void Skip, this returns a bool.
        /// </summary>
        bool Skip();
        void Stop();
        bool IsDurationOver();
    }
    
    public interface ISplashLoader : IManualFixedUpdate
    {
        void Play(SplashPlaySetting splashPlaySetting);
        void StopSound();
        void Stop();
        void Skip();
    }

    public interface ISplashTargetFactory
    {
        /// <summary>
        /// Seat ids are sbyte, the same type used by ITargetController.
        /// </summary>
        ISplashTarget Create(sbyte seatId);
    }

    public interface ITargetController
    {
        int SeatCount { get; }
        /// <summary>
        /// Nullable, so a controller can report that it has no seat of its own.
        /// </summary>
        sbyte? MySeatId { get; }
        ISplashTarget CreateTarget(sbyte seatId);
    }
    
    public interface IVibrate
    {
        void Vibrate(VibrationSetting vibrationSetting);
    }
}
