/*
 * OSA scroll of membership tiers, backed by a SimpleDataHelper of Model wrappers. SetDisp resizes
 * Data to a total count and fills a window of ModelData starting at a given index.
 * UpdateViewsHolder passes each bound Model to the row's MemberShipItem. It also tracks the
 * highest item index bound so far in ViewLastIndex and reports each increase through
 * onChangeLastIndex.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using hs_network;
using Util;
using UnityEngine;
using UnityEngine.Events;
using Text = UnityEngine.UI.Text;

namespace RALVEREL
{
    public class MemberShipScroll : OSA<BaseParamsWithPrefab, MemberShipScroll.ViewHolder>
    {
        public UnityAction<int> onChangeLastIndex; // 진행된 마지막 주소값
        private int _viewLastIndex;

        public SimpleDataHelper<Model> Data { get; private set; }

        /// <summary>
        /// Setting this property invokes onChangeLastIndex. SetDisp writes the backing field
        /// directly, so resetting the value there raises no callback.
        /// </summary>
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
            // Data is created before base.Awake so that it already exists when UpdateViewsHolder
            // reads from it.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        /// <summary>
        /// Example: with 3 items, SetDisp(5, 2, three models) appends 2 empty Models, then writes
        /// the models into indices 2, 3 and 4 and refreshes each visible row. Slots before startIdx
        /// keep their Models, and models must fit within totalCount starting at startIdx. Only a
        /// call with startIdx 0 and a nonzero count scrolls back to the top.
        /// </summary>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            this._viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                int diff = Data.Count;
                if (diff < totalCount)
                {
                    var insertList = new List<Model>();
                    for (int i = diff; i < totalCount; i++)
                        insertList.Add(new Model());

                    Data.InsertItemsAtEnd(insertList);
                }
                else if (diff > totalCount)
                {
                    Data.RemoveItemsFromEnd(diff - totalCount);
                }

                for (int i = 0; i < models.Count; ++i)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0, 0, -1);
            }
        }

        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        protected override MemberShipScroll.ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new MemberShipScroll.ViewHolder();
            instance.Init(_Params.ItemPrefab, Parameters.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(MemberShipScroll.ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(this.Data[newOrRecycled.ItemIndex]);
            
            // ViewLastIndex is raised only when a higher index is bound, so scrolling back never
            // lowers it.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
                ViewLastIndex = newOrRecycled.ItemIndex;
        }
        public class ModelData
        {
            public int clubNo;
            public int level; // 기준별
            public int price;
            public int memberLimit;
            public int day;
            public string imgName = "";
        }

        public class Model
        {
            public ModelData data;
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            /// <summary>
            /// A Model whose data is still null, such as one appended by SetDisp, is passed on to
            /// MemberShipItem unchanged.
            /// </summary>
            public void SetModel(MemberShipScroll.Model model)
            {
                if (model == null)
                    return;

                var item = root.GetComponent<MemberShipItem>();
                item.SetDisp(model.data);
            }
        }
    }
}
