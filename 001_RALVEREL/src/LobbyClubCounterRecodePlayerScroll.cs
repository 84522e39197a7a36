/*
 * Drives a recycling scroll list whose row count follows a total reported by the server, while row
 * data arrives one page at a time. SetDisp resizes the backing list to that total with empty
 * placeholder models, then copies one received page in at its start index and redraws the rows
 * that are on screen. UpdateViewsHolder binds each row as it is shown and raises ViewLastIndex as
 * deeper rows come into view, which fires onChangeLastIndex so the owner can ask for the next
 * page.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.Events;
using Localization;

namespace RALVEREL
{
    public class LobbyClubCounterRecodePlayerScroll : OSA<BaseParamsWithPrefab, LobbyClubCounterRecodePlayerScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo;

        /// <summary>
        /// Assigned in Awake before base.Awake runs, so it is null until then.
        /// </summary>
        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityAction<int> onChangeLastIndex;
        /// <summary>
        /// Highest item index bound since the last SetDisp; SetDisp resets it to the page start
        /// without firing onChangeLastIndex.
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
                // A zero total empties the list whatever models holds.
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                // Example: Data holds 20 rows, totalCount is 50 and startIdx is 20 with 10 models;
                // 30 empty Models are appended, then rows 20 to 29 get their data and are redrawn
                // if visible.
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

                // Rows outside this page keep earlier data or stay placeholders; startIdx plus
                // models.Count must not exceed totalCount, or the indexer runs out of range.
                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // Only a first page jumps back to the top, so later pages fill in without moving the
            // view.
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
            // The value only rises here, so scrolling back up does not fire the callback again.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
                ViewLastIndex = newOrRecycled.ItemIndex;
        }

        public class ModelData
        {
            public int clubNo;
            public _s_club_trade_data data;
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

                var item = root.GetComponent<LobbyClubCounterRecodePlayerItem>();
            }
        }
    }
}
