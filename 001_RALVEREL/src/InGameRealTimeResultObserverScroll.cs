/*
 * Virtualized scroll list, built on the OSA adapter, that shows pages of observers. SetDisp
 * resizes the model list to the page total and stores the given pages from a start index. The
 * adapter then calls CreateViewsHolder and UpdateViewsHolder for rows on screen, and these hand
 * each page to the row's observer item. UpdateViewsHolder also raises the furthest index shown,
 * which the ViewLastIndex setter reports through onChangeLastIndex.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.gcs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


namespace RALVEREL
{
    public class InGameRealTimeResultObserverScroll : OSA<BaseParamsWithPrefab, InGameRealTimeResultObserverScroll.ViewHolder>
    {
        public UnityAction<int> onChangeLastIndex;

        public SimpleDataHelper<Model> Data { get; private set; }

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
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Set through the field so this reset does not raise onChangeLastIndex.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                // A total of zero clears the whole list, and the models argument is ignored.
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var listCount = Data.Count;
                // The list is grown or trimmed at its end to match totalCount: 2 items and a total
                // of 5 appends 3 empty models, while 5 items and a total of 3 removes the last 2.
                if (listCount < totalCount)
                {
                    var insertModel = new List<Model>();

                    for (var i = listCount; i < totalCount; i++)
                    {
                        insertModel.Add(new Model());
                    }

                    Data.InsertItemsAtEnd(insertModel);
                }
                else if (listCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(listCount - totalCount);
                }

                // Pages fill slots from startIdx onward, so startIdx plus models.Count must not
                // exceed totalCount; rows already on screen are redrawn at once.
                for (var i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].model = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // Only a fill that starts at the first page jumps back to the top.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0);
            }
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(this._Params.ItemPrefab.gameObject);
        }

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true);

            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }

        public class ModelData
        {
            public List<P_Spectator> data = new List<P_Spectator>();
        }

        public class Model
        {
            public ModelData model;
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                // Empty slots added by SetDisp carry no page yet and leave the row untouched.
                if (model == null || model.model == null)
                {
                    return;
                }

                root.GetComponent<InGameRealTimeResultObserverItem>().SetDisp(model.model);
            }
        }
    }
}
