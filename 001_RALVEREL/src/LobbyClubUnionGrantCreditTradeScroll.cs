/*
 * Recycling list view (OSA) for the union credit member list. Data holds one Model per club in the
 * total count, and placeholders with null data stand in for rows not yet fetched. SetDisp resizes
 * Data to the reported total and fills one page. UpdateViewsHolder binds rows to
 * LobbyClubUnionGrantCreditTradeItem and raises ViewLastIndex when a higher index appears, which
 * the panel uses to load more.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;

namespace RALVEREL
{
    public class LobbyClubUnionGrantCreditTradeScroll : OSA<BaseParamsWithPrefab, LobbyClubUnionGrantCreditTradeScroll.ViewHolder>
    {
        public class ModelData
        {
            public int clubNo;
            /// <summary>
            /// Selection state and its callback travel with the data, so a recycled row shows and
            /// reports the right club.
            /// </summary>
            public lcs.P_Union_Credit_Mebmer data;
            public bool isSelect;
            public UnityEngine.Events.UnityAction<int, bool> onChangeSelect;
        }
        public class Model
        {
            public ModelData data;
        }

        [SerializeField] private GameObject _noDataGo;

        public SimpleDataHelper<Model> Data { get; private set; }

        protected override void Awake()
        {
            // Created before base.Awake so the view has a data source when it first lays out rows.
            Data = new SimpleDataHelper<Model>(this);
            
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Field set directly so resetting to the page start raises no event.
            _viewLastIndex = startIdx;
            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var count = Data.Count;
                // Example: 24 rows and a total of 10 removes 14 from the end; 0 rows and a total
                // of 10 appends 10 placeholders.
                if (count < totalCount)
                {
                    var addData = new List<Model>();
                    for (var i = count; i < totalCount; i++)
                    {
                        addData.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(addData);
                }
                else if (count > totalCount)
                {
                    Data.RemoveItemsFromEnd(count - totalCount);
                }

                // Only rows of this page are replaced, and visible ones are redrawn at once.
                for (var i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // A first page scrolls to the top; later pages leave the position alone.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0);
            }

            // The no-data object shows only when the total is zero.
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

        /// <summary>
        /// Placeholder rows pass null, which makes the item clear itself.
        /// </summary>
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Raising the index fires onChangeLastIndex, which the panel compares with its
            // received count.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
        
        // VIEWS HOLDER

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null)
                {
                    return;
                }
                // The prefab root must carry LobbyClubUnionGrantCreditTradeItem.
                root.GetComponent<LobbyClubUnionGrantCreditTradeItem>().SetDisp(model.data);
            }
        }
        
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
        
        public UnityEngine.Events.UnityAction<int> onChangeLastIndex;
    } //class end
} //namespace end
