/*
 * Virtualized list built on OSA that keeps one slot per rank row and fills the slots as pages
 * arrive from the server. SetDisp resizes the slot list to the server's total count, writes the
 * received rows at their start index, and refreshes the rows that are visible. UpdateViewsHolder
 * binds each visible row to its slot and tracks the highest index shown. Each rise of that index
 * is reported through onChangeLastIndex to any listener.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class LobbyClubDataDetailScroll : OSA<BaseParamsWithPrefab, LobbyClubDataDetailScroll.ViewHolder>
    {
        public class ModelData
        {
            public int clubNo;
            public long orderFieldValue;
            public long winnings;
            public string orderField;
            public string autoRegisterTourName;
            public lcs_base.P_User_Data_A ud = null;
        }

        public class Model
        {
            /// <summary>
            /// Null until the page holding this row arrives, because placeholder slots are created
            /// empty.
            /// </summary>
            public ModelData data = null;
        }

        public class ViewHolder : BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                // Only a missing slot is skipped; a slot whose data has not arrived still reaches
                // the item with null data.
                if (model == null)
                    return;

                root.GetComponent<Item>().SetDisp(model.data);
            }
        }

        /// <summary>
        /// Each row prefab puts a concrete subclass on its root object, which SetModel finds with
        /// GetComponent.
        /// </summary>
        public abstract class Item : MonoBehaviour
        {
            public abstract void SetDisp(ModelData model);
        }

        [SerializeField] private GameObject _noDataGo;
        public SimpleDataHelper<Model> Data { get; private set; }

        public UnityAction<int> onChangeLastIndex;

        /// <summary>
        /// Highest item index bound so far.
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

        public void SetDisp(int totalCount, int startIdx, System.Collections.Generic.IList<ModelData> models)
        {
            // Assigned through the field, not the property, so resetting to startIdx does not
            // raise onChangeLastIndex.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count, false);
            }
            else
            {
                int curItemCount = Data.Count;
                // Pads the list with empty placeholders up to totalCount or trims it from the end,
                // e.g. 10 slots and a total of 25 add 15 empty models.
                if (curItemCount < totalCount)
                {
                    var tempModels = new List<Model>();
                    for (int i = curItemCount; i < totalCount; i++)
                    {
                        tempModels.Add(new Model());
                    }

                    Data.InsertItemsAtEnd(tempModels, false);
                }
                else if (curItemCount > totalCount)
                {
                    Data.RemoveItemsFromEnd(curItemCount - totalCount, false);
                }

                for (int i = 0; i < models.Count; i++)
                {
                    // Rows go to their absolute positions, so startIdx plus the row count must not
                    // exceed totalCount.
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // Only a first page jumps the view back to the top; later pages keep the scroll
            // position.
            if (startIdx == 0 && totalCount > 0)
                ScrollTo(0);

            _noDataGo.SetActive(totalCount == 0);
        }

        public int GetPageCount()
        {
            // The page size is worked out from the item prefab's object.
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }

        #region OSA implementation

        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // The index only rises here; together with the reset in SetDisp it tracks the furthest
            // row bound since the last page arrived.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
                ViewLastIndex = newOrRecycled.ItemIndex;
        }

        #endregion OSA implementation
    }
}
