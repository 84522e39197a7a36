/*
 * Drives a recycling scroll view of chip request entries whose item count follows a server-side
 * total, even when only one page of data has arrived. SetDisp resizes the data list to that total
 * with empty placeholder models, then fills the received slice starting at its start index. Slots
 * whose page has not arrived hand a null data value to the item. Each time a view is bound, the
 * highest bound index is raised, and onChangeLastIndex tells listeners how far the user has
 * scrolled, which a caller can use to request the next page.
 */
namespace RALVEREL
{
    using System.Collections.Generic;
    using Com.TheFallenGames.OSA.Core;
    using Com.TheFallenGames.OSA.CustomParams;
    using Com.TheFallenGames.OSA.DataHelpers;
    using UnityEngine;
    using UnityEngine.Events;

    public class LobbyClubCounterApplicationScroll : OSA<BaseParamsWithPrefab, LobbyClubCounterApplicationScroll.ViewHolder>
    {
        [SerializeField] GameObject _noDataGo;

        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityAction<int> onChangeLastIndex;
        /// <summary>
        /// Highest item index bound to a view so far. Only assignments through the property fire
        /// onChangeLastIndex.
        /// </summary>
        private int _viewLastIndex = 0;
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
            // The helper is built before base.Awake runs, so Data is already set while the base
            // setup executes.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // This is written to the field directly, so resetting to the page start does not raise
            // onChangeLastIndex.
            _viewLastIndex = startIdx;
            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count, false);
            }
            else
            {
                int cnt = Data.Count;
                // Example: 10 slots held and a total of 25 appends 15 empty models; a total of 4
                // removes the last 6. Appended models keep data null until their page arrives.
                if (cnt < totalCount)
                {
                    List<Model> tmp = new List<Model>();
                    for (int i = cnt; i < totalCount; ++i)
                        tmp.Add(new Model() { });
                    Data.InsertItemsAtEnd(tmp, false);
                }
                else if (cnt > totalCount)
                {
                    Data.RemoveItemsFromEnd(cnt - totalCount, false);
                }
                // models[i] lands at slot startIdx + i. For example, startIdx 20 with 5 models
                // fills slots 20 to 24, and any of those views already on screen are redrawn at
                // once.
                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }
            // Only a first page (startIdx 0) snaps the list back to the top.
            if (startIdx == 0 && totalCount > 0)
                ScrollTo(0, 0);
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
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // The index is only ever raised, so scrolling back up does not fire onChangeLastIndex.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }

        public class ModelData
        {
            public int clubNo;
            public lcs._s_club_chip_request_data data;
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
                if (model == null)
                    return;

                // The item component is looked up on the view's root at every bind.
                var item = root.GetComponent<LobbyClubCounterApplicationItem>();
                item.SetDisp(model.data);
            }
        }
    }
}
