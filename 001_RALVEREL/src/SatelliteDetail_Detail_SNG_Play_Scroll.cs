/*
 * Fills a fixed set of tournament detail rows inside an OSA scroll view, binding each index to one
 * object already laid out in _items. SetDisp keeps the detail packet and calls Display. Display
 * calls ResetItems with the full row count, but only when data exists, the object is active and
 * OSA is initialized. Because OnEnable and OnInitialized also call Display, data that arrives
 * early is shown once the view is ready. When a row is bound, UpdateViewsHolder writes its text
 * from GetItemInfo and schedules a twin pass that measures the row's new height.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using Localization;

namespace RALVEREL {
    public class SatelliteDetail_Detail_SNG_Play_Scroll : OSA<BaseParams, BaseItemViewsHolder> {
        /// <summary>
        /// These rows exist in the content from the start. Their count is the item count, and index
        /// i always maps to _items[i].
        /// </summary>
        [SerializeField]
        SatelliteDetail_Detail_Scroll_Text_item [] _items;

        /// <summary>
        /// Stays null until SetDisp. Rows 1 to 8 read it in GetItemInfo, so Display refuses to
        /// build items while it is null.
        /// </summary>
        lcs.P_MTT_Lobby_Detail_Data _detailInfo = null;

        //------------------------------------------------------------------------------
        protected override void OnEnable() {
            // Emptying the list before Display refills it makes each row rebind and remeasure on
            // every enable. Without data, the list stays empty.
            if(true == IsInitialized) {
                ResetItems(0);
            }
            Display();
        }
        //------------------------------------------------------------------------------
        protected override void OnDisable() {
            // Halts scroll motion while the view is disabled.
            StopMovement();
        }
        //------------------------------------------------------------------------------
        public void SetDisp(lcs.P_MTT_Lobby_Detail_Data detailInfo_) {
            _detailInfo = detailInfo_;

            Display();
        }
        //------------------------------------------------------------------------------
        void Display() {
            // These checks postpone the build rather than drop it. A later SetDisp, OnEnable or
            // OnInitialized retries once the condition is met.
            if(null == _detailInfo) {
                return;
            }

            if(false == this.gameObject.activeSelf) {
                return;
            }

            if(false == IsInitialized) {
                return;
            }

            // One item per pre-placed row, which keeps every index within what CreateViewsHolder
            // accepts.
            ResetItems(_items.Length);
        }
        //------------------------------------------------------------------------------
        void UpdateListItem(BaseItemViewsHolder item_, int idx_) {
            if(null == item_) {
                return;
            }

            // This stays empty for rows 0 and 9, and also for rejected indices, since the result
            // of GetItemInfo is ignored.
            string content = "";

            GetItemInfo(idx_, ref content);

            // The row's text component is fetched at each bind. A row lacking it is left as it
            // was.
            SatelliteDetail_Detail_Scroll_Text_item script = item_.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>();
            if(null == (script)) {
                return;
            }

            script.SetDisp(content, idx_);
        }
        //------------------------------------------------------------------------------
        protected override void OnInitialized() {
            // Builds the list when SetDisp ran before initialization finished and Display had
            // returned early.
            base.OnInitialized();

            Display();
        }
        //------------------------------------------------------------------------------
        bool GetItemInfo(int idx_, ref string content_) {
            if(0 > idx_ || idx_ >= _items.Length) {
                return false;
            }

            switch(idx_) {
                case 0:
                case 9:
                    break;
                case 1:
                    content_ = ModuleGameType.ToGameString_Long(ModuleGameType.ToGame(_detailInfo.si_no));
                    break;
                case 2:
                    // The seat count is cast to int for the localized format. A max_seat of 9
                    // fills it with 9.
                    content_ = string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_player_per_table"), (int)(_detailInfo.max_seat));
                    break;
                case 3:
                    string eligible;
                    // Venue events whose brand has an eligibility text show that text. All other
                    // cases fall back to buyin_txt.
                    if (_detailInfo.venue_event_yn && ModuleTournament.TryGetEligibleText(_detailInfo.brand, out eligible))
                    {
                        content_ = eligible;
                    }
                    else
                    {
                        content_ = _detailInfo.buyin_txt;
                    }
                    break;
                case 4:
                    content_ = string.Format("{0} {1}", GlobalFunction.DisplayGameChip(true, 0, _detailInfo.start_chip), Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_players_chips"));
                    break;
                case 5:
                    content_ = string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(_detailInfo.min_player), GlobalFunction.DisplayNumerical(_detailInfo.max_player));
                    break;
                case 6:
                    // Zero late-registration minutes shows the not-available label. A value such
                    // as 15 is formatted into the description as "15".
                    if(0 == _detailInfo.lr_minute) {
                        content_ = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_option_not_available");
                    } else {
                        content_ = string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_lr_description"), _detailInfo.lr_minute.ToString());
                    }
                    break;
                case 7:
                    // A count of 0 means not available. A count of 255 selects the unlimited
                    // format with start chips and re-entry cost. Any other count, for example 1,
                    // fills the times format with 1 and the same two amounts.
                    if(0 == _detailInfo.re_entry_cnt) {
                        content_ = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_option_not_available");
                    } else if(255 == _detailInfo.re_entry_cnt) {
                        content_ = string.Format(Localization.LocalizationService.Instance.GetTextByKey("info_reentry_unlimited"), GlobalFunction.DisplayGameChip(true, 0, _detailInfo.start_chip), GlobalFunction.DisplayCash(0, _detailInfo.re_entry_cost));
                    } else {
                        content_ = string.Format(Localization.LocalizationService.Instance.GetTextByKey("info_reentry_times"), _detailInfo.re_entry_cnt, GlobalFunction.DisplayGameChip(true, 0, _detailInfo.start_chip), GlobalFunction.DisplayCash(0, _detailInfo.re_entry_cost));
                    }
                    break;
                case 8:
                    if(_detailInfo.break_time_yn == false) {
                        content_ = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_option_not_available");
                    } else {
                        content_ = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_break_description").ParceNewLine();
                    }
                    break;
                default:
                    return false;
            }

            return true;
        }
        //------------------------------------------------------------------------------
        protected override void Start() {
            // Written before base.Start so the gallery amount is already 0 when the base class
            // starts.
            this._Params.effects.Gallery.OverallAmount = 0;
            base.Start();
        }
        //------------------------------------------------------------------------------
        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex) {
            // Returns a holder around the existing _items object for this index. An index at or
            // past the array length throws.
            if(itemIndex < _items.Length) {
                var instance = new BaseItemViewsHolder();
                instance.Init(_items[itemIndex].gameObject, _Params.Content, itemIndex);
                return instance;
            } else {
                throw new System.InvalidOperationException("Unrecognized model index: " + itemIndex);
            }
        }
        //------------------------------------------------------------------------------
        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled) {
            UpdateListItem(newOrRecycled, newOrRecycled.ItemIndex);

            // Schedules a twin pass so the row is measured again after its new text.
            ScheduleComputeVisibilityTwinPass();
        }
        //------------------------------------------------------------------------------
        protected override float UpdateItemSizeOnTwinPass(BaseItemViewsHolder viewsHolder) {
            // The row updates its own layout before its rect height is returned as the item size.
            var script = viewsHolder.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>();
            script.UpdateSize();

            return viewsHolder.root.rect.height;
        }
        //------------------------------------------------------------------------------
        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex) {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }
        //------------------------------------------------------------------------------
        protected override bool IsRecyclable(BaseItemViewsHolder potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible) {
            // A holder wraps a single fixed row, so it is reusable only for the same index.
            // Returning false blocks rebinding it to any other row.
            if (potentiallyRecyclable.ItemIndex != indexOfItemThatWillBecomeVisible) {
                return false;
            }

            return true;
        }
        //------------------------------------------------------------------------------
        protected override void CancelUserAnimations() {
            base.CancelUserAnimations();
        }
        //------------------------------------------------------------------------------
        protected override void OnDestroy() {
            base.OnDestroy();
        }
    }
}
