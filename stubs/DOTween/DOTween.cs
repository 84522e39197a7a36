// Stand-in for DOTween (Demigiant): the DOTween/DOVirtual entry points, the tween settings and the frame-loop runner.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        // plays every tween whose target or id is the given object
        public static int Play(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Snapshot())
                if (Matches(t, targetOrId) && t.active) { t.Play(); n++; }
            return n;
        }

        // plays every tween with the given target and id
        public static int Play(object target, object id)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Snapshot())
                if (Equals(t.target, target) && Equals(t.id, id) && t.active) { t.Play(); n++; }
            return n;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Snapshot())
                if (Matches(t, targetOrId) && t.active) { t.Kill(complete); n++; }
            return n;
        }

        internal static bool Matches(Tween t, object targetOrId)
        {
            return targetOrId != null && (ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId));
        }

        internal static TweenerCore<T> To<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            var t = new TweenerCore<T>(getter, setter, endValue, duration, lerp) { target = target };
            TweenManager.Add(t);
            return t;
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// ignoreTimeScale is ignored here: the delay runs on scaled Time.deltaTime, whereas
        /// DOTween runs a DelayedCall on unscaled time when the flag is true.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence();
            s.AppendInterval(delay).OnComplete(callback);
            return s;
        }

        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float value = from;
            return DOTween.To(null, () => value, v => { value = v; onVirtualUpdate?.Invoke(v); }, to, duration, Mathf.LerpUnclamped);
        }
    }

    public delegate void TweenCallback<in T>(T value);

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.startedOnce) t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null && !t.startedOnce) t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPlay = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
    }

    // Keeps the playing top-level tweens and advances them once a frame through a hidden runner.
    static class TweenManager
    {
        static readonly List<Tween> _tweens = new List<Tween>();
        static DOTweenComponent _runner;

        internal static void Add(Tween t)
        {
            if (!_tweens.Contains(t)) _tweens.Add(t);
            EnsureRunner();
        }

        internal static void Remove(Tween t) => _tweens.Remove(t);

        internal static List<Tween> Snapshot() => new List<Tween>(_tweens);

        static void EnsureRunner()
        {
            if (_runner != null) return;
            var go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            _runner = go.AddComponent<DOTweenComponent>();
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in Snapshot())
                if (t.active && t.parent == null) t.Tick(dt);
        }
    }

    public sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() => TweenManager.Update(Time.deltaTime);
    }
}
