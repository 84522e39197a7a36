using System;

namespace RALVEREL
{
    /// <summary>
    /// Holds a value that arrives from a broadcast while the screen may still be showing the
    /// answer to its own request. MarkNow records a value applied now; a value reserved after that
    /// is applied only once HoldSeconds have passed since the mark, and only if it differs from
    /// what is shown (compare returns false).
    /// </summary>
    public class ApplyReservation<T>
    {
        private const double HoldSeconds = 1.0;

        private readonly Action<T> _apply;
        private readonly Func<T, bool> _compare;

        private DateTime _markTime;
        private T _reserved;

        public bool IsReserved { get; private set; }

        public ApplyReservation(T value, DateTime markTime, Action<T> apply, Func<T, bool> compare)
        {
            _markTime = markTime;
            _apply = apply;
            _compare = compare;
        }

        public void Reserve(T value)
        {
            _reserved = value;
            IsReserved = true;
        }

        /// <summary>The value was applied now (its own answer); reservations wait HoldSeconds from here.</summary>
        public void MarkNow(T value)
        {
            _markTime = DateTime.Now;
        }

        public bool CanApplyNow()
        {
            return (DateTime.Now - _markTime).TotalSeconds >= HoldSeconds;
        }

        public void Apply()
        {
            if (!IsReserved)
                return;

            T value = _reserved;
            IsReserved = false;
            _reserved = default;

            if (_compare != null && _compare(value))
                return;

            _apply?.Invoke(value);
        }
    }
}
