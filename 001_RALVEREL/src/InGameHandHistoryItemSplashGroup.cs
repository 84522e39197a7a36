/*
 * A pooled container that lays out a list of splash entries. ShowItems returns the entries from
 * the previous call to a private sub-pool. It then takes one entry per data record, fills its
 * player info, and picks its icon from the setting object. The group can itself sit in an outer
 * pool through SetPool and Release.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Pool;
using RALVEREL.Splash;

namespace RALVEREL
{
    public class InGameHandHistoryItemSplashGroup : MonoBehaviour, IPool
    {
        #region IPool
        Transform IPool.transform => transform;

        private IObjectPool<IPool> _pool = null;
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

        public Transform Transform => transform;
        #endregion

        private IObjectPool<IPool> _subPool = null;
        [SerializeField] private SplashSettingObject _settingObject;
        [SerializeField] private GameObject pooledItem;
        private List<IPool> _itemList = new List<IPool>();

        public void ShowItems(List<Data> datas)
        {
            // Entries are released before the list is cleared; the pool has collection checks on,
            // so releasing an entry twice throws.
            foreach(var item in _itemList) item.Release();
            _itemList.Clear();

            foreach (var data in datas)
            {
                var itemComponent = CreateItem();
                itemComponent.ShowInfo(data.Avatar, data.Membership, data.NickName, data.PositionImage, data.PositionString);
                // IsThrow true reads settings group 0, otherwise group 1; ItemId then indexes that
                // group's ItemSettings and must be in range.
                itemComponent.SetItem(data.IsMine, _settingObject.settingGroups[(data.IsThrow == true ? 0 : 1)].ItemSettings[data.ItemId].handHistoryIcon);
            }

        }
        private InGameHandHistoryItemSplash CreateItem()
        {
            if (_subPool == null)
            {
                // Built on first use: get activates, release deactivates, capacity 10, maximum
                // 10000. The create callback reads _subPool only when Get runs, after the field is
                // set, so each new entry releases back here.
                _subPool = new ObjectPool<IPool>(
                    () =>
                    {
                        var go = Instantiate(pooledItem.gameObject);
                        var item = go.GetComponent<IPool>();
                        if (item != null)
                        {
                            item.SetPool(_subPool);
                        }
                        return item;
                    },
                    item =>
                    {
                        if (!item.transform.gameObject.activeSelf) item.transform.gameObject.SetActive(true);
                    },
                    item =>
                    {
                        if (item.transform.gameObject.activeSelf) item.transform.gameObject.SetActive(false);
                    },
                    null,
                    true, 10, 10000);
            }
            var pool = _subPool.Get();
            _itemList.Add(pool);
            var tr = pool.transform;
            // The last-sibling order follows data order; scale and position are reset because
            // pooled objects keep their old transform.
            tr.SetParent(transform);
            tr.SetAsLastSibling();
            tr.localScale = Vector3.one;
            tr.localPosition = Vector3.zero;
            return tr.GetComponent<InGameHandHistoryItemSplash>();
        }

        public class Data : InGameHandHistoryScroll.InGameHandHistoryData
        {
            public bool IsThrow;
            public int ItemId;
        }
    }
}
