/*
 * Shows the tournament detail rows as an OSA list built on a fixed set of row objects already
 * placed in the scene, one per index, instead of pooled prefabs. SetDisp stores the detail packet
 * and, once OSA is initialized and the object is active, resets the list to _items.Length rows;
 * OnInitialized and OnEnable repeat this so data set earlier still appears. For each row, OSA
 * calls UpdateViewsHolder, which builds the row text in GetItemInfo, hands it to the row and
 * schedules a twin pass. In that pass the row sets its own height, and that height is returned to
 * OSA.
 */
using System;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.lcs;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// 위성투어 상세정보 - <!Begine> , 컨텐츠 스크롤 </!Begine>
    /// </summary>
    public class SatelliteDetail_Detail_MTT_Reg_Scroll : OSA<BaseParams, BaseItemViewsHolder>
    {
        /// <summary>
        /// Pre-placed row objects; the array length sets the row count, and each entry is bound to
        /// the index matching its position.
        /// </summary>
        [SerializeField] SatelliteDetail_Detail_Scroll_Text_item[]  _items          = null;        // 아이템

        P_MTT_Lobby_Detail_Data                     _detailInfo     = null;         // 추출: 상세정보

        protected override void OnEnable()
        {
            // On re-enable the list is emptied first, so the Display call that follows rebuilds
            // every row from the stored packet.
            if (IsInitialized)
            {
                ResetItems(0, false, false);
            }
            Display();
        }

        protected override void OnDisable()
        {
            // Halts any ongoing scroll movement when the list is hidden.
            StopMovement();
        }

        public void SetDisp(P_MTT_Lobby_Detail_Data detailInfo_)
        {
            _detailInfo = detailInfo_;
            Display();
        }

        /// <summary>
        /// Does nothing without data, while inactive, or before OSA is initialized; OnInitialized
        /// calls it again so the rows appear once setup ends.
        /// </summary>
        void Display()
        {
            if (null == _detailInfo)
            {
                return;
            }
            if (false == gameObject.activeSelf)
            {
                return;
            }

            if (true == IsInitialized)
            {
                ResetItems(_items.Length, false, false);
            }
        }

        #region Signals
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Picks up data passed to SetDisp before initialization finished.
            Display();
        }
        #endregion

        /********************************************************************/
        // Called to update the UI of an item instance.
        // Every time it's called, it means "the item with index newOrRecycled.ItemIndex
        // needs to have its visuals up-to-date with the index in its class instance"
        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_)
            {
                return;
            }

            // Starts empty, so rows 0 and 9, and any index GetItemInfo rejects, are shown with
            // empty text.
            string content = "";
            GetItemInfo(idx_, ref content);

            SatelliteDetail_Detail_Scroll_Text_item item = item_.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>();
            if (null != item)
            {
                item.SetDisp(content, idx_);
            }
        }

        /// <summary>
        /// Returns false only for an index outside _items; otherwise it writes the row text for
        /// indices 1 to 8 and leaves it unchanged for 0 and 9.
        /// </summary>
        bool GetItemInfo(int idx_, ref string content_)
        {
            if (0 > idx_ || idx_ >= _items.Length)
            {
                return false;
            }

            switch (idx_)
            {
                case 0: break;
                // The game name is resolved from the detail packet's si_no.
                case 1: content_ = ModuleGameType.ToGameString_Long(ModuleGameType.ToGame(_detailInfo.si_no)); break;
                case 2: content_ = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_player_per_table"), (int)_detailInfo.max_seat); break;
                case 3: 
                    if (_detailInfo.venue_event_yn &&
                        ModuleTournament.TryGetEligibleText(_detailInfo.brand, out var eligibilityText))
                    {
                        content_ = eligibilityText;
                    }
                    else
                    {
                        content_ = _detailInfo.buyin_txt;
                    }
                    break;
                case 4: content_ = string.Format("{0} {1}", GlobalFunction.DisplayGameChip((true), 0, _detailInfo.start_chip)
                                                          , LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_chips")); break;
                // The player range runs from min_player to max_player; for example, 10 and 100
                // give "10 ~ 100" before number formatting.
                case 5: content_ = string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(_detailInfo.min_player)
                                                            , GlobalFunction.DisplayNumerical(_detailInfo.max_player)); break;
                // 0 minutes shows the not-available label; any other value fills the description
                // template with the minute count.
                case 6: if (0 == _detailInfo.lr_minute)
                        {
                            content_ = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available");
                        }
                        else
                        {
                            content_ = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_lr_description"), _detailInfo.lr_minute.ToString()); 
                        }
                        break;
                // 0 re-entries shows not available, byte.MaxValue (255) shows unlimited, and any
                // other count, such as 3, fills the times template.
                case 7: if (0 == _detailInfo.re_entry_cnt)
                        { 
                            content_ = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available");
                        } 
                        else if (byte.MaxValue == _detailInfo.re_entry_cnt)
                        { 
                            content_ = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_reentry_unlimited").ParceNewLine();
                        }
                        else
                        {
                            content_ = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_reentry_times").ParceNewLine(), _detailInfo.re_entry_cnt); 
                        }
                        break;

                // This row depends only on whether break time is enabled.
                case 8: if (false == _detailInfo.break_time_yn)
                        {
                            content_ = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available");
                        }
                        else
                        {
                            content_ = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_break_description").ParceNewLine();
                        }
                        break;

                case 9: break;
                default: return false;
            }

            return true;
        }

        protected override void Start()
        {
            // The gallery effect is set to 0 before base.Start runs, so the setting is in place
            // when OSA starts.
            _Params.effects.Gallery.OverallAmount = 0f; 
            base.Start();
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            // Binds the existing row object for this index rather than instantiating one; an index
            // beyond the array throws.
            if (itemIndex < _items.Length)
            {
                var instance = new BaseItemViewsHolder();
                instance.Init(_items[itemIndex].gameObject, _Params.Content, itemIndex, true, true);
                return instance;
            }
            else
            {
                throw new InvalidOperationException("Unrecognized model index: " + itemIndex);
            }
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            UpdateListItem(newOrRecycled, newOrRecycled.ItemIndex);
            ScheduleComputeVisibilityTwinPass();    // make sure to call this every time the size of any item changes
                                                    // (besides when it's first initialized) 
        }

        /// <summary>
        /// 아이템 갱신 시점 (이곳에서 콘텐츠에 맞는 만큼 스크롤 높이 처리)
        /// </summary>
        /// <param name="viewsHolder">기존 객체</param>
        /// <returns>변경된 item 높이</returns>
        protected override float UpdateItemSizeOnTwinPass(BaseItemViewsHolder viewsHolder)
        {
            // The row applies its configured height first, so the rect height read next is the
            // height OSA lays the item out with.
            viewsHolder.root.GetComponent<SatelliteDetail_Detail_Scroll_Text_item>().UpdateSize();
            return viewsHolder.root.rect.height;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        protected override bool IsRecyclable(BaseItemViewsHolder potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible)
        {
            // A holder is reused only for its own index, which keeps each fixed row object tied to
            // a single position.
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
    }
}
//  RALVEREL<End>
