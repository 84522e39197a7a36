/*
 * Moves the visible table among the multi-table slots 0 to 4 toward the one that needs the player,
 * but only while the smart-focus setting is on. OnTurnNotice jumps to a table whose turn comes up.
 * OnActionEnd leaves the active table after the player acts, picking the table with the shortest
 * timer. OnPCTimerChanged chooses a table from per-key remaining times and, in multi-process mode,
 * sends its key through MultiProcessHelper. CheckGamePopup blocks the first two switches while the
 * player has a popup, menu or action buttons open.
 */
using RALVEREL;
using UnityEngine;

namespace RALVEREL
{
    public class SmartFocusManager : LazySingleton<SmartFocusManager>
    { 
        public void OnTurnNotice(int gc_index_)
        {
            if (false == LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus())
            {
                return;
            }
            int active_gc_index = RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex;
            if (gc_index_ == active_gc_index)
            {
                return;
            }        
            // The check is on the table currently shown, not on the one whose turn came up, so the
            // player is not pulled away in the middle of an interaction.
            if (CheckGamePopup(active_gc_index))
            {
                return;
            }
            RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(gc_index_);
        }

        public void OnActionEnd(long gc_key_)
        {
            if (false == LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus()) 
            {
                return;
            }
            int gc_index = LazySingleton<TableInfoManager>.Instance.GetGCIndex(gc_key_);
            if (-1 == gc_index)
            {
                return;
            }
            int active_gc_index = RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex;
            // Only an action on the table being viewed moves focus; actions on background tables
            // change nothing.
            if (gc_index != active_gc_index)
            {
                return;
            }
            if (CheckGamePopup(active_gc_index))
            {            
                return;
            }
            // CheckGamePopup has just returned false for the active table, so its action buttons
            // and buy-in popup are closed and FindNewGCIndex cannot pick it.
            int new_gc_index = FindNewGCIndex();
            if (-1 != new_gc_index)
            {
                RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(new_gc_index);
            }
        }

        public void OnPCTimerChanged(long gc_key_)
        {
            if (false == LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus())
            {
                return;
            }

            // A timer appeared on this table. Send focus to it only if no other table in slots 0
            // to 4 has a timer running; otherwise leave focus where it is.
            if (PCHasTimer(gc_key_))
            {
                //다른 곳에 timer 가 있느냐
                for (int i = 0; i <= 4; ++i)
                {
                    TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i);
                    if (null != tableInfo && gc_key_ != tableInfo.GetGCKey())
                    {
                        int remain_secs;
                        if (MultiProcessHelper.TryGetRemainSecs(tableInfo.GetGCKey(), out remain_secs))
                        {
                            if (-1 != remain_secs)
                            {
                                return;
                            }
                        }
                    }
                }

                if (App.IsMultiProcess())
                {
                    MultiProcessHelper.SendSmartFocus(gc_key_);
                }
            }
            else
            {
                //timer 지워짐
                bool action_exist = false;
                // Pick the smallest remaining time. The strict comparison keeps the lowest slot on
                // ties, and the table whose timer just cleared fails the same -1 test that
                // PCHasTimer used. Example: slot 1 at 12 and slot 3 at 8 sends slot 3's key.
                long min_gc_key = -1;
                int min_remain_secs = 32000;
                for (int i = 0; i <= 4; ++i)
                {
                    TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i);
                    if (null != tableInfo)
                    {
                        int remain_secs;
                        if (MultiProcessHelper.TryGetRemainSecs(tableInfo.GetGCKey(), out remain_secs))
                        {
                            if (-1 != remain_secs)
                            {
                                if (min_remain_secs > remain_secs)
                                {
                                    action_exist = true;
                                    min_remain_secs = remain_secs;
                                    min_gc_key = tableInfo.GetGCKey();
                                }
                            }
                        }
                    }
                }
                if (false == action_exist)
                {
                    return;
                }
                // Nothing is sent outside multi-process mode, although the search above still
                // runs.
                if (App.IsMultiProcess())
                {
                    MultiProcessHelper.SendSmartFocus(min_gc_key);
                }            
            }        
        }

        /// <summary>
        /// True only when the helper has a remaining time for the key and that time is not -1.
        /// </summary>
        bool PCHasTimer(long gc_key_)
        {
            int remain_secs;
            if (MultiProcessHelper.TryGetRemainSecs(gc_key_, out remain_secs))
            {
                if (-1 != remain_secs)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when focus must stay. That is the case when the table or its popup
        /// controller is missing, any of the seven listed popups is open, the table-snap menu is
        /// shown in vertical layout, or the action buttons are up.
        /// </summary>
        bool CheckGamePopup(int gc_index_)
        {
            GameTable game_table = RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetGameTable(gc_index_);
            if (null == game_table)
            {
                return true;
            }
            TablePopupController tableController = game_table.GetTablePopupController();
            if (null == tableController)
            {
                return true;
            }
            if (null != tableController.GetPopup(PopupController.PopupType.BuyIn))
            {
                return true;
            }
            if (null != tableController.GetPopup(PopupController.PopupType.InGameTopUp))
            {
                return true;
            }
            if (null != tableController.GetPopup(PopupController.PopupType.InGameHandHistoryPopup))
            {
                return true;
            }
            if (null != tableController.GetPopup(PopupController.PopupType.InGameRealTimeResultPopup))
            {
                return true;
            }
            if (null != tableController.GetPopup(PopupController.PopupType.Tournament_Infomation))
            {
                return true;
            }
            if (null != tableController.GetPopup(PopupController.PopupType.Satellite_Information_Popup))
            {
                return true;
            }
            if (null != tableController.GetPopup(PopupController.PopupType.TableMenu))
            {
                return true;
            }
            if (false == App.IsHorizontal() && RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetTableSnap().IsShowMenu)
            {
                return true;
            }
            if (IsActionButtonActive(gc_index_))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only NHPLOGameTable tables are checked; any other table type counts as inactive. An open
        /// squeeze popup or an active action-control object means the player is deciding.
        /// </summary>
        bool IsActionButtonActive(int gc_index_)
        {
            GameTable game_table = RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetGameTable(gc_index_);
            if (null == game_table)
            {
                return false;
            }
            NHPLOGameTable game_table_holdem = game_table as NHPLOGameTable;
            if (null != game_table_holdem)
            {
                if (game_table_holdem.IsOpenSqueezePopup())
                {
                    return true;
                }
                NHPLOInputController inputController = game_table_holdem.GetNHPLOInputController();
                if (null != inputController)
                {
                    if (inputController.GetActionControls().gameObject.activeSelf)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// There are two kinds of candidate. One is a table where the player is seated with action
        /// buttons up, ranked by seat timer. The other is a table whose buy-in popup is in
        /// wait_list with a remaining time above 0. Returns the slot with the smallest time, or -1
        /// if there is none; ties keep the lower slot.
        /// </summary>
        int FindNewGCIndex()
        {
            int gc_index = -1;
            // Starting at 0x7D00 lets any smaller remaining time become the first candidate.
            ushort min_timer = 0x7D00;
            for (int i = 0; i <= 4; ++i)
            {
                GameTable game_table = RALVEREL.FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetGameTable(i);
                if (null == game_table)
                {
                    continue;
                }
                SeatInfo myseat = game_table.GetTableInfo().GetMySeatInfo();
                if (null != myseat && IsActionButtonActive(i))
                {
                    ushort remain_secs = myseat.GetTimerRemainSecs();
                    if (min_timer > remain_secs)
                    {
                        min_timer = remain_secs;
                        gc_index = i;
                    }
                }

                // Checked even when the seat test above matched, so a shorter wait-list time on
                // the same table only lowers min_timer further.
                BuyInPopup popup = (BuyInPopup)game_table.GetTablePopupController().GetPopup(RALVEREL.PopupController.PopupType.BuyIn);
                if (null != popup)
                {
                    if (_e_seat_cmd.wait_list == popup.GetSeatCmdType())
                    {                    
                        ushort remain_secs = (ushort)popup.GetRemainSecs();
                        if (0 < remain_secs && min_timer > remain_secs)
                        {
                            min_timer = remain_secs;
                            gc_index = i;
                        }
                    }
                }
            }        
            return gc_index;
        }
    }
}
