namespace RALVEREL
{
    /// <summary>
    /// Flag that a request was sent and its answer is awaited: Mark before sending, Unmark when
    /// the answer is handled.
    /// </summary>
    public class Marker
    {
        public bool Marked { get; private set; }

        public void Mark()
        {
            Marked = true;
        }

        public void Unmark()
        {
            Marked = false;
        }
    }

    /// <summary>Marker that also keeps a stamp saying which request was marked.</summary>
    public class Marker<T>
    {
        private readonly T _initial;

        public bool Marked { get; private set; }
        public T Stamp { get; private set; }

        public Marker(T initial)
        {
            _initial = initial;
            Stamp = initial;
        }

        public void Mark(T stamp)
        {
            Stamp = stamp;
            Marked = true;
        }

        public void Unmark()
        {
            Stamp = _initial;
            Marked = false;
        }
    }
}
