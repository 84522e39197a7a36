/*
 * Drives a recycling OSA scroll list of wallet rows, where each Model holds one row's ModelData.
 * SetDisp resizes the list to a total row count, writes a page of row data from a start index,
 * refreshes the views and shows a no-data object when the list is empty. As OSA binds rows in
 * UpdateViewsHolder, ViewLastIndex tracks the highest bound row and raises onChangeLastIndex,
 * which callers can use to request more pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class NftExplorerScroll : OSA<BaseParamsWithPrefab, NftExplorerScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo;

        public class ModelData
        {
            public List<NFTWallet> wallets;
            public Action<NFTWallet> onClick;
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

                root.GetComponent<NftExplorerRow>().SetDisp(model.data);
            }
        }

        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityAction<int> onChangeLastIndex;

        protected override void Awake()
        {
            // Data is created before base.Awake, so it exists before the base adapter initialises.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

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

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Set through the field, so resetting the index does not fire onChangeLastIndex.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                int itemCount = Data.Count;

                if (itemCount < totalCount)
                {
                    // Rows beyond the current count are added as empty models; their null data
                    // makes NftExplorerRow hide all its cells until a page fills them.
                    for (int i = itemCount; i < totalCount; ++i)
                    {
                        Data.InsertOneAtEnd(new Model());
                    }
                }
                else if (itemCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(itemCount - totalCount);
                }

                // Requires startIdx + models.Count <= totalCount. For example, with 8 rows,
                // startIdx 4 and four models, this fills rows 4 to 7.
                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                }
            }

            // Writing model fields notifies nothing, so every view is rebuilt here to show the new
            // data.
            ResetItems(Data.Count);

            // start
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0, 0f, -1f);
            }

            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new NftExplorerScroll.ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // The index only moves forward; rebinding a lower row after scrolling back leaves it
            // unchanged.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
    }
}
