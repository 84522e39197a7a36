using System.Collections.Generic;

namespace RALVEREL
{
    /// <summary>
    /// Dictionary that never throws on a lookup: Get returns the default value for a missing key
    /// and Add replaces the value of an existing key.
    /// </summary>
    public class DictionaryHelper<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();

        public void Add(TKey key, TValue value)
        {
            if (key == null)
                return;

            _dict[key] = value;
        }

        public TValue Get(TKey key)
        {
            if (key == null)
                return default;

            return _dict.TryGetValue(key, out TValue value) ? value : default;
        }

        public bool Exist(TKey key)
        {
            return key != null && _dict.ContainsKey(key);
        }

        public void ClearAll()
        {
            _dict.Clear();
        }
    }
}
