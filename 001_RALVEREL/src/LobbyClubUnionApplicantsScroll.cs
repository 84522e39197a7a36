/*
 * A virtualised list of union applicant rows built on OSA. The list holds one Model for each row
 * of the server's total count, and data is filled in only for the pages that have arrived.
 * Unfilled rows bind with a null ModelData, which the row item ignores. When a row is bound with a
 * higher index than any seen before, ViewLastIndex raises onChangeLastIndex so the panel can fetch
 * more rows.
 */
using System;
using System.Collections.Generic;
using static RALVEREL.lcs;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyClubUnionApplicantsScroll : OSA<BaseParamsWithPrefab, LobbyClubUnionApplicantsScroll.ViewHolder>
    {
        public class ModelData
        {
            public int clubNo;
            public P_Union_Applicant_Club data;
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
                {
                    return;
                }

                root.GetComponent<LobbyClubUnionApplicantsItem>().SetDisp(model.data);
            }
        }

        [SerializeField] private GameObject _noDataGo;

        public SimpleDataHelper<Model> Data { get; private set; }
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
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        protected override void Awake()
        {
            // Data is assigned before base.Awake. The panel's ResetScroll treats a null Data as
            // not ready.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // The backing field is set directly, so this reset does not raise onChangeLastIndex.
            // Later binds above startIdx raise it again.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                int count = Data.Count;
                // Example: with 3 rows present and a total of 5, two empty models are appended;
                // with a total of 2, one row is trimmed from the end. Rows that already exist keep
                // their data, so only the indices covered by models are overwritten.
                if (count < totalCount)
                {
                    var modelList = new List<Model>();
                    for (int i = count; i < totalCount; i++)
                    {
                        modelList.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(modelList);
                }
                else if (count > totalCount)
                {
                    Data.RemoveItemsFromEnd(count - totalCount);
                }

                // models is written from startIdx onward, so startIdx plus models.Count must not
                // exceed totalCount.
                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // A first-page response with rows scrolls back to the top. The empty-state object is
            // shown only when totalCount is 0.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0, 0, -1);
            }
            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);
            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Only a higher index updates the value, so scrolling back up never triggers a fetch.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
    }
}
