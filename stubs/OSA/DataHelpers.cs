// Stand-in for Optimized ScrollView Adapter (OSA): SimpleDataHelper<T>, AnimationFunctionType, ExpandCollapseAnimationState.
using System;
using System.Collections;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;

namespace Com.TheFallenGames.OSA.DataHelpers
{
    // A list of models kept in step with its adapter: every change tells the adapter to insert, remove or reset.
    public class SimpleDataHelper<T> : IEnumerable<T>
    {
        readonly IOSA _adapter;
        readonly bool _keepVelocityOnCountChange;
        readonly List<T> _list = new List<T>();

        public SimpleDataHelper(IOSA iAdapter, bool keepVelocityOnCountChange = true)
        {
            _adapter = iAdapter;
            _keepVelocityOnCountChange = keepVelocityOnCountChange;
        }

        public int Count => _list.Count;
        public List<T> List => _list;

        public T this[int index]
        {
            get => _list[index];
            set => _list[index] = value;
        }

        public void InsertItemsAtEnd(IList<T> models, bool freezeEndEdge = false) => InsertItems(_list.Count, models, freezeEndEdge);

        public void InsertItems(int index, IList<T> models, bool freezeEndEdge = false)
        {
            _list.InsertRange(index, models);
            _adapter.InsertItems(index, models.Count, freezeEndEdge, _keepVelocityOnCountChange);
        }

        public void InsertOneAtEnd(T model, bool freezeEndEdge = false) => InsertItems(_list.Count, new[] { model }, freezeEndEdge);

        public void RemoveItems(int index, int count, bool freezeEndEdge = false)
        {
            _list.RemoveRange(index, count);
            _adapter.RemoveItems(index, count, freezeEndEdge, _keepVelocityOnCountChange);
        }

        public void RemoveItemsFromEnd(int count, bool freezeEndEdge = false) => RemoveItems(_list.Count - count, count, freezeEndEdge);

        public void RemoveOne(int index, bool freezeEndEdge = false) => RemoveItems(index, 1, freezeEndEdge);

        public void ResetItems(IList<T> models, bool freezeEndEdge = false)
        {
            _list.Clear();
            _list.AddRange(models);
            _adapter.ResetItems(_list.Count, freezeEndEdge, _keepVelocityOnCountChange);
        }

        public IEnumerator<T> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _list.GetEnumerator();
    }
}

namespace Com.TheFallenGames.OSA.Core.Data.Animations
{
    public enum AnimationFunctionType { Smooth, EaseInOutCubic, EASE_OUT_STICK }
}

namespace Com.TheFallenGames.OSA.Util.Animations
{
    using Com.TheFallenGames.OSA.Core.Data.Animations;

    // The state of one item's expand/collapse animation over (scaled or unscaled) time.
    public class ExpandCollapseAnimationState
    {
        public int itemIndex;
        public float initialExpandedAmount;
        public float targetExpandedAmount = 1f;
        public float duration = 0.3f;
        readonly bool _useUnscaledTime;
        readonly AnimationFunctionType _function;
        readonly float _startTime;
        bool _forcedDone;

        public ExpandCollapseAnimationState(bool useUnscaledTime, AnimationFunctionType animationFunction = AnimationFunctionType.Smooth)
        {
            _useUnscaledTime = useUnscaledTime;
            _function = animationFunction;
            _startTime = Now;
        }

        float Now => _useUnscaledTime ? UnityEngine.Time.unscaledTime : UnityEngine.Time.time;

        float Progress
        {
            get
            {
                if (_forcedDone || duration <= 0f) return 1f;
                float t = (Now - _startTime) / duration;
                return t < 0f ? 0f : t > 1f ? 1f : t;
            }
        }

        float Eased
        {
            get
            {
                float t = Progress;
                switch (_function)
                {
                    case AnimationFunctionType.EaseInOutCubic:
                        return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 3) / 2f;
                    case AnimationFunctionType.EASE_OUT_STICK:
                        return 1f - (1f - t) * (1f - t) * (1f - t);
                    default:
                        return t * t * (3f - 2f * t);
                }
            }
        }

        public bool IsDone => Progress >= 1f;
        public bool IsExpanding => targetExpandedAmount > initialExpandedAmount;
        public float CurrentExpandedAmount => initialExpandedAmount + (targetExpandedAmount - initialExpandedAmount) * Eased;
        public float CurrentExpandedAmountInverse => 1f - CurrentExpandedAmount;
        public void ForceFinish() => _forcedDone = true;
    }
}
