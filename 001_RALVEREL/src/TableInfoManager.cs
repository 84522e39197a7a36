/*
 * Holds up to MaxCount open tables, keyed by gc index, where each TableInfo carries its gc key,
 * tournament and table numbers, club and seat data. Lookups by index are dictionary hits, while
 * lookups by gc key, table number or tournament number scan every entry and return the first
 * match. AddTableInfo inserts a table and RemoveTableInfo removes one and renumbers the higher
 * indices. Both then run OnItemCountChanged so the lobby list and account image state follow the
 * change. The EnterGame overloads choose between reconnecting to a table, switching to one already
 * open, or asking the page UI to add a new one. ManualLateUpdate forwards the late-update tick to
 * each table's session.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    public class TableInfoManager : LazySingleton<TableInfoManager>, IManualLateUpdate, ILifeCycleUnit
    {
        /// <summary>
        /// is_full and GetEmptyTableIndex compare against this count. AddTableInfo only rejects an
        /// index that is already used and does not check it.
        /// </summary>
        public const int MaxCount = 4;

        /// <summary>
        /// Pairs a tournament number with a table number; Set overwrites both fields together.
        /// </summary>
        public struct _s_participate
        {
            public int tourNo;
            public int tableNo;

            public void Set(int tourNo_, int tableNo_)
            {
                this.tourNo = tourNo_;
                this.tableNo = tableNo_;
            }
        }

        /// <summary>
        /// Key is the gc index. RemoveTableInfo keeps each TableInfo's own gc index equal to its
        /// key.
        /// </summary>
        private Dictionary<int, TableInfo> _dicTableInfo = new Dictionary<int, TableInfo>();

        /// <summary>
        /// Returns a new list, so callers may change it without affecting the dictionary. The order
        /// follows dictionary enumeration.
        /// </summary>
        public List<TableInfo> GetTableInfos()
        {
            return _dicTableInfo.Values.ToList();
        }

        public void ClearData()
        {
            _dicTableInfo.Clear();
        }

        public int GetTableCount()
        {
            return _dicTableInfo.Count;
        }

        /// <summary>
        /// -1 is the "no active table" value used by GetCurrentTableInfo, so it is turned away
        /// before the lookup.
        /// </summary>
        public TableInfo GetTableInfo(int gc_index_)
        {
            if (-1 == gc_index_)
                return null;

            if (!_dicTableInfo.ContainsKey(gc_index_))
                return null;

            return _dicTableInfo[gc_index_];
        }

        /// <summary>
        /// Returns the first table whose table number matches. The null test makes the result false
        /// if a null entry is stored under a matching number.
        /// </summary>
        public bool GetTableInfo(int table_no_, out TableInfo tableinfo_)
        {
            tableinfo_ = null;

            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                if (pair_.Value.GetTableNo() == table_no_)
                {
                    return (tableinfo_ = pair_.Value) != null;
                }
            }

            return false;
        }

        /// <summary>
        /// The active table depends on the process mode. A multi-process main always resolves to -1
        /// and so to null. A multi-process game looks up its own App.GcKey. A single process uses
        /// the page UI's activated index, and with no page the index stays -1 and the result is
        /// null.
        /// </summary>
        public TableInfo GetCurrentTableInfo()
        {
            if (GetTableCount() == 0)
                return null;

            int activatedGCIndex = -1;

            // 멀티 프로세스 메인에서는 무조건 -1
            if (App.IsMultiMain())
                activatedGCIndex = -1;
            // 멀티 프로세스 게임에서는 활성화된 게임 키를 가지고 온다
            else if (App.IsMultiGame())
            {
                long gamekey = App.GcKey;
                return GetTableInfoByGCKey(gamekey);
            }
            else
            {
                PageController page = GameUIManager.Instance.GetPageUI();
                if (null != page)
                    activatedGCIndex = page.ActivatedGCIndex;
            }

            return GetTableInfo(activatedGCIndex);
        }

        /// <summary>
        /// Leaves the dictionary itself alone and asks the page UI to remove each table by gc key.
        /// The keys are copied first so the dictionary is not being enumerated while those removals
        /// run.
        /// </summary>
        public void Clear()
        {
            List<int> keys = new List<int>();
            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                keys.Add(pair_.Key);
            }

            foreach (int nkey in keys)
            {
                TableInfo info = GetTableInfo(nkey);
                if (null != info)
                {
                    GameUIManager.Instance.GetPageUI().RemoveTableByGCKey(info.GetGCKey());
                }
            }
        }

        /// <summary>
        /// Returns the index stored in the TableInfo, or -1 when no table has that key.
        /// </summary>
        public int GetGCIndex(long gc_key_)
        {
            // NOTE: RemoveTableInfo() 함수 내부에서
            // gc_index를 할당하는 로직이 따로 존재한다.
            TableInfo info = GetTableInfoByGCKey(gc_key_);
            if (null == info)
                return -1;

            return info.GetGCIndex();
        }

        /// <summary>
        /// -1 is the "no key" value and never matches.
        /// </summary>
        public TableInfo GetTableInfoByGCKey(long gc_key_)
        {
            if (gc_key_ == -1)
                return null;

            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                if (pair_.Value.GetGCKey() == gc_key_)
                {
                    return pair_.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false when the key is unknown, when the table has no game table, or when the
        /// game table is not a T. In the last two cases tableInfo is still set.
        /// </summary>
        public bool TryGetGameTable<T>(long gcKey, out TableInfo tableInfo, out T gameTable) where T : GameTable
        {
            tableInfo = GetTableInfoByGCKey(gcKey);
            gameTable = default;

            if (tableInfo == null)
                return false;

            GameTable table = tableInfo.GetGameTable();
            if (table == null)
                return false;

            if (!(table is T))
                return false;

            gameTable = table as T;
            return true;
        }

        public bool IsUsableTable(int gc_index_)
        {
            if (false == _dicTableInfo.ContainsKey(gc_index_))
                return false;

            return true;
        }

        /// <summary>
        /// For a tournament, the result starts as true when the tournament has a registered entry
        /// under the same club number. The loop can then only raise it to true: any open table with
        /// the same tournament number qualifies, or for a cash game (tour 0) one with the same
        /// table number. For example, with tour 5 registered under club 2 and club 3 passed in, the
        /// result is false unless a tour-5 table is open.
        /// </summary>
        public bool IsUsableTable_tableNo(int tour_no_, int table_no_, int club_no)
        {
            bool rtn = false;

            if (tour_no_ != 0)
            {
                local.P_Tour_Reg_Info regist = TournamentManager.Instance.GetRegistInfo(tour_no_, tour._e_reg_state.registed);
                if (regist != null)
                {
                    rtn = regist.club_no == club_no;
                }
            }

            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                if (tour_no_ == 0)
                {
                    if (pair_.Value.GetTableNo() == table_no_)
                        rtn = true;
                }
                else
                {
                    if (pair_.Value.get_tour_no() == tour_no_)
                        rtn = true;
                }
            }

            return rtn;
        }

        /// <summary>
        /// -1 when the slot is empty.
        /// </summary>
        public long GetGCKey(int gc_index_)
        {
            if (false == _dicTableInfo.ContainsKey(gc_index_))
                return -1;

            return _dicTableInfo[gc_index_].GetGCKey();
        }

        /// <summary>
        /// -1 when no table has that gc key.
        /// </summary>
        public int GetMyClubNoByGCKey(long gc_key_)
        {
            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                if (pair_.Value.GetGCKey() == gc_key_)
                {
                    return pair_.Value.GetClubNo();
                }
            }

            return -1;
        }

        /// <summary>
        /// The game table closes itself when it has one. Otherwise the page UI removes the entry by
        /// key. The result is true whenever the key was found, whichever path ran.
        /// </summary>
        public bool CloseTable(long gc_key_)
        {
            TableInfo tableInfo = GetTableInfoByGCKey(gc_key_);
            if (null == tableInfo)
                return false;

            GameTable table = tableInfo.GetGameTable();
            if (table != null)
                table.CloseTable();
            else
                GameUIManager.Instance.GetPageUI().RemoveTableByGCKey(gc_key_);

            return true;
        }

        /// <summary>
        /// The only failure is an index already in use. A nonzero tournament number marks the table
        /// as a tournament table with Tournament money, and stores its final-table flag and bounty.
        /// Tour 0 gives a Gold table, where the final-table and bounty arguments are ignored.
        /// </summary>
        public bool AddTableInfo(int gc_index_, long gc_key_, int club_no_,
            _e_si_no si_no_, int gs_no_, int tour_id_, int table_no_, int max_seat_,
            bool final_table_yn_, tour._e_bounty bounty)
        {
            if (_dicTableInfo.ContainsKey(gc_index_))
                return false;

            TableInfo info = new TableInfo();

            info.SetSINo(si_no_);
            info.SetGSNo(gs_no_);
            info.SetGCIndex(gc_index_);
            info.SetGCKey(gc_key_);
            info.SetMaxSeat(max_seat_);
            // The seat ring layout is derived from the maximum seat count.
            info.SetSeatRingType(TableCommonFuction.GetSeatRingType(max_seat_));

            info.set_tour_no(tour_id_);
            info.SetTableNo(table_no_);

            info.SetClubNo(club_no_);

            if (info.get_tour_no() != 0)
            {
                info.SetMoneyType(DataManager.MoneyType.Tournament);
                info._final_table_yn = final_table_yn_;
                info.SetBountyType(bounty);
            }
            else
            {
                info.SetMoneyType(DataManager.MoneyType.Gold);
            }

            _dicTableInfo.Add(gc_index_, info);

            // true marks an addition, so in multi-process main the lobby list resets its scroll
            // and RestoreImageName is skipped.
            OnItemCountChanged(true);

            return true;
        }

        public long RemoveTableInfo(int gc_index_)
        {
            // Stays -1 when gc_index_ was not present.
            long removedGCKey = -1;
            bool removed = false;

            if (_dicTableInfo.ContainsKey(gc_index_))
            {
                removedGCKey = _dicTableInfo[gc_index_].GetGCKey();

                _dicTableInfo.Remove(gc_index_);
                removed = true;
            }

            // Entries are rebuilt so the slots stay contiguous. Every index above the removed one
            // shifts down by one, e.g. with slots {0,1,2,3}, removing 1 gives old 2→1 and 3→2.
            // This runs even when gc_index_ was absent, in which case no index shifts because
            // nothing was removed.
            List<TableInfo> tableInfos = new List<TableInfo>();
            foreach (KeyValuePair<int, TableInfo> pair in _dicTableInfo)
            {
                tableInfos.Add(pair.Value);
            }

            _dicTableInfo.Clear();
            foreach (TableInfo info in tableInfos)
            {
                int newGCIndex = removed && gc_index_ < info.GetGCIndex() ? info.GetGCIndex() - 1 : info.GetGCIndex();
                info.SetGCIndex(newGCIndex);
                _dicTableInfo.Add(newGCIndex, info);
            }

            // Runs even when nothing was removed, refreshing the lobby's visible items and
            // restoring the account image name.
            OnItemCountChanged();

            return removedGCKey;
        }

        /// <summary>
        /// True once the count reaches MaxCount.
        /// </summary>
        public bool is_full()
        {
            if (_dicTableInfo.Count < MaxCount)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the key of the first table with the same tournament number. With check_table_
        /// true, the table number must match as well. With false, the first table of that
        /// tournament is returned whatever its table number, which EnterGame uses to find any table
        /// of a tour.
        /// </summary>
        public int GetGCIndex(int tour_no_, int table_no_, bool check_table_ = true)
        {
            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                if (pair_.Value.get_tour_no() == tour_no_)
                {
                    if (pair_.Value.GetTableNo() == table_no_)
                    {
                        return pair_.Key;
                    }
                    else if (check_table_ == false)
                        return pair_.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the lowest free slot, e.g. keys {0,2} give 1, and -1 when all four are taken.
        /// </summary>
        public int GetEmptyTableIndex()
        {
            for (int i = 0; i < TableInfoManager.MaxCount; i++)
            {
                if (false == _dicTableInfo.ContainsKey(i))
                {
                    return i;
                }
            }
            return -1;
        }

        //-----------------------------------------------------------------
        public void ManualLateUpdate(float deltaTime)
        {
            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                TableInfo info = pair_.Value;
                if (null == info)
                    continue;

                info.GetSession()?.OnLateUpdate();
            }
        }

        /// <summary>
        /// Only tables where GetMySeatInfo returns non-null count. The result is the slot index, or
        /// -1 when there is none.
        /// </summary>
        public int FindPlayingTour(int tour_no_)
        {
            foreach (KeyValuePair<int, TableInfo> pair_ in _dicTableInfo)
            {
                TableInfo info = pair_.Value;
                if (null == info)
                    continue;

                if (info.get_tour_no() == tour_no_ && info.GetMySeatInfo() != null)
                {
                    return pair_.Key;
                }
            }

            return -1;
        }

        /// <summary>
        /// Intentionally empty.
        /// </summary>
        public void OnEnterCallback(E_BUTTON_TYPE returnCode)
        {
        }

        /// <summary>
        /// When not forced to open new, the active table is tried first and only its tournament
        /// number is compared. A match reconnects it: through a relay packet keyed by gc key in
        /// multi-process main, or directly otherwise. Next, any table of that tournament is
        /// switched to and reconnected. Failing both, the bool overload runs. The two info popups
        /// close only when that overload returns true, meaning the table was already open.
        /// </summary>
        public void EnterGame(bool open_new_, int club_no_, _e_si_no si_no_, int gs_no_,
            int tourNo_, int table_no_, int max_seat_, bool final_table_yn_,
            tour._e_bounty bounty, ref bool close_)
        {
            if (!open_new_)
            {
                int activatedGCIndex = -1;
                int newGCIndex = -1;
                TableInfo tableInfo = null;
                activatedGCIndex = GameUIManager.Instance.GetPageUI().ActivatedGCIndex;
                tableInfo = GetTableInfo(activatedGCIndex);
                if (tableInfo != null && tableInfo.get_tour_no() == tourNo_)
                {
                    if (App.IsMultiMain())
                        MultiProcessHelper.WriteAndSend(tableInfo.GetGCKey(), new local_sys.P_MGC_Relay_ReConnect());
                    else
                        tableInfo.Reconnect();

                    return;
                }
                else if (-1 != (newGCIndex = GetGCIndex(tourNo_, table_no_, false)))
                {
                    if ((tableInfo = GetTableInfo(newGCIndex)) != null)
                    {
                        if (App.IsMultiMain())
                            MultiProcessHelper.WriteAndSend(tableInfo.GetGCKey(), new local_sys.P_MGC_Relay_ReConnect());
                        else
                        {
                            GameUIManager.Instance.GetPageUI().MultiTableButtonClickChangeRoom(newGCIndex);

                            tableInfo.Reconnect();
                        }

                        return;
                    }
                }

                if (EnterGame(club_no_, si_no_, gs_no_, tourNo_, table_no_, max_seat_, final_table_yn_, bounty))
                {
                    PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation, false);
                    PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup, false);
                }
                return;
            }
            else
            {
                if (EnterGame(club_no_, si_no_, gs_no_, tourNo_, table_no_, max_seat_, final_table_yn_, bounty))
                {
                    PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation, false);
                    PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup, false);
                }
            }
        }

        /// <summary>
        /// Returns false after asking the page UI to add a table that is not open yet, and true
        /// when one is already open. In the open case a multi-process build sends P_Set_No_TopMost
        /// to that index, while a single process switches the room and shows an "already
        /// participating" toast.
        /// </summary>
        public bool EnterGame(int club_no_, _e_si_no si_no_, int gs_no_,
            int tourNo_, int table_no_, int max_seat_, bool final_table_yn_ = false, tour._e_bounty bounty = tour._e_bounty.none)
        {
            int index = GetGCIndex(tourNo_, table_no_);

            if (-1 == index)
            {
                GameUIManager.Instance.GetPageUI().AddTable(
                    club_no_, si_no_, gs_no_, tourNo_, table_no_, max_seat_, final_table_yn_, bounty);

                return false;
            }
            else
            {
                if (App.IsMultiProcess())
                    MultiProcessHelper.WriteAndSend(index, new local_sys.P_Set_No_TopMost());
                else
                {
                    GameUIManager.Instance.GetPageUI().MultiTableButtonClickChangeRoom(index);

                    PopupManager.Instance.ShowToastMessage(
                        Localization.LocalizationService.Instance.GetTextByKey("msg_already_paticipate_table"));
                }

                return true;
            }
        }

        /// <summary>
        /// Arguments for the callback form of EnterGame; CallBack receives the same true or false
        /// the bool overload would return.
        /// </summary>
        public struct EnterGameData
        {
            public int ClubNo;
            public _e_si_no SiNo;
            public int GsNo;
            public int TourNo;
            public int TableNo;
            public int MaxSeat;
            public bool FinalTableYn;
            public tour._e_bounty Bounty;
            public Action<bool> CallBack;
        }

        /// <summary>
        /// Same branching as the bool overload. Any exception is logged and swallowed, and if it is
        /// thrown before the callback runs, the callback is never invoked.
        /// </summary>
        public void EnterGame(EnterGameData data)
        {
            try
            {
                int index = GetGCIndex(data.TourNo, data.TableNo);

                if (-1 == index)
                {
                    GameUIManager.Instance.GetPageUI().AddTable(
                        data.ClubNo, data.SiNo, data.GsNo, data.TourNo, data.TableNo, data.MaxSeat, data.FinalTableYn, data.Bounty);

                    data.CallBack?.Invoke(false);
                }
                else
                {
                    if (App.IsMultiProcess())
                        MultiProcessHelper.WriteAndSend(index, new local_sys.P_Set_No_TopMost());
                    else
                    {
                        GameUIManager.Instance.GetPageUI().MultiTableButtonClickChangeRoom(index);

                        PopupManager.Instance.ShowToastMessage(
                            Localization.LocalizationService.Instance.GetTextByKey("msg_already_paticipate_table"));
                    }

                    data.CallBack?.Invoke(true);
                }
            }
            catch (Exception e)
            {
                HSDebug.ErrLog("", $"EnterGame Exception\n {e}");
            }
        }

        //-----------------------------------------------------------------
        private void OnItemCountChanged(bool add_yn_ = false)
        {
            if (App.IsMultiMain())
            {
                Lobby_Club_View table_list = UnityEngine.Object.FindObjectOfType<Lobby_Club_View>();

                if (null != table_list)
                {
                    if (add_yn_)
                    {
                        table_list.ResetScroll();
                    }
                    else
                    {
                        table_list.RefreshVisibleItems();
                    }
                }
            }

            if (!add_yn_)
            {
                AccountManager.Instance.RestoreImageName();
            }
        }

    }
}
