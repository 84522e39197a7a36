/*
 * Caches one T per brand string, creating it the first time that brand is requested.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{
    public class CsvColorsTable<T>
    {
        private Dictionary<string, T> _dict = new Dictionary<string, T>();

        public void Clear()
        {
            _dict.Clear();
        }

        public T Get(string brand)
        {
            if (_dict.TryGetValue(brand, out T value))
            {
                return value;
            }
            
            // Activator needs T to have a public constructor that takes one string, or it throws.
            // A null brand makes the dictionary lookup above throw.
            _dict.Add(brand, (T)Activator.CreateInstance(typeof(T), brand));
            return _dict[brand];
        }
    }
}
