/*
 * Two-level map that stores a value under a pair of keys by keeping one inner dictionary per first
 * key. AddOrUpdate creates the inner dictionary for a new first key, which the indexer setter does
 * not. The other members read, remove or walk the stored pairs.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{ 
    public class NestedDictionary<TKey1, TKey2, TValue>
    {
        Dictionary<TKey1, Dictionary<TKey2, TValue>> _dictionary = new Dictionary<TKey1, Dictionary<TKey2, TValue>>();
		
        /// <summary>
        /// Both get and set throw KeyNotFoundException when key1 has no inner dictionary; get also
        /// throws for a missing key2, while set adds it.
        /// </summary>
        public TValue this[TKey1 key1, TKey2 key2] {
            get => _dictionary[key1][key2];
            set => _dictionary[key1][key2] = value;
        }
        
        public void AddOrUpdate(TKey1 key1, TKey2 key2, TValue value)
        {
            if (!_dictionary.ContainsKey(key1))
            {
                _dictionary.Add(key1, new Dictionary<TKey2, TValue>());
            }

            if (!_dictionary[key1].ContainsKey(key2))
            {
                _dictionary[key1].Add(key2, value);
            }
            else
            {
                this[key1, key2] = value;
            }
        }

        public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
        {
            value = default(TValue);

            if (!ContainsKeys(key1, key2))
            {
                return false;
            }

            value = _dictionary[key1][key2];

            return true;
        }

        public bool ContainsKeys(TKey1 key1, TKey2 key2)
        {
            if (!_dictionary.ContainsKey(key1))
            {
                return false;
            }

            if (!_dictionary[key1].ContainsKey(key2))
            {
                return false;
            }

            return true;
        }

        public void Remove(TKey1 key1, TKey2 key2)
        {
            if (!ContainsKeys(key1, key2))
            {
                return;
            }

            // The inner dictionary stays even when it becomes empty, so ForEach and GetValues
            // simply find nothing in it.
            _dictionary[key1].Remove(key2);
        }

        public void ForEach(Action<TKey1, TKey2, TValue> action)
        {
            foreach (var kvp1 in _dictionary)
            {
                foreach (var kvp2 in kvp1.Value)
                {
                    action?.Invoke(kvp1.Key, kvp2.Key, kvp2.Value);
                }
            }
        }
        
        public List<TValue> GetValues()
        {
            // Returns a new list filled in enumeration order, so later changes to the map do not
            // alter it.
            var valueList = new List<TValue>();
            
            foreach (var kvp1 in _dictionary)
            {
                foreach (var kvp2 in kvp1.Value)
                {
                    valueList.Add(kvp2.Value);
                }
            }

            return valueList;
        }
    }
}
