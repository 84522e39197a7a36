/*
 * Dictionary-like wrapper over a serialized list of key and value pairs, letting Unity store the
 * entries in its serialized data. Every lookup walks the list from the start and compares keys
 * with object.Equals, so cost grows with the count, and the first matching pair wins if the list
 * holds a key twice. Entries keep insertion order, and Keys and Values are re-evaluated each time
 * they are enumerated. The indexer can only change existing keys; Add and TryAdd append new ones.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    [System.Serializable]
    public class SerializableDictionary<TKey, TValue>
            where TValue : new()
    {

        /// <summary>
        /// A class rather than a struct, so the indexer setter can change an entry's Value in
        /// place.
        /// </summary>
        [System.Serializable]
        public class KeyValue<TTKey, TTValue> where TTValue : new()
        {
            [SerializeField]
            public TTKey Key;
            [SerializeField]
            public TTValue Value;
        }

        [SerializeField]
        private List<KeyValue<TKey, TValue>> _items;
        public int Count => _items.Count;
        public IEnumerable<TValue> Values => _items.Select(x => x.Value);
        public IEnumerable<TKey> Keys => _items.Select(x => x.Key);

        public TValue this[TKey key]
        {
            get
            {
                // A null key throws ArgumentNullException; a key not found after the scan throws
                // KeyNotFoundException.
                if (key == null)
                {
                    throw new System.ArgumentNullException("key");
                }

                for (int i = 0, count = _items.Count; i < count; i++)
                {
                    if (Equals(_items[i].Key, key))
                    {
                        return _items[i].Value;
                    }
                }

                throw new System.Collections.Generic.KeyNotFoundException();
            }
            set
            {
                if (key == null)
                {
                    throw new System.ArgumentNullException("key");
                }
                if (value == null)
                {
                    if (default(TValue) != null)
                    {
                        throw new System.ArgumentNullException("value");
                    }
                }


                // The setter never adds: a key missing from the list throws KeyNotFoundException,
                // so new keys need Add or TryAdd.
                for (int i = 0, count = _items.Count; i < count; i++)
                {
                    if (Equals(_items[i].Key, key))
                    {
                        _items[i].Value = value;
                        return;
                    }
                }

                throw new KeyNotFoundException();
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            // Unlike the indexer, this does not reject a null key; the static Equals matches it
            // against any stored null key.
            for (int i = 0, count = _items.Count; i < count; i++)
            {
                if (Equals(_items[i].Key, key))
                {
                    value = _items[i].Value;
                    return true;
                }
            }

            value = default(TValue);

            return false;
        }

        public void Add(TKey key, TValue value)
        {
            // A duplicate key throws ArgumentException with the key in the message; TryAdd below
            // does the same scan but returns false instead.
            for (int i = 0, count = _items.Count; i < count; i++)
            {
                if (Equals(_items[i].Key, key))
                {
                    throw new System.ArgumentException(string.Format("An item with the same key has already been added. Key: {0}",
                        key));
                }
            }

            _items.Add(new KeyValue<TKey, TValue> { Key = key, Value = value });
        }

        public bool TryAdd(TKey key, TValue value)
        {
            for (int i = 0, count = _items.Count; i < count; i++)
            {
                if (Equals(_items[i].Key, key))
                {
                    return false;
                }
            }

            _items.Add(new KeyValue<TKey, TValue> { Key = key, Value = value });

            return true;
        }

        public bool ContainsKey(TKey key)
        {
            for (int i = 0, count = _items.Count; i < count; i++)
            {
                if (Equals(_items[i].Key, key))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
