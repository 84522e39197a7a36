/*
 * A recycling list for downline rows that keeps one slot per row on the server and fills slots as
 * pages arrive. SetDisp resizes the slot list to the server total with empty placeholders, then
 * writes the received page at its start index. When a view holder is bound to a later index,
 * ViewLastIndex rises and fires onChangeLastIndex, so the owning panel can request the next page.
 */
using System;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.lcs_base;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailDownlineScroll : OSA<BaseParamsWithPrefab, LobbyClubMemberDetailDownlineScroll.ViewHolder>
    {
        public class ModelData
        {
            public string orderField;
            public int clubNo;
            public long orderFieldValue;
            public bool isSelect;
            public bool isDownline;
            public string agentName;
            public string alias;
            public P_CLUB_USER_DATA member;
            public UnityAction<long, bool> onChangeSelect;
            public _e_agent agentType;
        }
        /// <summary>
        /// Wrapper whose data stays null until its page arrives, so a slot can exist before its
        /// content does.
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
                // The row prefab's Item does the drawing. A null data value reaches it for a
                // placeholder slot, and the item clears itself.
                root.GetComponent<Item>().SetDisp(model.data);
            }
        }

        /// <summary>
        /// Base for row prefabs. The view holder looks it up on the row root, so each prefab needs
        /// a component derived from it.
        /// </summary>
        public abstract class Item : MonoBehaviour
        {
            public abstract void SetDisp(ModelData model);
        }

        public UnityAction<int> onChangeLastIndex;

        [SerializeField]
        private GameObject _noDataGo;

        private int _viewLastIndex;

        public SimpleDataHelper<Model> Data { get; private set; }
        /// <summary>
        /// The setter fires onChangeLastIndex on every assignment, even when the value is
        /// unchanged. Writing the field directly skips the event.
        /// </summary>
        public int ViewLastIndex
        {
            get => _viewLastIndex; set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        protected override void Awake()
        {
            // Data is created before base.Awake so it is already set for anything that runs during
            // the list's own setup.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // The field is set directly so resetting to the page start does not raise a paging
            // event.
            _viewLastIndex = startIdx;
            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var inListCount = Data.Count;
                // The slot count always follows the server total. With 0 slots and a total of 50,
                // 50 empty models are added. With 60 slots and a total of 50, the last 10 are
                // removed.
                if (inListCount < totalCount)
                {
                    var addModels = new List<Model>();
                    for (int i = inListCount; i < totalCount; i++)
                    {
                        addModels.Add(new Model());
                    }
                    Data.InsertItemsAtEnd(addModels, false);
                }
                else if (inListCount > totalCount)
                {
                    var delCount = inListCount - totalCount;
                    Data.RemoveItemsFromEnd(delCount, false);
                }
                // Received rows land at their absolute index. A page with start 20 and 10 models
                // fills slots 20 to 29. Visible ones are redrawn at once.
                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }
            // Only a first page scrolls back to the top. Later pages keep the user's position.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0, 0);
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
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);
            // Binding a later index is what drives paging. Scrolling back to earlier rows does not
            // lower the value.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
    }
}
