/*
 * Shows a club leaderboard template list. The popup takes a club number from its parameters,
 * initializes its panel with it and enters the panel. It then forwards each response packet to the
 * base popup first and to the panel second. The scroll adapter keeps one model per row of a
 * server-reported total and fills in the slice that each response covers. It rebuilds its views
 * and reports, through onChangeLastIndex, the highest row index bound to a view, so a caller can
 * tell how far the list has been scrolled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Util;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using hs_network;

namespace RALVEREL
{
    public class ClubLeaderBoardTemplatePopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private ClubLeaderBoardTemplatePanel _panel;

        protected ClubLeaderBoardTemplatePopup() : base(PopupController.PopupType.ClubLeaderBoardTemplete)
        {
        }
        public override bool ShowPopup()
        {
            // club_no must be present in the popup parameters, and the panel is initialized with
            // it before Enter runs.
            int club_no = _vParam.GetInt("club_no");
            _panel.Init(club_no);

            _panel.Enter();

            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);
            _panel.ResDataInfo(pk);
        }
    }

    public class ClubLeaderBoardTemplateScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, ClubLeaderBoardTemplateScroll.ViewHolder>
    {
        public class ModelData
        {
            public int clubNo;
            public P_Club_TLB_Template_List_Data data;
        }

        public class Model
        {
            public ModelData data;
        }

        public class ViewHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
        {
            public void SetModel(Model model)
            {
                if (model == null) return;
                ClubLeaderBoardTemplateItem item = root.GetComponent<ClubLeaderBoardTemplateItem>();
                item.SetDisp(model.data);
            }
        }

        [SerializeField]
        private GameObject _noDataGo;

        protected override void Awake()
        {
            Data = new Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model>(this, true);
            base.Awake();
        }

        public Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model> Data { get; private set; }

        /// <summary>
        /// Resizes the model list to totalCount, then writes models into the rows starting at
        /// startIdx. Rows added here carry null data until a later page fills them. For example,
        /// with 10 existing rows, totalCount 25, startIdx 10 and 10 models, 15 empty rows are
        /// appended, rows 10 to 19 get data, and rows 20 to 24 stay empty.
        /// </summary>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Written through the field rather than the property, so resetting the last index
            // raises no onChangeLastIndex.
            _viewLastIndex = startIdx;

            if(totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                // set size
                var count = Data.Count;
                if(count < totalCount)
                {
                    for(var i = count; i < totalCount; ++i)
                    {
                        Data.InsertOneAtEnd(new Model());
                    }
                }
                else if(count > totalCount)
                {
                    Data.RemoveItemsFromEnd(count - totalCount);
                }

                // set value
                for(var k = 0; k < models.Count; ++k)
                {
                    Data[k + startIdx].data = models[k];
                }
            }

            // Rebinds the views after the model changes, which runs UpdateViewsHolder for the rows
            // on screen.
            ResetItems(Data.Count);

            // Only a first page that has rows jumps back to the top; later pages keep the scroll
            // position.
            if(startIdx == 0 && totalCount > 0)
            {
                ScrollTo(0, 0, -1);
            }

            // The no-data object is shown only when the total is zero, and only if one is
            // assigned.
            if (_noDataGo.IsAssigned()) _noDataGo.SetActive(totalCount == 0);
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


        /// <summary>
        /// Binding a row also moves ViewLastIndex forward whenever the row index is higher than any
        /// bound since the last SetDisp, and that raises onChangeLastIndex.
        /// </summary>
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }

        public UnityAction<int> onChangeLastIndex;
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

    }
}
