/*
 * Shows a fixed list of detail rows in an OSA scroll view, one serialized prefab per row, with
 * each row's text built by index from the detail packet. Display runs from SetDisp, OnEnable and
 * OnInitialized, but resets the item count only once the packet is set, the object is active and
 * OSA is initialized, so whichever of these happens last triggers drawing. Each views holder is
 * built from the prefab at its own index, and IsRecyclable allows reuse only at that same index,
 * so a row always keeps its own layout. Row heights come from the twin pass: UpdateViewsHolder
 * fills the text and schedules it, and UpdateItemSizeOnTwinPass lets the row resize and reads its
 * height.
 */
using static RALVEREL.lcs;
using Localization;
using System;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;

namespace RALVEREL
{
    // OSA, ListView乙夥
    public class SatelliteDetail_Detail_SNG_Reg_Scroll : OSA<BaseParams, BaseItemViewsHolder>
    {
        /// <summary>
        /// The array length is the row count, and each index picks that row's prefab.
        /// </summary>
        [SerializeField] SatelliteDetail_Detail_Scroll_Text_item[] _items = null;

        private P_MTT_Lobby_Detail_Data _detailInfo = null;

        protected override void OnEnable()
        {
            // After initialization the list is emptied before Display refills it, so re-enabling
            // rebuilds every row from the current packet; with no packet it stays empty.
            if (IsInitialized)
            {
                ResetItems(0, false, false);
            }
            Display();
        }

        protected override void OnDisable()
        {
            // Stops any scroll motion still running when the list is hidden.
            base.StopMovement();
        }

        public void SetDisp(P_MTT_Lobby_Detail_Data detailInfo_)
        {
            _detailInfo = detailInfo_;
            Display();
        }

        void Display()
        {

            if (null == _detailInfo)
            {
                return;
            }

            if (!gameObject.activeSelf)
            {
                return;
            }

            if (!IsInitialized)
            {
                return;
            }

            // -------------------------------------
            // 魄陛⑶お 偃熱, OSAォ濠!!!

            ResetItems(_items.Length, false, false);
        }

        /// <summary>
        /// The result of GetItemInfo is ignored, so rejected indices still receive an empty string.
        /// </summary>
        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_)
            {
                return;
            }

            string text = "";
            GetItemInfo(idx_, out text);
            // Rows whose root lacks the text item component are left unchanged.
            var itemLabel = item_.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>();
            if (null != itemLabel)
            {
                itemLabel.SetDisp(text, idx_);
            }
        }

        protected override void OnInitialized()
        {
            // The base call runs first so IsInitialized is true when Display checks it.
            base.OnInitialized();
            Display();
            return;
        }

        private bool GetItemInfo(int idx_, out string content_)
        {
            // Set before the range checks so the out value is empty on every early return.
            content_ = "";

            if (0 > idx_)
            {
                return false;
            }

            if (_items.Length <= idx_)
            {
                return false;
            }

            switch (idx_)
            {
                // Rows 0 and 6 get an empty string; any index above 6 returns false through the
                // default case.
                case 0:
                    break;

                case 1:
                    {
                        content_ = _detailInfo.si_no.ToGame().ToGameString_Long();
                    }
                    break;

                case 2:
                    {
                        // The table seat count is cast to int for the localized players-per-table
                        // template.
                        content_ = string.Format(LocalizationService.Instance.GetTextByKey("label_player_per_table"), (int)_detailInfo.max_seat);
                    }
                    break;

                case 3:
                    {
                        if (true == _detailInfo.venue_event_yn
                            && true == ModuleTournament.TryGetEligibleText(_detailInfo.brand, out var buyInText))
                        {
                            // Same eligibility rule as the panel's buy-in text.
                            content_ = buyInText;
                        }
                        else
                        {
                            content_ = _detailInfo.buyin_txt;
                        }
                    }
                    break;

                case 4:
                    {
                        // Starting chips are formatted and followed by the localized chips label.
                        content_ = string.Format("{0} {1}", GlobalFunction.DisplayGameChip(true, 0, _detailInfo.start_chip), LocalizationService.Instance.GetTextByKey("label_mtt_info_players_chips"));
                    }
                    break;

                case 5:
                    {
                        // The break flag picks between the not-available label and the break
                        // description with line breaks applied.
                        if (false == _detailInfo.break_time_yn)
                        {   // OFF
                            content_ = LocalizationService.Instance.GetTextByKey("label_mtt_option_not_available");
                        }
                        else
                        {   // ON
                            content_ = LocalizationService.Instance.GetTextByKey("label_mtt_info_break_description").ParceNewLine();
                        }
                    }
                    break;

                case 6:
                    {
                    }
                    break;

                default:
                    {
                        return false;
                    }
            }

            return true;
        }

        //********************************************************************

        protected override void Start()
        {
            // Set before base.Start so initialization uses a zero gallery effect.
            _Params.effects.Gallery.OverallAmount = 0f;

            base.Start();
            return;
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            // Indices past the prefab array cannot be built, since each row needs its own prefab.
            if (_items.Length <= itemIndex)
            {
                throw new InvalidOperationException("Unrecognized model index: " + itemIndex.ToString());
            }

            var item = new BaseItemViewsHolder();
            item.Init(_items[itemIndex].gameObject, _Params.Content, itemIndex);
            return item;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            UpdateListItem(newOrRecycled, newOrRecycled.ItemIndex);

            // A twin pass is scheduled so the row height is measured again after its text changes.
            ScheduleComputeVisibilityTwinPass();
        }

        protected override float UpdateItemSizeOnTwinPass(BaseItemViewsHolder viewsHolder)
        {
            // The row resizes itself before its rect height is read and returned as the item size.
            viewsHolder.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>().UpdateSize();
            return viewsHolder.root.rect.height;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        /// <summary>
        /// 噋餛飛 蜓閶檜攪陛褒ч釭堅む 蝶觼煎陛晦 瞪縑 偎爾除棻
        /// </summary>
        protected override bool IsRecyclable(BaseItemViewsHolder potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible)
        {
            // Only the holder already built for this index may be reused, since holders of other
            // indices carry a different prefab.
            if (potentiallyRecyclable.ItemIndex != indexOfItemThatWillBecomeVisible)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 蟾з模 紫遺 衛
        /// </summary>
        protected override void CancelUserAnimations()
        {
            base.CancelUserAnimations();
            return;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            return;
        }
    }
}
