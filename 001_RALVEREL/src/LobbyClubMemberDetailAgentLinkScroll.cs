/*
 * Recycling list view for the agent-link rows. Data holds one Model for each agent counted by the
 * server; the Models are created empty up front and filled as pages arrive through SetDisp. Each
 * visible ViewHolder passes its Model's data to the row component. When a row with a higher index
 * than any seen so far is shown, ViewLastIndex raises onChangeLastIndex, which the panel uses to
 * fetch the next page.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.lcs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class LobbyClubMemberDetailAgentLinkScroll : OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, LobbyClubMemberDetailAgentLinkScroll.ViewHolder>
    {
        public class ModelData
        {
            public bool isOn;
            public _s_club_member_agent agent;
            public UnityAction<long, bool> onChangeSelect;
        }

        /// <summary>
        /// Wrapper whose data stays null until the page holding that row has arrived.
        /// </summary>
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

                root.GetComponent<LobbyClubMemberDetailAgentLinkItem>().SetDisp(model.data);
            }
        }

        [SerializeField]
        GameObject _noDataGo;

        public UnityAction<int> onChangeLastIndex;
        private int _viewLastIndex;
        public int ViewLastIndex
        {
            get
            {
                return _viewLastIndex;
            }
            set
            {
                // Every assignment raises the event, even with the same value; SetDisp writes the
                // backing field directly, which raises nothing.
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        public SimpleDataHelper<Model> Data { get; private set; }

        protected override void Awake()
        {
            // Data is created before base.Awake, so it exists before the base initialization runs;
            // the panel treats a null Data as not yet awake.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Resets the seen index to the page start, so rows shown from here on report again.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var dataCount = Data.Count;

                // Example: totalCount 50 with 0 rows adds 50 empty Models, then a 10-model page at
                // startIdx 0 fills slots 0 to 9.
                if (dataCount < totalCount)
                {
                    var items = new List<Model>();
                    for (var i = dataCount; i < totalCount; ++i)
                    {
                        items.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(items);
                }
                else if (dataCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(dataCount - totalCount);
                }

                // 추가된 항목
                for (int i = 0; i < models.Count; ++i)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // Jumps to the top only for a first page.
            if (startIdx == 0 && totalCount > 0)
                ScrollTo(0);

            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        // Called by the scroller whenever it needs to display the item at index itemIndex
        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Only a larger index updates the value, so scrolling back up raises nothing.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
                ViewLastIndex = newOrRecycled.ItemIndex;
        }
    }
}
