using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL.Pooling
{
    /// <summary>
    /// Pool of copies of one prefab object, handed out by the component <typeparamref name="T"/>
    /// on the copy's root. Despawned copies are hidden and kept for the next Spawn.
    /// </summary>
    public class ObjectPool<T> where T : Component
    {
        private readonly GameObject _origin;
        private readonly List<GameObject> _all = new List<GameObject>();
        private readonly Stack<GameObject> _free = new Stack<GameObject>();

        public ObjectPool(GameObject origin)
        {
            _origin = origin;
        }

        /// <summary>Takes a hidden copy (or makes a new one) under <paramref name="parent"/> and shows it.</summary>
        public T Spawn(Transform parent)
        {
            GameObject go;
            if (_free.Count > 0)
            {
                go = _free.Pop();
                go.transform.SetParent(parent, false);
            }
            else
            {
                go = Object.Instantiate(_origin, parent);
                _all.Add(go);
            }
            go.SetActive(true);
            return go.GetComponent<T>();
        }

        /// <summary>Hides a copy made by this pool and keeps it for reuse.</summary>
        public void Despawn(GameObject go)
        {
            if (go == null || !_all.Contains(go) || _free.Contains(go)) return;
            go.SetActive(false);
            _free.Push(go);
        }

        /// <summary>Destroys every copy the pool has made, spawned or not.</summary>
        public void DestroyAll()
        {
            foreach (var go in _all)
            {
                if (go != null) Object.Destroy(go);
            }
            _all.Clear();
            _free.Clear();
        }
    }
}
