// Stand-in for DOTween (Demigiant): Tween, Tweener and Sequence, played over real time on the player's frame loop.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset, Linear, OutSine, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, OutQuart,
        InExpo, OutExpo, OutCirc, OutBack, Flash
    }

    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        public object id;
        public object target;
        public TweenCallback onComplete;
        public TweenCallback onKill;
        public TweenCallback onStart;
        public TweenCallback onPlay;
        public TweenCallback onUpdate;
        public TweenCallback onStepComplete;

        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;

        internal bool active = true;
        internal bool playing = true;
        internal Sequence parent;
        internal bool startedOnce;
        internal bool runStarted;
        internal bool complete;
        internal int completedLoops;
        internal float elapsed;            // time since the tween began, delay included (top-level tweens)

        internal Tween() { }

        public float Duration(bool includeLoops = true)
        {
            if (!includeLoops || loops == 1) return duration;
            return loops < 0 ? float.PositiveInfinity : duration * loops;
        }

        internal int LoopCount => loops < 0 ? int.MaxValue : Math.Max(1, loops);

        // length inside a parent sequence (infinite loops count once, as DOTween does for nested tweens)
        internal float NestedLength => delay + duration * (loops < 0 ? 1 : Math.Max(1, loops));

        // capture start values; called once, when the tween first starts after its delay
        internal virtual void Startup() { }

        // apply the state at position pos (0..duration) of the current loop
        internal abstract void ApplyAt(float pos);

        // back to the start values
        internal virtual void ApplyRewind() { }

        // a new loop begins
        internal virtual void OnLoopRestart() { }

        internal void ResetRun()
        {
            elapsed = 0f;
            completedLoops = 0;
            complete = false;
            runStarted = false;
            OnLoopRestart();
        }

        // moves the tween to time t since it began (delay included); time only goes forward within a run
        internal void GotoTotal(float t)
        {
            if (!active || complete) return;
            if (TargetDestroyed())
            {
                KillNow();
                return;
            }
            if (t < delay) return;
            if (!runStarted)
            {
                runStarted = true;
                onPlay?.Invoke();
                if (!active) return;
                if (!startedOnce)
                {
                    startedOnce = true;
                    Startup();
                    onStart?.Invoke();
                    if (!active) return;
                }
            }
            float inner = t - delay;
            int count = LoopCount;
            int loopIndex;
            if (duration <= 0f) loopIndex = count == int.MaxValue ? completedLoops + 1 : count;
            else
            {
                double li = Math.Floor(inner / duration);
                loopIndex = li >= count ? count : (int)li;
            }
            while (completedLoops < loopIndex)
            {
                ApplyAt(duration);
                if (!active) return;
                completedLoops++;
                if (completedLoops < count)
                {
                    onStepComplete?.Invoke();
                    if (!active) return;
                    OnLoopRestart();
                }
                else
                {
                    onUpdate?.Invoke();
                    if (!active) return;
                    complete = true;
                    onStepComplete?.Invoke();
                    if (!active) return;
                    onComplete?.Invoke();
                    return;
                }
                if (duration <= 0f) return;
            }
            ApplyAt(inner - loopIndex * duration);
            if (!active) return;
            onUpdate?.Invoke();
        }

        internal bool TargetDestroyed()
        {
            return target is UnityEngine.Object uo && uo == null;
        }

        // one frame of a top-level tween
        internal void Tick(float dt)
        {
            if (!active || !playing || complete || parent != null) return;
            elapsed += dt;
            GotoTotal(elapsed);
            if (active && complete && autoKill) Kill();
        }

        public void Kill(bool complete = false)
        {
            if (!active || parent != null) return;
            if (complete) Complete();
            if (!active) return;
            KillNow();
        }

        internal virtual void KillNow()
        {
            if (!active) return;
            active = false;
            playing = false;
            TweenManager.Remove(this);
            onKill?.Invoke();
        }

        public void Complete() => Complete(false);

        public void Complete(bool withCallbacks)
        {
            if (!active || parent != null || loops < 0) return;
            bool old = Sequence.skipCallbacks;
            Sequence.skipCallbacks = !withCallbacks;
            try
            {
                elapsed = delay + duration * LoopCount;
                GotoTotal(elapsed);
            }
            finally { Sequence.skipCallbacks = old; }
            if (active && complete && autoKill) KillNow();
        }

        public void Play()
        {
            if (!active || parent != null) return;
            bool resumed = !playing && runStarted && !complete;
            playing = true;
            if (resumed) onPlay?.Invoke();
        }

        public void Pause()
        {
            if (!active || parent != null) return;
            playing = false;
        }

        public void Restart(bool includeDelay = true)
        {
            if (!active || parent != null) return;
            if (startedOnce) ApplyRewind();
            ResetRun();
            if (!includeDelay) elapsed = delay;
            playing = true;
        }

        /// <summary>
        /// includeDelay is ignored here: elapsed always goes back to 0, so the delay plays again,
        /// whereas DOTween's Rewind(false) skips the delay.
        /// </summary>
        public void Rewind(bool includeDelay = true)
        {
            if (!active || parent != null) return;
            if (startedOnce) ApplyRewind();
            ResetRun();
            playing = false;
        }

        public bool IsActive() => active;
        public bool IsPlaying() => active && playing && !complete;
        public bool IsComplete() => active && complete;

        public UnityEngine.CustomYieldInstruction WaitForCompletion()
        {
            return new UnityEngine.WaitUntil(() => !active || complete);
        }
    }

    public abstract class Tweener : Tween
    {
        public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);
    }

    // A tween of one value between its value at start and an end value.
    public sealed class TweenerCore<T> : Tweener
    {
        readonly Func<T> _getter;
        readonly Action<T> _setter;
        readonly Func<T, T, float, T> _lerp;
        internal T startValue;
        internal T endValue;

        internal TweenerCore(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            _getter = getter;
            _setter = setter;
            _lerp = lerp;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override void Startup() => startValue = _getter();

        internal override void ApplyAt(float pos)
        {
            float f = duration > 0f ? pos / duration : 1f;
            if (f > 1f) f = 1f;
            _setter(_lerp(startValue, endValue, pos >= duration ? 1f : EaseCurves.Evaluate(ease, f)));
        }

        internal override void ApplyRewind() => _setter(startValue);

        public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
        {
            if (newEndValue is T v) endValue = v;
            else if (newEndValue is UnityEngine.Vector3 v3 && typeof(T) == typeof(UnityEngine.Vector2)) endValue = (T)(object)new UnityEngine.Vector2(v3.x, v3.y);
            else if (newEndValue is UnityEngine.Vector2 v2 && typeof(T) == typeof(UnityEngine.Vector3)) endValue = (T)(object)new UnityEngine.Vector3(v2.x, v2.y, 0f);
            else endValue = (T)Convert.ChangeType(newEndValue, typeof(T));
            if (newDuration > 0f) duration = newDuration;
            if (snapStartValue && startedOnce) startValue = _getter();
            return this;
        }
    }

    public sealed class Sequence : Tween
    {
        internal static bool skipCallbacks;

        sealed class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
            public int order;
        }

        readonly List<Item> _items = new List<Item>();
        float _lastTweenInsertTime;

        internal Sequence() { ease = Ease.Linear; }

        void Add(float start, Tween t, TweenCallback cb)
        {
            if (t != null)
            {
                if (!t.active || t.parent != null) return;
                TweenManager.Remove(t);
                t.parent = this;
                t.playing = true;
            }
            _items.Add(new Item { start = start, tween = t, callback = cb, order = _items.Count });
            _items.Sort((a, b) => a.start != b.start ? a.start.CompareTo(b.start) : a.order.CompareTo(b.order));
            float end = start + (t != null ? t.NestedLength : 0f);
            if (end > duration) duration = end;
        }

        public Sequence Append(Tween t)
        {
            float at = duration;
            _lastTweenInsertTime = at;
            Add(at, t, null);
            return this;
        }

        public Sequence Join(Tween t)
        {
            Add(_lastTweenInsertTime, t, null);
            return this;
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            _lastTweenInsertTime = atPosition;
            Add(atPosition, t, null);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            Add(duration, null, callback);
            return this;
        }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            Add(atPosition, null, callback);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        /// <summary>
        /// The sequence's own ease is not applied here: items run on the plain linear timeline,
        /// whereas DOTween eases the whole sequence when SetEase is used on it.
        /// </summary>
        internal override void ApplyAt(float pos)
        {
            for (int i = 0; i < _items.Count && active; i++)
            {
                Item it = _items[i];
                if (pos < it.start) break;
                if (it.tween != null) it.tween.GotoTotal(pos - it.start);
                else if (!it.fired)
                {
                    it.fired = true;
                    if (!skipCallbacks) it.callback?.Invoke();
                }
            }
        }

        internal override void ApplyRewind()
        {
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                Item it = _items[i];
                it.fired = false;
                if (it.tween != null)
                {
                    if (it.tween.startedOnce) it.tween.ApplyRewind();
                    it.tween.ResetRun();
                }
            }
        }

        internal override void OnLoopRestart()
        {
            foreach (Item it in _items)
            {
                it.fired = false;
                it.tween?.ResetRun();
            }
        }

        internal override void KillNow()
        {
            if (!active) return;
            base.KillNow();
            foreach (Item it in _items)
                if (it.tween != null) it.tween.KillNow();
        }
    }

    // Ease curves (Robert Penner's equations), for the Ease values the game uses.
    static class EaseCurves
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                // Flash gives a linear result here; DOTween's Flash makes the value flash back and
                // forth on its way to the end value.
                case Ease.Flash: return t;
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = t - 1f; return u * u * u + 1f; }
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : (t - 1f) * (2f * t - 2f) * (2f * t - 2f) + 1f;
                case Ease.OutQuart: { float u = t - 1f; return 1f - u * u * u * u; }
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.OutCirc: { float u = t - 1f; return (float)Math.Sqrt(1f - u * u); }
                case Ease.OutBack: { const float s = 1.70158f; float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
                default: return -t * (t - 2f); // Unset: DOTween's default OutQuad
            }
        }
    }
}
