/*
 * Declares Splash contracts with no behaviour: a size-matching enum with implicit values 0 to 5,
 * and interfaces for animation events, two-way value conversion, render-texture display, exception
 * handling, manually driven fixed updates and sound playback by integer token.
 */
using System;
using UnityEngine;

namespace RALVEREL.Splash
{
    public enum EMatchSizeType
    {
        Width,
        Height,
        Bigger,
        Smaller,
        Both,
        Preferred,
    }
    
    /// <summary>
    /// This is a separate type from RALVEREL.BombPot.IAnimationEvent, so implementing one does not
    /// satisfy the other.
    /// </summary>
    public interface IAnimationEvent
    {
        void OnAnimationEvent(AnimationEvent animationEvent);
    }
    
    public interface IConverter<TFrom, TTo>
    {
        TTo InvalidOutput { get; }
        TTo Convert(TFrom from);
        TFrom Revert(TTo to);
    }

    public interface IDisplayRenderTexture
    {
        void SetRenderTexture(RenderTexture renderTexture);
    }

    public interface IExceptionHandler
    {
        void Handle(Exception e);
    }

    public interface IManualFixedUpdate
    {
        void ManualFixedUpdate(float deltaTime);
    }

    public interface ISound
    {
        /// <summary>
        /// Each implementation supplies its own sentinel here, so callers compare tokens against
        /// InvalidToken rather than a fixed number.
        /// </summary>
        int InvalidToken { get; }
        int Play(SoundSetting setting);
        void StopAll();
        void Stop(SoundSetting setting, int token);
    }
}
