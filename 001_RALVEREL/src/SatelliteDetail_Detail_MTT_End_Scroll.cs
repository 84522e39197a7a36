/*
 * Shows the fixed rules of an MTT tournament (game kind, seats per table, buy-in, starting chips,
 * player range, late registration, re-entry, breaks) as rows of an OSA scroll view. Each index has
 * its own template in _items. CreateViewsHolder builds a holder from the template at that index,
 * and IsRecyclable lets a holder serve only that same index. SetDisp stores the packet, and
 * Display rebuilds the list once data is present, the object is active and OSA is initialized,
 * whichever happens last. Row text is written in UpdateViewsHolder, and row heights are measured
 * later in the twin pass.
 */
using System;
using static RALVEREL.lcs;
using RALVEREL.tour;
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;
using RALVEREL;
using Localization;

namespace RALVEREL
{
    // 정보리스트에서 스크롤하는 코드
    public class SatelliteDetail_Detail_MTT_End_Scroll : OSA<BaseParams, BaseItemViewsHolder>
    {
        /// <summary>
        /// Row templates whose order must match the _e_list_index values, because the list index
        /// picks both the template and the text.
        /// </summary>
        [SerializeField] SatelliteDetail_Detail_Scroll_Text_item[] _items;
        
        P_MTT_Lobby_Detail_Data _detailInfo;
        /// <summary>
        /// Dropping the count to zero first makes the following Display rebuild every row from the
        /// current packet.
        /// </summary>
        protected override void OnEnable()
        {
            if (IsInitialized)
            {
                ResetItems(0);
            }
            Display();
        }

        protected override void OnDisable()
        {
            StopMovement();
        }

        /// <summary>
        /// May be called before initialization or while inactive; the packet is kept and shown
        /// later from OnInitialized or OnEnable.
        /// </summary>
        public void SetDisp(P_MTT_Lobby_Detail_Data detailInfo_)
        {
            _detailInfo = detailInfo_;
            Display();
        }

        /// <summary>
        /// Any failed guard silently skips the rebuild; otherwise the count is always the full
        /// length of _items.
        /// </summary>
        void Display()
        {
            if (_detailInfo == null) { return; }
            if (false == gameObject.activeSelf) { return; }
            if (false == IsInitialized) { return; }
            ResetItems(_items.Length);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            Display();
        }

        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_)
                return;

            // Spacer rows and indexes the switch does not handle keep this empty string, since the
            // result of GetItemInfo is not checked.
            string content = "";
            GetItemInfo(idx_, ref content);

            var item = item_.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>();
            if (null != item)
                item.SetDisp(content, idx_);
        }
        /// <summary>
        /// Returns false without assigning content_ for indexes outside _items or not covered by
        /// the switch.
        /// </summary>
        bool GetItemInfo(int idx_, ref string content_)
        {
            if (0 > idx_ || idx_ >= _items.Length) { return false; }
            switch (idx_)
            {
                case (int)_e_list_index.LineContinuation: return true;

                case (int)_e_list_index.GameKinds:
                    content_ = ModuleGameType.ToGameString_Long(ModuleGameType.ToGame(_detailInfo.si_no)); 
                    break;
                case (int)_e_list_index.Table:
                    content_ = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_player_per_table"), _detailInfo.max_seat);
                    break;
                case (int)_e_list_index.BuyIn:
                    // For venue events, eligibility text for the brand replaces buyin_txt when
                    // ModuleTournament provides it.
                    if (_detailInfo.venue_event_yn && ModuleTournament.TryGetEligibleText(_detailInfo.brand, out var eligibleText))
                        content_ = eligibleText;
                    else
                        content_ = _detailInfo.buyin_txt;
                    break;
                case (int)_e_list_index.StartingChips:
                    content_ = string.Format("{0} {1}", GlobalFunction.DisplayGameChip(true, 0, _detailInfo.start_chip), LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_chips")); 
                    break;
                case (int)_e_list_index.Players:
                    content_ = string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(_detailInfo.min_player), GlobalFunction.DisplayNumerical(_detailInfo.max_player)); 
                    break;
                case (int)_e_list_index.LateRegistration: 
                    // A value of 0 minutes shows the not-available label; for example, 30 is
                    // inserted into the description template as the string "30".
                    if (_detailInfo.lr_minute == 0) { content_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available"); }
                    else   { content_ = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_lr_description"), _detailInfo.lr_minute.ToString()); }
                    break;
                case (int)_e_list_index.ReEntry: 
                    // Re-entry count: 0 shows not available, 255 shows the unlimited label, and
                    // any other value, such as 2, is formatted into the times template.
                    if (_detailInfo.re_entry_cnt == 0) { content_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available"); }
                    else if (_detailInfo.re_entry_cnt.Equals(255)) { content_ = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_reentry_unlimited").ParceNewLine(); }
                    else { content_ = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_reentry_times").ParceNewLine(), _detailInfo.re_entry_cnt); }
                    break;
                case (int)_e_list_index.Break: content_ = _detailInfo.break_time_yn ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_break_description").ParceNewLine() : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available"); break;
                default: return false;
            }
            return true;
        }


        #region original

        override protected void Start()
        {
            // Sets the gallery effect amount to zero before base.Start, so the rows are laid out
            // without that effect.
            _Params.effects.Gallery.OverallAmount = 0;

            base.Start();
        }

        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }


        override protected BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            // Only indexes covered by _items can get a holder; larger indexes throw.
            if (itemIndex < _items.Length)
            {
                var newVH = new BaseItemViewsHolder();
                newVH.Init(_items[itemIndex].gameObject, _Params.Content, itemIndex);
                return newVH;
            }
            throw new System.InvalidOperationException("Unrecognized model index: " + itemIndex);
        }

        override protected void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            UpdateListItem(newOrRecycled, newOrRecycled.ItemIndex);
            // New text can change a row's height, so a twin pass is scheduled to measure it.
            ScheduleComputeVisibilityTwinPass();
        }

        override protected float UpdateItemSizeOnTwinPass(BaseItemViewsHolder viewsHolder)
        {
            //size update logic below
            var comp = viewsHolder.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>();
            // The row adjusts its rect to its text first; the root height read afterwards becomes
            // the item's size in OSA.
            comp?.UpdateSize();
            var size = viewsHolder.root.rect;
            return size.height;
        }
        
        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        override protected bool IsRecyclable(BaseItemViewsHolder potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible)
        {
            // Every holder comes from the template of one index, so reusing it for another index
            // would show the wrong row.
            if (potentiallyRecyclable.ItemIndex != indexOfItemThatWillBecomeVisible)
            {
                return false;
            }
            return true;
        }

        protected override void CancelUserAnimations()
        {
            base.CancelUserAnimations();
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion
    }
}
