/*
 * Reuses command objects, keeping one thread-safe bag per concrete type. Take draws from the bag
 * or creates an instance, then resets the item and stamps its table key. Add returns an item to
 * the bag keyed by its compile-time type.
 */
using System;
using System.Collections.Concurrent;

namespace RALVEREL
{
    public class PkCommandPool
    {
        private ConcurrentDictionary<Type, ConcurrentBag<IPkCommandPoolItem>> _dict = new();

        public T Take<T>(long gcKey = -1) where T : class, IPkCommandPoolItem, new()
        {
            var item = _Take<T>();
            if (item == null)
            {
                return null;
            }

            item.OnSpawn();
            item.SetGcKey(gcKey);
            return item;
        }

        private T _Take<T>() where T : class, IPkCommandPoolItem, new()
        {
            var type = typeof(T);

            // The first request for a type only creates its bag and returns a new instance; later
            // requests draw from the bag or create one when it is empty.
            if (!_dict.ContainsKey(typeof(T)))
            {
                _dict.TryAdd(type, new ConcurrentBag<IPkCommandPoolItem>());
                return new T();
            }

            if (!_dict[type].TryTake(out var item))
            {
                return new T();
            }

            return item as T ?? new T();
        }

        /// <summary>
        /// The bag is chosen by the static T, so an item added through a base type goes into a
        /// different bag than Take of its concrete type draws from.
        /// </summary>
        public void Add<T>(T cmd) where T : class, IPkCommandPoolItem
        {
            var type = typeof(T);
            
            if (!_dict.ContainsKey(typeof(T)))
            {
                _dict.TryAdd(type, new ConcurrentBag<IPkCommandPoolItem>());
            }

            _dict[type].Add(cmd);
        }
    }
}
