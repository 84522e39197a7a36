/*
 * Virtualised OSA list of system inbox messages. SetDisp resizes Data to the total count, writes
 * the given models into slots from startIdx, refreshes visible holders, jumps to the top for a
 * list starting at 0 and toggles the empty-state object. OSA calls CreateViewsHolder and
 * UpdateViewsHolder as rows come into view; each update hands the model to the row's
 * InBoxSystemItem and raises ViewLastIndex, whose setter notifies onChangeLastIndex so the owning
 * panel can request more data.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InBoxSystemScroll : OSA<BaseParamsWithPrefab, InBoxSystemScroll.ViewHolder>
    {
        [SerializeField] private GameObject _noDataGo = null;

        /// <summary>
        /// Per-message payload: the server entry, the club number and the callback a row calls with
        /// the message sequence.
        /// </summary>
        public class ModelData
        {
            public int clubNo;
            public lcs.P_Inbox_Sys_Info data;
            public UnityAction<int> onShowDetail;
        }
        /// <summary>
        /// Slot held in Data; its data stays null until SetDisp fills it, and a row bound to a null
        /// slot keeps its previous display.
        /// </summary>
        public class Model
        {
            public ModelData data = null;
        }
        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null)
                {
                    return;
                }

                root.GetComponent<InBoxSystemItem>().SetDisp(model.data);
            }
        }

        /// <summary>
        /// Created in Awake before base.Awake runs.
        /// </summary>
        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityAction<int> onChangeLastIndex = null;
        private int _viewLastIndex = 0;
        public int ViewLastIndex
        {
            get => _viewLastIndex;
            // Every assignment invokes onChangeLastIndex, even with an unchanged value; SetDisp
            // writes the backing field directly to reset it without notifying.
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

        public void SetDisp(
            int totalCount, 
            int startIdx,
            IList<ModelData> models)
        {
            // Resets the highest bound index to startIdx without raising onChangeLastIndex.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                int dataCount = Data.Count;

                // Example: with 5 slots and totalCount 8, three empty Models are appended; with
                // totalCount 3, the last two slots are removed. Kept slots are only overwritten by
                // the loop below.
                if (dataCount < totalCount)
                {
                    List<Model> newModels = new List<Model>();
                    for (int i = dataCount; i < totalCount; i++)
                    {
                        newModels.Add(new Model());
                    }

                    Data.InsertItemsAtEnd(newModels);
                }
                else if (dataCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(dataCount - totalCount);
                }

                // startIdx plus models.Count must not exceed totalCount, or the Data index goes
                // out of range.
                for (int i = 0; i < models.Count; ++i)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // Only a list written from index 0 jumps back to the first item.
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
            ViewHolder result = new ViewHolder();
            result.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return result;
        }
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // Keeps the largest item index bound so far; scrolling back up never lowers it.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
    }
}
