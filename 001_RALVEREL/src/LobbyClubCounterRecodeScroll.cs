/*
 * Drives a paged recycling scroll list whose rows draw themselves through an abstract Item
 * component on each row prefab. SetDisp grows or shrinks the backing list to the server total with
 * empty models, writes one received page at its start index and redraws the visible rows.
 * UpdateViewsHolder hands each shown row its model and raises ViewLastIndex, which notifies
 * onChangeLastIndex so the owner can fetch the next page. The no-data object appears only when the
 * total is zero.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class LobbyClubCounterRecodeScroll : OSA<BaseParamsWithPrefab, LobbyClubCounterRecodeScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo;

        /// <summary>
        /// Built in Awake ahead of base.Awake; null before that.
        /// </summary>
        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityAction<int> onChangeLastIndex;
        /// <summary>
        /// Deepest row index bound since the last SetDisp, which resets it silently to the page
        /// start.
        /// </summary>
        private int _viewLastIndex;
        public int ViewLastIndex
        {
            get => _viewLastIndex;
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        protected override void Awake()
        {
            Data = new SimpleDataHelper<Model>(this);

            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            _viewLastIndex = startIdx;
            if (0 == totalCount)
            {
                // With a zero total every row is removed and models is not read.
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                // Example: 10 rows exist and totalCount drops to 4; the last 6 rows are removed
                // before the page is written.
                int count = Data.Count;
                if (count < totalCount)
                {
                    List<Model> addList = new List<Model>();
                    for (int i = count; i < totalCount; i++)
                    {
                        Model newModel = new Model();
                        addList.Add(newModel);
                    }
                    Data.InsertItemsAtEnd(addList);
                }
                else if (count > totalCount)
                {
                    Data.RemoveItemsFromEnd(count - totalCount);
                }

                // Each page entry lands at startIdx + i, so a page of 5 starting at 15 fills rows
                // 15 to 19; the total must cover those indexes.
                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // Scrolls to the top only for a first page, so loading later pages keeps the user's
            // position.
            if (startIdx == 0 && totalCount > 0)
                ScrollTo(0, 0f);

            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            var model = Data[newOrRecycled.ItemIndex];
            newOrRecycled.SetModel(model);
            // Raising the value invokes onChangeLastIndex; lower indexes leave it unchanged.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
                ViewLastIndex = newOrRecycled.ItemIndex;
        }

        public class ModelData
        {
            public int clubNo;
            public _s_club_trade_data data;
            public short timeZoneMinute;
        }

        public class Model
        {
            public ModelData data;
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (null == model)
                    return;

                // The row prefab root must carry a subclass of Item; placeholder rows pass null
                // data to it.
                var item = root.GetComponent<Item>();
                item.SetDisp(model.data);
            }
        }

        /// <summary>
        /// Base for row views; a subclass decides how ModelData, including timeZoneMinute, is
        /// displayed.
        /// </summary>
        public abstract class Item : MonoBehaviour
        {
            public abstract void SetDisp(ModelData modelData);
        }
    }
}
