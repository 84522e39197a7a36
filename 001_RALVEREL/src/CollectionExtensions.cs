/*
 * Small helpers on dictionaries, lists and sequences that add or overwrite entries, or remove and
 * fetch them without throwing when a key or index is absent, reporting success through a bool and
 * an out value.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{
    public static class CollectionExtensions
    {
        public static void AddOrUpdate<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue value)
        {
            if (dict.ContainsKey(key))
            {
                dict[key] = value;
            }
            else
            {
                dict.Add(key, value);
            }
        }

        /// <summary>
        /// Returns false and leaves the dictionary unchanged when the key is absent.
        /// </summary>
        public static bool TryRemove<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
        {
            if (!dict.ContainsKey(key))
            {
                return false;
            }

            dict.Remove(key);

            return true;
        }

        public static bool TryGetAt<T>(this List<T> l, int index, out T value)
        {
            // A negative index is caught here, so the list indexer never sees it.
            if (l is null || index < 0 || l.Count <= index)
            {
                value = default(T);

                return false;
            }

            value = l[index];

            return true;
        }

        /// <summary>
        /// Stops at the first element, in enumeration order, for which the predicate returns true;
        /// if none matches, value stays default and the result is false.
        /// </summary>
        public static bool TryFind<T>(this IEnumerable<T> l, Func<T, bool> dictator, out T value)
        {
            value = default(T);
            
            foreach (var x in l)
            {
                if (dictator(x))
                {
                    value = x;
                    return true;
                }
            }

            return false;
        } 
    }
}
