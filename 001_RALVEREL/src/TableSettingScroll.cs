/*
 * Backs a recycling scroll list of card-style items. SetDisp sizes the data helper to a total
 * count and fills a page of ModelData into it. Each bound view passes its styleIdx to the item's
 * TableSettingItem. Binding also raises ViewLastIndex to the highest item index shown so far,
 * firing onChangeLastIndex each time it grows.
 */
using System;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class TableSettingScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, TableSettingScroll.ViewHolder>
    {
        public SimpleDataHelper<TableSettingScroll.Model> Data { get; private set; }
        public UnityAction<int> onChangeLastIndex;
        /// <summary>
        /// Highest item index bound so far. SetDisp resets it to startIdx through the field, so
        /// that reset does not fire onChangeLastIndex.
        /// </summary>
        private int _viewLastIndex;

        public int ViewLastIndex
        {
            get { return _viewLastIndex;}
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        protected override void Awake()
        {
            Data = new SimpleDataHelper<Model>(this, true);
            base.Awake();
        }
        
        /// <summary>
        /// Resizes the list to totalCount and writes models into slots from startIdx onward, so
        /// startIdx + models.Count must not exceed totalCount. For example, with 4 items,
        /// totalCount 10, startIdx 5 and five models, six empty Models are appended and indices 5
        /// to 9 receive the data, while earlier slots keep what they had.
        /// </summary>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            _viewLastIndex = startIdx;
            
            // A zero total clears every item and ignores models.
            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
                return;
            }

            var currentCount = Data.Count;

            if (currentCount < totalCount)
            {
                List<Model> addItems = new List<Model>();
                for (int i = currentCount; i < totalCount; i++)
                {
                    addItems.Add(new Model());
                }
                Data.InsertItemsAtEnd(addItems);
            }
            else if(currentCount > totalCount)
            {
                Data.RemoveItemsFromEnd(currentCount - totalCount);
            }

            for (int i = 0; i < models.Count; i++)
            {
                Data[i+startIdx].data = models[i];
                ForceUpdateViewsHolderIfVisible(i+startIdx);
            }

            // Only a first page, with startIdx 0, scrolls back to the top.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0);
            }
            
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }
        
        public class ModelData
        {
            public int styleIdx;
        }        
        
        public class Model
        {
            public ModelData data;
        }
        
        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                // Slots appended by SetDisp without data are skipped here until they are filled.
                if (null == model || null == model.data)
                    return;

                root.GetComponent<TableSettingItem>().ShowInfo(model.data.styleIdx);
                
                
            }
        }
        
        
        protected override TableSettingScroll.ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new TableSettingScroll.ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);
            return instance;
        }

        protected override void UpdateViewsHolder(TableSettingScroll.ViewHolder newOrRecycled)
        {
            var storeInfo = Data[newOrRecycled.ItemIndex];
            newOrRecycled.SetModel(storeInfo);

            // Only a higher index changes ViewLastIndex, so scrolling back never lowers it.
            if(ViewLastIndex < newOrRecycled.ItemIndex)
                ViewLastIndex = newOrRecycled.ItemIndex;
        }
    }
}
