/*
 * Base for pooled history entries: SetPool hands in the owning pool, and Release returns the entry
 * to it, doing nothing if no pool was set.
 */
using UnityEngine;
using UnityEngine.Pool;

namespace RALVEREL
{
    public abstract class InGameHandHistoryItem : UIMonoBehaviour, IPool
    {
        #region IPool
        Transform IPool.transform => transform;
        private IObjectPool<IPool> _pool;
        public void SetPool(IObjectPool<IPool> pool)
        {
            _pool = pool;
        }
        public void Release()
        {
            if (_pool != null)
            {
                _pool.Release(this);
            }
        }
        #endregion
    }
}
