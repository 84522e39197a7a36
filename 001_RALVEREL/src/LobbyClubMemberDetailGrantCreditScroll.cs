/*
 * A recycling list for grant-credit records that keeps one slot per record on the server and fills
 * slots as pages arrive. SetDisp matches the slot count to the server total with empty
 * placeholders and writes each received page at its start index. Binding a view holder past the
 * farthest index seen raises onChangeLastIndex, and the panel uses that to fetch the next page.
 */
using System;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailGrantCreditScroll : OSA<BaseParamsWithPrefab, LobbyClubMemberDetailGrantCreditScroll.ViewHolder>
    {
        public class ModelData
        {
            public int clubNo;
            public short timeZoneMinute;
            public _s_club_agent_grantcredit agent;
        }
        /// <summary>
        /// Its data stays null until the page holding this row arrives.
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
                // A placeholder passes null here and the item returns without drawing, so a
                // recycled row keeps its previous content until its data arrives.
                root.GetComponent<LobbyClubMemberDetailGrantCreditItem>().SetDisp(model.data);
            }
        }

        public UnityAction<int> onChangeLastIndex;

        [SerializeField]
        private GameObject _noDataGo;

        private int _viewLastIndex;

        public SimpleDataHelper<Model> Data { get; private set; }
        /// <summary>
        /// The setter fires onChangeLastIndex on each assignment. SetDisp writes the field directly
        /// to avoid a paging event.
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
            // Created before base.Awake so Data exists during the list's setup. The panel's reset
            // checks it for null before use.
            Data = new SimpleDataHelper<Model>(this);
            base.Awake();
        }

        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            _viewLastIndex = startIdx;
            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var inListCount = Data.Count;
                // The slot count always follows the server total. With 5 slots and a total of 30,
                // 25 empty models are added. With 30 slots and a total of 20, the last 10 are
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
                // A page with start 10 and 10 models fills slots 10 to 19. Visible slots are
                // redrawn at once.
                for (int i = 0; i < models.Count; i++)
                {
                    Data[i + startIdx].data = models[i];
                    ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }
            // Only a first page scrolls back to the top, so loading later pages does not move the
            // user.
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
            // Only a bound index beyond the current value raises it, so scrolling back up requests
            // nothing.
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
    }
}
