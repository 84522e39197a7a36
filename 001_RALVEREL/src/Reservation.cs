using System.Collections.Generic;

namespace RALVEREL
{
    /// <summary>
    /// Holds items that arrive before the moment they are used (e.g. a packet that must wait for
    /// a later one), to be taken out by type when that moment comes.
    /// </summary>
    public class Reservation<TBase> where TBase : class
    {
        private readonly List<TBase> _items = new List<TBase>();

        public void Reserve(TBase item)
        {
            if (item == null) return;
            _items.Add(item);
        }

        /// <summary>Takes out the most recently reserved item of type <typeparamref name="T"/>, if any.</summary>
        public bool TryPop<T>(out T item) where T : class, TBase
        {
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                if (_items[i] is T found)
                {
                    _items.RemoveAt(i);
                    item = found;
                    return true;
                }
            }
            item = null;
            return false;
        }
    }
}
