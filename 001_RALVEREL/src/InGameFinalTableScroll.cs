/*
 * An OSA list of final-table standings that uses a single prefab. SetDisp sizes the backing data
 * to a total count, writes a page of models from a start index, and resets the view.
 * UpdateViewsHolder binds each shown holder and raises ViewLastIndex whenever a higher index
 * appears, firing onChangeLastIndex so a caller can track how far the list has been viewed.
 */
using System;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using static RALVEREL.gcs;
using UnityEngine.Events;

namespace RALVEREL
{
    public class InGameFinalTableScroll : OSA<BaseParamsWithPrefab, InGameFinalTableScroll.ViewHolder>
    {
        #region View Model
        public class ModelData
        {
            public P_MTT_Final_Table_Entry data;
            public int clubNo;
        }  
        
        /// <summary>
        /// Slot held in Data; slots added by SetDisp start with null data until their page is
        /// written.
        /// </summary>
        public class Model
        {
            public ModelData data;
        }
        #endregion

        #region Change Event
        public UnityAction<int> onChangeLastIndex;
        private int _viewLastIndex;

        public int ViewLastIndex
        {
            get => _viewLastIndex;
            // The event fires on every set, even for an equal value; SetDisp writes the field
            // directly, so a reset does not fire it.
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }
        #endregion

        #region View Holder
        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null)
                {
                    return;
                }
                var item = root.GetComponent<InGameFinalTableItem>();
                item.SetDisp(model.data);
            }
        }
        #endregion





        #region helper functions
        public SimpleDataHelper<Model> Data { get; private set; }
        #endregion

        #region OSA implementation

        protected override void Awake()
        {
            // Init special data helpers
            Data = new SimpleDataHelper<Model>(this);

            base.Awake();
        }

        /// <summary>
        /// For example, with 10 items, a total of 25, a start of 20 and 5 models, 15 empty slots
        /// are added and indices 20 to 24 are filled. Indices 10 to 19 keep null data, which the
        /// row skips drawing. The start plus the model count must not exceed the total.
        /// </summary>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            _viewLastIndex = startIdx;
            if (totalCount == 0)
            {
                // A total of 0 clears every item, and the model list is ignored.
                Data.RemoveItems(0, Data.Count, false);
            }
            else
            {
                var dataCount = Data.Count;
                if (dataCount < totalCount)
                {
                    for (int i = dataCount; i < totalCount; i++)
                    {
                        Data.InsertOneAtEnd(new Model(), false);
                    }
                }
                else if (dataCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(dataCount - totalCount, false);
                }

                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                }
            }
            // Reset rebinds all visible holders; the scroll jumps to the top only when the first
            // page is loaded.
            ResetItems(Data.Count, false, true);

            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0);
            }
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        #endregion

        #region OSA implementation

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var item = new ViewHolder();
            item.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true);

            return item;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Only increases, so ViewLastIndex records the highest index bound since the last
            // SetDisp.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }

        #endregion
    }
}
