/*
 * Caches the signed-in user's club list, a detail packet per club and lobby table filters per
 * club, and answers lookups on them through the LazySingleton instance. Club records live in
 * ClubInfoTable, a list searched linearly by club number, club id, union number or position.
 * set_club_infos replaces that list wholesale, update_club_info reconciles it against a fresh
 * server list, and small setters edit single records in place. Filters live in FilterTable:
 * setters create a club's Filter on first write, while getters return neutral defaults for unknown
 * clubs. ProcessLockList separately consumes the pending _lock_info once, turning it into open
 * tables, a choice popup or a lucky draw popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Localization;
using UnityEngine;

namespace RALVEREL
{
    public class ClubManager : LazySingleton<ClubManager>
    {
        /// <summary>
        /// Default logo and cover sprite names. _club_logo_basic_img is also the first entry of
        /// _club_logo_spr_name, so GetClubLogoIdx maps it to 0.
        /// </summary>
        public static string _club_logo_basic_img = "ClubLogoBasic0";
        public static string _club_cover_basic_img = "Plate_Default";
        /// <summary>
        /// Signature for a club logo download result: a result code, the club number, a name and
        /// the loaded sprite. _logoCallback holds one such delegate.
        /// </summary>
        public delegate void ClubLogoDownloadCallBack(int result_, int club_no_, string name_, Sprite spr_);
        private ClubLogoDownloadCallBack _logoCallback;
        /// <summary>
        /// Built-in logo sprite names. A position in this array is what GetClubLogoIdx returns, and
        /// GetClubLogoStringArr hands out this same array instance.
        /// </summary>
        private string[] _club_logo_spr_name = new string[] { "ClubLogoBasic0", "ClubLogoBasic1", "ClubLogoBasic2", "ClubLogoBasic3", "ClubLogoBasic4", "ClubLogoBasic5", "ClubLogoBasic6" };

        /// <summary>
        /// Pending lock list. ProcessLockList reads it and sets it to null after handling, and
        /// ClearData drops it.
        /// </summary>
        public lcs_sys.P_CONN_Login_Lock_INFO _lock_info;
        /// <summary>
        /// Set true by set_club_infos once a full club list has been loaded; ClearData sets it back
        /// to false.
        /// </summary>
        public bool _init_club_info_yn;
        public long _max_chips_per_send = 1000000000;
        /// <summary>
        /// Index kept for a club image upload; nothing in this class reads or writes it.
        /// </summary>
        public int _upload_club_img_temp_idx;

        /// <summary>
        /// Three separate stores: detail packets per club, the club list, and filters per club.
        /// ClearData empties only the club list and the filters.
        /// </summary>
        private ClubDetailInfoTable _clubDetailInfoTable = new ClubDetailInfoTable();
        private ClubInfoTable _clubInfoTable = new ClubInfoTable();
        private FilterTable _filterTable = new FilterTable();


        /// <summary>
        /// Resets the club list, the filters, the lock info and the loaded flag. Cached detail
        /// packets stay, so GetClubDetailInfo can still return a packet after this call.
        /// </summary>
        public void ClearData()
        {
            _lock_info = null;
            _init_club_info_yn = false;
            _clubInfoTable.Clear();
            _filterTable.Clear();
        }
        /// <summary>
        /// Consumes _lock_info once. It does nothing while _lock_info is null; otherwise it routes
        /// the entries into the table UI and then clears the field. first_yn_ true forces the same
        /// handling as an active lobby layout, whatever page is showing.
        /// </summary>
        public void ProcessLockList(bool first_yn_ = false)
        {
            if (null != _lock_info)
            {
                List<lcs.P_CONN_LockList> data = _lock_info.datas;
                if (0 < data.Count)
                {
                    // Every entry with a nonzero tour_no is registered with TournamentManager as
                    // registed, together with its entry number. This runs before the branches
                    // below, so it also happens when the popup path is taken.
                    foreach (lcs.P_CONN_LockList item in data)
                    {
                        if (0 != item.tour_no)
                        {
                            LazySingleton<TournamentManager>.Instance.AddRegistList(item.club_no, item.tour_no, tour._e_reg_state.registed, item.entry_no);
                        }
                    }

                    // Lobby path, or a forced first call: the tables are handled as one batch.
                    if (true == first_yn_ || FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ISLobbyLayoutActive())
                    {
                        // Up to four tables are added directly; five or more go to a popup
                        // instead. Example: 3 entries go to AddTables, 5 entries go to
                        // OpeningPopupAddLockLists.
                        if (data.Count <= 4)
                        {
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().AddTables(data);

                            // After the batch is added, the tour and table numbers held by
                            // OneSignalPushManager are resolved to a table index. If that index is
                            // not -1, the matching table is selected.
                            int iIndex = LazySingleton<TableInfoManager>.Instance.GetGCIndex(FSMonoSingleton<OneSignalPushManager>.Instance.GetTourNo(), FSMonoSingleton<OneSignalPushManager>.Instance.GetTableNo(), true);
                            if (-1 != iIndex)
                            {
                                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(iIndex);
                            }
                        }
                        // 4개 초과 테이블들에 대해선 팝업으로.
                        else
                        {
                            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddLockLists(data);
                        }
                    }
                    else
                    {
                        // Not in the lobby and not a first call: each entry is checked on its own,
                        // with no four-table limit. The third argument to GetGCIndex is true only
                        // for entries whose tour_no is 0.
                        foreach (var item in data)
                        {
                            int iIndex = LazySingleton<TableInfoManager>.Instance.GetGCIndex(item.tour_no, item.table_no, item.tour_no == 0);
                            // -1 means TableInfoManager does not have this table yet. Only those
                            // entries get a new table, so tables already open are not added twice.
                            if (-1 == iIndex)
                            {
                                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().AddTable(item.club_no, item.si_no, item.gs_no, item.tour_no, item.table_no, item.max_seat, item.is_final_table, item.bounty_ty);
                            }
                        }
                    }


                }
                else
                {
                    // Empty lock list: when CheckLuckyDrawEvent returns false, the lucky draw
                    // popup is shown unless one is already present.
                    if (!FSMonoSingleton<AlraNoEventManager>.Instance.CheckLuckyDrawEvent())
                    {
                        // Looks up an existing lucky draw popup by type with key -1, so a second
                        // popup is not stacked on top of the first.
                        Event_LuckyDraw_Popup luckyDrawPopup = (Event_LuckyDraw_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Event_Lucky_Draw, -1);

                        // This return leaves _lock_info set, unlike the other paths. The next call
                        // therefore repeats the empty-list check.
                        if (luckyDrawPopup != null)
                        {
                            
                            // 이미 열 팝업이 있으면 리턴
                            return;
                        }
                        
                        FSMonoSingleton<PopupManager>.Instance.ShowEventLuckyDrawPopup();

                    }
                }
                // Cleared only after the entries have been handled, so a later call does not
                // process the same lock list again.
                _lock_info = null;
            }
        }

        /// <summary>
        /// Returns the array itself, not a copy; writes by a caller change the names GetClubLogoIdx
        /// searches.
        /// </summary>
        public string[] GetClubLogoStringArr()
        {
            return _club_logo_spr_name;
        }

        /// <summary>
        /// Linear search with exact, case-sensitive matching. It returns -1 for any name outside
        /// the built-in set. img_ must not be null, because Equals is called on it.
        /// </summary>
        public int GetClubLogoIdx(string img_)
        {
            for (int i = 0; i < _club_logo_spr_name.Length; i++)
            {
                if (img_.Equals(_club_logo_spr_name[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Substring test rather than a list lookup, so any name containing the basic prefix
        /// counts, even one not in _club_logo_spr_name. Null or empty gives false.
        /// </summary>
        public bool IsClubLogBasic(string name_)
        {
            if (string.IsNullOrEmpty(name_))
            {
                return false;
            }
            return name_.Contains("ClubLogoBasic");
        }

        /// <summary>
        /// Maps levels 1 to 5 onto label sprite names. Any other level, including the 0 that
        /// GetMemberShipLevel returns for an unknown club, yields an empty string.
        /// </summary>
        public string GetMemberShipImage(int level_)
        {
            if (1 == level_)
            {
                return "ggi_label_club_level1";
            }
            else if (2 == level_)
            {
                return "ggi_label_club_level2";
            }
            else if (3 == level_)
            {
                return "ggi_label_club_level3";
            }
            else if (4 == level_)
            {
                return "ggi_label_club_level4";
            }
            else if (5 == level_)
            {
                return "ggi_label_club_level5";
            }
            return "";
        }

        public bool IsMemberShipExpiration(int club_no_)
        {
            return false;
        }

        public int GetClubCount()
        {
            return _clubInfoTable.Count;
        }
        /// <summary>
        /// Position-based access for list UIs. Valid idx_ runs from 0 to GetClubCount() - 1;
        /// anything outside that range gives null.
        /// </summary>
        public lcs._s_club_lobby_data GetClubInfo(int idx_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByIndex(idx_, out clubLobbyData))
                return null;

            return clubLobbyData;
        }
        /// <summary>
        /// The lookups return the list entry itself. The setters further down rely on this: they
        /// edit the returned object and never write it back.
        /// </summary>
        public lcs._s_club_lobby_data GetClubInfoByClubNo(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return null;

            return clubLobbyData;
        }

        /// <summary>
        /// Matches club_id with ordinal string comparison and returns the first hit, or null.
        /// </summary>
        public lcs._s_club_lobby_data GetClubInfoByClubID(string club_id_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubId(club_id_, out clubLobbyData))
                return null;

            return clubLobbyData;
        }

        public int FindClubIndex(int club_no_)
        {
            return _clubInfoTable.IndexOfByClubNo(club_no_);
        }

        /// <summary>
        /// Marks the list as loaded and rebuilds it from list_. Each record's fields are copied
        /// into records owned by the table.
        /// </summary>
        public void set_club_infos(List<lcs._s_club_lobby_data> list_)
        {
            _init_club_info_yn = true;
            _clubInfoTable.SetClubInfos(list_);
        }
        /// <summary>
        /// Adds a newly created club, or overwrites the fields of an existing record with the same
        /// club number, using the fixed defaults in ClubInfoTable.AddClubInfo.
        /// </summary>
        public void AddClubInfo_OnCreate(lcs._s_club_info data_)
        {
            _clubInfoTable.AddClubInfo(data_);
        }
        private void AddClubInfo(lcs._s_club_lobby_ingame_data data_)
        {
            _clubInfoTable.AddClubInfo(data_);
        }
        /// <summary>
        /// The single-field getters below return string.Empty, 0 or none for an unknown club, so
        /// their result alone does not show whether the club is cached.
        /// </summary>
        public string GetImage(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return string.Empty;

            return clubLobbyData.club_img;
        }

        public string GetImagePrev(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return string.Empty;

            return clubLobbyData.club_img_prev;
        }

        public string GetName(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return string.Empty;

            return clubLobbyData.club_name;
        }

        public string GetRole(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return string.Empty;

            return clubLobbyData.role;
        }

        /// <summary>
        /// 주로 업데이트 같은 거에 사용
        /// </summary>
        /// <param name="data"></param>
        public void update_club_info(List<lcs._s_club_lobby_ingame_data> data)
        {
            // 없는 거 제거
            List<int> removeClubNo = new List<int>();
            // Step one takes a copied array of cached club numbers, then collects those missing
            // from data. Removals run only after the scan. Example: cached 1, 2, 3 and data 2, 4
            // remove 1 and 3.
            var removeClubNoArray = _clubInfoTable.GetClubNoArray();
            for (int i = 0; i < removeClubNoArray.Length; i++)
            {
                var clubNo = removeClubNoArray[i];
                if (-1 == data.FindIndex(x => x.club_no == clubNo))
                {
                    removeClubNo.Add(clubNo);
                }
            }

            foreach (var no in removeClubNo)
                _clubInfoTable.RemoveByClubNo(no);

            // 있는 거 갱신
            for (int i = 0, cnt = data.Count; i < cnt; i++)
            {
                // Step two updates club 2 in place and appends club 4 through AddClubInfo.
                // Membership, players, chips and is_union_master are not in the in-game record, so
                // existing clubs keep their cached values and new clubs get the type's defaults.
                lcs._s_club_lobby_data clubLobbyData;
                if (!_clubInfoTable.TryGetByClubNo(data[i].club_no, out clubLobbyData))
                {
                    AddClubInfo(data[i]);
                    continue;
                }

                // These writes go straight to the cached object returned by TryGetByClubNo, which
                // is why nothing is stored back into the table.
                clubLobbyData.club_no = data[i].club_no;
                clubLobbyData.club_id = data[i].club_id;
                clubLobbyData.club_name = data[i].club_name;
                clubLobbyData.role = data[i].role;
                clubLobbyData.club_img = data[i].club_img;
                clubLobbyData.club_img_prev = data[i].club_img_prev;
                clubLobbyData.union_no = data[i].union_no;
                clubLobbyData.union_name = data[i].union_name;
                clubLobbyData.curr_symbol = data[i].curr_symbol;
                clubLobbyData.club_cover_img = data[i].club_cover_img;
                clubLobbyData.club_cover_img_prev = data[i].club_cover_img_prev;
            }
        }

        /// <summary>
        /// Sets the currency only on the first cached club whose union_no equals union_no_. Other
        /// clubs in the same union keep their old symbol, and an unmatched union number changes
        /// nothing.
        /// </summary>
        public void set_club_currency(int union_no_, _e_currency_symbol currency_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (_clubInfoTable.TryGetByUnionNo(union_no_, out clubLobbyData))
            {
                clubLobbyData.curr_symbol = currency_;
            }
        }

        /// <summary>
        /// none for an unknown club as well as for a club that has no symbol set.
        /// </summary>
        public _e_currency_symbol get_club_currency(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return _e_currency_symbol.none;

            return clubLobbyData.curr_symbol;
        }

        /// <summary>
        /// 0 both for a club outside any union and for an unknown club; GetClubState treats both as
        /// a plain club.
        /// </summary>
        public int get_club_union(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return 0;

            return clubLobbyData.union_no;
        }

        /// <summary>
        /// True only for a cached club that has a nonzero union_no and is_union_master set.
        /// </summary>
        public bool IsUnionCreator(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            return _clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData) 
                && clubLobbyData.union_no != 0
                && clubLobbyData.is_union_master;
        }

        /// <summary>
        /// Checked in order: no union, or an unknown club, gives Club. A union club without the
        /// master flag gives UnionMember. Only the remaining case gives UnionMaster.
        /// </summary>
        public EClubState GetClubState(int clubNo)
        {
            if (get_club_union(clubNo) <= 0)
                return EClubState.Club;
            if (!IsUnionCreator(clubNo))
                return EClubState.UnionMember;

            return EClubState.UnionMaster;
        }

        /// <summary>
        /// Returns false and changes nothing when the club is not cached. Otherwise it overwrites
        /// both membership fields and returns true.
        /// </summary>
        public bool UpdateMemberShipInfo(int club_no_, byte membership_level_, long membership_expire_time_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return false;

            clubLobbyData.membership_level = membership_level_;
            clubLobbyData.membership_expire_time = membership_expire_time_;
            return true;
        }

        /// <summary>
        /// union_no_ is accepted but not stored. Only the player and game counts change, and an
        /// unknown club is ignored.
        /// </summary>
        public void UpdateClubInfo(int club_no_, int union_no_, int players_, int club_game_cnt_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
            {
                clubLobbyData.players = players_;
                clubLobbyData.club_game_cnt = club_game_cnt_;
            }
        }

        /// <summary>
        /// 0 for an unknown club; with GetMemberShipImage that becomes an empty sprite name.
        /// </summary>
        public int GetMemberShipLevel(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return 0;

            return clubLobbyData.membership_level;
        }

        /// <summary>
        /// Raw stored expiry value, with no time-zone conversion; 0 for an unknown club.
        /// </summary>
        public long GetMemberShipEndDate(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return 0;

            return clubLobbyData.membership_expire_time;
        }

        /// <summary>
        /// Converts the stored expiry to local time through GlobalTimeManager, then asks it for the
        /// remaining days. Returns 0 for an unknown club.
        /// </summary>
        public int GetMemberShipExpireRemainDays(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return 0;

            DateTime endDate = GlobalTimeManager.ToLocalTime(clubLobbyData.membership_expire_time, true);
            return GlobalTimeManager.ToRemainDays(endDate);
        }

        /// <summary>
        /// Picks the largest unit that fits: 86400 seconds or more shows days, 3600 or more shows
        /// hours, anything less shows minutes. Example: 90000 s left uses the days label, 7200 s
        /// the hours label, 1800 s the minutes label. Each shown count comes from its own
        /// GlobalTimeManager call, not from iSeconds.
        /// </summary>
        public string DisplayMembershipRemainTimes(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return string.Empty;

            DateTime endDate = GlobalTimeManager.ToLocalTime(clubLobbyData.membership_expire_time, true);
            int iSeconds = GlobalTimeManager.ToRemainSecs(endDate);
            if (iSeconds >= (24 * 3600))
            {
                int days = GlobalTimeManager.ToRemainDays(endDate);
                return string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_club_membership_days_left"), GlobalFunction.DisplayNumerical(days));
            }
            else if (iSeconds >= 3600)
            {
                int hours = GlobalTimeManager.ToRemainHours(endDate);
                return string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_club_membership_hours_left"), GlobalFunction.DisplayNumerical(hours));
            }
            else
            {
                int mins = GlobalTimeManager.ToRemainMins(endDate);
                return string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_club_membership_mins_left"), GlobalFunction.DisplayNumerical(mins));
            }
        }

        /// <summary>
        /// Uses the same thresholds and units as DisplayMembershipRemainTimes, but with the expiry
        /// notice texts. Each text goes through ParceNewLine before the number is formatted in.
        /// Returns an empty string for an unknown club.
        /// </summary>
        public string DisplayMembershipExpire(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return string.Empty;

            DateTime endDate = GlobalTimeManager.ToLocalTime(clubLobbyData.membership_expire_time, true);
            int iSeconds = GlobalTimeManager.ToRemainSecs(endDate);
            if (iSeconds >= (24 * 3600))
            {
                int days = GlobalTimeManager.ToRemainDays(endDate);
                return string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_membership_expires_notice_days").ParceNewLine(), GlobalFunction.DisplayNumerical(days));
            }
            else if (iSeconds >= 3600)
            {
                int hours = GlobalTimeManager.ToRemainHours(endDate);
                return string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_membership_expires_notice_hours").ParceNewLine(), GlobalFunction.DisplayNumerical(hours));
            }
            else
            {
                int mins = GlobalTimeManager.ToRemainMins(endDate);
                return string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_membership_expires_notice_mins").ParceNewLine(), GlobalFunction.DisplayNumerical(mins));
            }
        }

        /// <summary>
        /// For a club with union_no 0, the result is whether ModuleClub.IsMasterOrManager accepts
        /// the role. For a club in a union, is_union_master must also be set. An unknown club gives
        /// false.
        /// </summary>
        public bool IsUnlimitedClubChips(int club_no_)
        {
            lcs._s_club_lobby_data clubLobbyData;
            if (!_clubInfoTable.TryGetByClubNo(club_no_, out clubLobbyData))
                return false;


            if (clubLobbyData.union_no == 0)
            {
                return ModuleClub.IsMasterOrManager(clubLobbyData.role);
            }
            else
            {
                if (!clubLobbyData.is_union_master)
                    return false;

                return ModuleClub.IsMasterOrManager(clubLobbyData.role);
            }
        }

        /// <summary>
        /// Keeps the whole response packet and replaces any earlier packet with the same
        /// club_data.club_no.
        /// </summary>
        public void AddClubDetailInfo(lcs_club.P_Club_Lobby_View_Start_RES pk_)
        {
            _clubDetailInfoTable.AddOrUpdate(pk_);
        }

        /// <summary>
        /// Presence test only; the packet itself comes from GetClubDetailInfo.
        /// </summary>
        public bool IsExistClubDetailInfo(int club_no_)
        {
            lcs_club.P_Club_Lobby_View_Start_RES clubDetailInfo;
            return _clubDetailInfoTable.TryGet(club_no_, out clubDetailInfo);
        }

        public lcs_club.P_Club_Lobby_View_Start_RES GetClubDetailInfo(int club_no_)
        {
            lcs_club.P_Club_Lobby_View_Start_RES clubDetailInfo;
            if (!_clubDetailInfoTable.TryGet(club_no_, out clubDetailInfo))
                return null;

            return clubDetailInfo;
        }

        /// <summary>
        /// The filter setters create the club's Filter on first use through GetOrCreate. The
        /// getters further down never create one and return the none default for clubs without a
        /// Filter.
        /// </summary>
        public void AddGameTableFilter_Ring_Full_Table_Hide_all(_e_filter_ring_hide ring_hide_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).ring_hide_all = ring_hide_;
        }

        public void AddGameTableFilter_Ring_Full_Table_Hide_nlh(_e_filter_ring_hide ring_hide_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).ring_hide_nlh = ring_hide_;
        }

        public void AddGameTableFilter_Ring_Full_Table_Hide_6plus(_e_filter_ring_hide ring_hide_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).ring_hide_6plus = ring_hide_;
        }

        /// <summary>
        /// Despite its name, this writes plo_hide_, a field separate from the three ring_hide
        /// fields.
        /// </summary>
        public void AddGameTableFilter_Plo_Full_Table_Hide(_e_filter_ring_hide plo_hide_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).plo_hide_ = plo_hide_;
        }

        /// <summary>
        /// mtt and sng are separate TourFilter objects, so a club's MTT and SNG settings change
        /// independently.
        /// </summary>
        public void AddGameTableFilter_Mtt_Filter(_e_filter_club_tour_buyin tour_filter_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).mtt.tour_filter_ = tour_filter_;
        }

        public void AddGameTableFilter_Sng_Filter(_e_filter_club_tour_buyin tour_filter_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).sng.tour_filter_ = tour_filter_;
        }

        public void AddGameTableFilter_Mtt_Filter_Gametype(_e_filter_club_tour_gametype tour_filter_gametype_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).mtt.tour_filter_gametype_ = tour_filter_gametype_;
        }

        public void AddGameTableFilter_Sng_Filter_Gametype(_e_filter_club_tour_gametype tour_filter_gametype_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).sng.tour_filter_gametype_ = tour_filter_gametype_;
        }

        public void AddGameTableFilter_Mtt_Full_Table_Hide(_e_filter_tour_hide tour_full_hide_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).mtt.tour_full_hide_ = tour_full_hide_;
        }

        public void AddGameTableFilter_Sng_Full_Table_Hide(_e_filter_tour_hide tour_full_hide_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).sng.tour_full_hide_ = tour_full_hide_;
        }


        /// <summary>
        /// The getters read through TryGet and fall back to none, the same value a fresh Filter
        /// holds, so a club with no Filter and a club with an untouched Filter look the same.
        /// </summary>
        public _e_filter_ring_hide get_Ring_Full_Table_Hide_all(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_ring_hide.none;

            return filter.ring_hide_all;
        }

        public _e_filter_ring_hide get_Ring_Full_Table_Hide_nlh(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_ring_hide.none;

            return filter.ring_hide_nlh;
        }

        public _e_filter_ring_hide get_Ring_Full_Table_Hide_6plus(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_ring_hide.none;

            return filter.ring_hide_6plus;
        }

        public _e_filter_ring_hide get_Plo_Full_Table_Hide(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_ring_hide.none;

            return filter.plo_hide_;
        }

        public _e_filter_club_tour_buyin get_Mtt_Filter(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_club_tour_buyin.none;

            return filter.mtt.tour_filter_;
        }

        public _e_filter_club_tour_buyin get_Sng_Filter(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_club_tour_buyin.none;

            return filter.sng.tour_filter_;
        }

        public _e_filter_club_tour_gametype get_Mtt_Filter_Gametype(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_club_tour_gametype.none;

            return filter.mtt.tour_filter_gametype_;
        }

        public _e_filter_club_tour_gametype get_Sng_Filter_Gametype(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_club_tour_gametype.none;

            return filter.sng.tour_filter_gametype_;
        }

        public _e_filter_tour_hide get_Mtt_Full_Table_Hide(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_tour_hide.none;

            return filter.mtt.tour_full_hide_;
        }

        public _e_filter_tour_hide get_Sng_Full_Table_Hide(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_tour_hide.none;

            return filter.sng.tour_full_hide_;
        }


        /// <summary>
        /// The Add list methods append without checking for duplicates, so adding the same value
        /// twice stores it twice. The matching Remove methods take out every copy.
        /// </summary>
        public void AddGameTableFilter_All_Game_Filter_List(int all_filter_bb_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).all_filter_select_list.Add(all_filter_bb_);
        }

        public void AddGameTableFilter_NLH_Game_Filter_List(int nlh_filter_bb_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).nlh_filter_select_list.Add(nlh_filter_bb_);
        }

        public void AddGameTableFilter_PLO_Game_Filter_List(int plo_filter_bb_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).plo_filter_select_list.Add(plo_filter_bb_);
        }

        /// <summary>
        /// Sets one PLO variant flag. The Filter constructor seeds the six variants with false;
        /// assigning through the indexer also adds a key outside that set.
        /// </summary>
        public void AddGameTableFilter_PLO_select(_e_filter_club_gametype gameType, bool select_yn_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).ploSelects[gameType] = select_yn_;
        }


        public void AddGameTableFilter_SHO_Game_Filter_List(int sho_filter_sb_, int club_no_)
        {
            _filterTable.GetOrCreate(club_no_).sho_filter_select_list.Add(sho_filter_sb_);
        }



        /// <summary>
        /// Walks backwards so RemoveAt never shifts items not yet visited, and removes every
        /// occurrence of the value. A club without a Filter is left alone and no Filter is created.
        /// </summary>
        public void RemoveGameTableFilter_All_Game_Filter_List(int all_filter_bb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return;

            for (int i = filter.all_filter_select_list.Count - 1; i >= 0; i--)
            {
                if (filter.all_filter_select_list[i] == all_filter_bb_)
                {
                    filter.all_filter_select_list.RemoveAt(i);
                }
            }
        }

        public void RemoveGameTableFilter_NLH_Game_Filter_List(int nlh_filter_bb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return;

            for (int i = filter.nlh_filter_select_list.Count - 1; i >= 0; i--)
            {
                if (filter.nlh_filter_select_list[i] == nlh_filter_bb_)
                {
                    filter.nlh_filter_select_list.RemoveAt(i);
                }
            }
        }

        public void RemoveGameTableFilter_PLO_Game_Filter_List(int plo_filter_bb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return;

            for (int i = filter.plo_filter_select_list.Count - 1; i >= 0; i--)
            {
                if (filter.plo_filter_select_list[i] == plo_filter_bb_)
                {
                    filter.plo_filter_select_list.RemoveAt(i);
                }
            }
        }

        public void RemoveGameTableFilter_SHO_Game_Filter_List(int sho_filter_sb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return;

            for (int i = filter.sho_filter_select_list.Count - 1; i >= 0; i--)
            {
                if (filter.sho_filter_select_list[i] == sho_filter_sb_)
                {
                    filter.sho_filter_select_list.RemoveAt(i);
                }
            }
        }



        /// <summary>
        /// Returns the value itself when it is in the list, otherwise -1, so callers use the result
        /// as a found flag.
        /// </summary>
        public int get_All_Game_Filter_Item(int check_bb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return -1;

            foreach (int value in filter.all_filter_select_list)
            {
                if (value == check_bb_)
                {
                    return value;
                }
            }

            return -1;
        }

        public int get_NLH_Game_Filter_Item(int check_bb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return -1;

            foreach (int value in filter.nlh_filter_select_list)
            {
                if (value == check_bb_)
                {
                    return value;
                }
            }

            return -1;
        }

        public int get_PLO_Game_Filter_Item(int check_bb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return -1;

            foreach (int value in filter.plo_filter_select_list)
            {
                if (value == check_bb_)
                {
                    return value;
                }
            }

            return -1;
        }

        /// <summary>
        /// ContainsKey guards the indexer, so a key not in ploSelects reads as false instead of
        /// throwing KeyNotFoundException.
        /// </summary>
        public bool get_PLO_select(_e_filter_club_gametype gameType, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return false;

            return filter.ploSelects.ContainsKey(gameType) && filter.ploSelects[gameType];
        }

        /// <summary>
        /// Builds one flags value by OR-ing the enum values of every variant set to true. Example:
        /// plo4 and plo5_hl selected gives (int)plo4 | (int)plo5_hl. With nothing selected the mask
        /// is 0. An unknown club returns none.
        /// </summary>
        public _e_filter_club_gametype get_PLO_select_gametypes(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return _e_filter_club_gametype.none;

            var mask = 0;
            foreach (var item in filter.ploSelects)
            {
                if (item.Value)
                    mask |= (int)item.Key;
            }

            return (_e_filter_club_gametype)mask;
        }

        public int get_SHO_Game_Filter_Item(int check_sb_, int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return -1;

            foreach (int value in filter.sho_filter_select_list)
            {
                if (value == check_sb_)
                {
                    return value;
                }
            }

            return -1;
        }



        /// <summary>
        /// Returns the stored list itself, so a caller that changes it changes the filter. An
        /// unknown club gets a new empty list that is not stored, so additions to it are lost.
        /// </summary>
        public List<int> get_All_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return new List<int>();

            return filter.all_filter_select_list;
        }

        public List<int> get_NLH_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return new List<int>();

            return filter.nlh_filter_select_list;
        }

        public List<int> get_PLO_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return new List<int>();

            return filter.plo_filter_select_list;
        }

        public List<int> get_SHO_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (!_filterTable.TryGet(club_no_, out filter))
                return new List<int>();

            return filter.sho_filter_select_list;
        }



        /// <summary>
        /// Empties only this list and keeps the Filter with its other settings. No Filter is
        /// created for an unknown club.
        /// </summary>
        public void Clear_All_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (_filterTable.TryGet(club_no_, out filter))
            {
                filter.all_filter_select_list.Clear();
            }
        }

        public void Clear_NLH_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (_filterTable.TryGet(club_no_, out filter))
            {
                filter.nlh_filter_select_list.Clear();
            }
        }

        public void Clear_PLO_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (_filterTable.TryGet(club_no_, out filter))
            {
                filter.plo_filter_select_list.Clear();
            }
        }

        public void Clear_SHO_Game_Filter_List(int club_no_)
        {
            Filter filter;
            if (_filterTable.TryGet(club_no_, out filter))
            {
                filter.sho_filter_select_list.Clear();
            }
        }




        // -------- 게임 필터 사용중인지 확인 --------

        public bool IS_GameAllFilterActive(int club_no_)
        {
            // Each IS_ check reads through the getters, so a club without a Filter is never
            // reported active.
            return get_All_Game_Filter_List(club_no_).Count > 0;
        }

        public bool IS_GameNLHFilterActive(int club_no_)
        {
            return get_NLH_Game_Filter_List(club_no_).Count > 0;
        }

        public bool IS_GamePLOFilterActive(int club_no_)
        {
            // PLO counts as active when either a stake value is selected or at least one variant
            // flag is set.
            return get_PLO_Game_Filter_List(club_no_).Count > 0 || get_PLO_select_gametypes(club_no_) != _e_filter_club_gametype.none;
        }

        public bool IS_GameMTTFilterActive(int club_no_)
        {
            // A tournament kind is active when its game type or its buy-in filter differs from
            // none. The full-table hide setting does not count.
            return get_Mtt_Filter_Gametype(club_no_) != _e_filter_club_tour_gametype.none || get_Mtt_Filter(club_no_) != _e_filter_club_tour_buyin.none;
        }

        public bool IS_GameSNGFilterActive(int club_no_)
        {
            return get_Sng_Filter_Gametype(club_no_) != _e_filter_club_tour_gametype.none || get_Sng_Filter(club_no_) != _e_filter_club_tour_buyin.none;
        }

        public bool IS_GameSHOFilterActive(int club_no_)
        {
            return get_SHO_Game_Filter_List(club_no_).Count > 0;
        }



        /// <summary>
        /// Ordered list of lobby records. Every lookup is a linear scan that stops at the first
        /// match, so list order decides which record is returned for a repeated union number or id.
        /// </summary>
        public class ClubInfoTable
        {
            private List<lcs._s_club_lobby_data> _clubInfos = new List<lcs._s_club_lobby_data>();

            public int Count { get { return _clubInfos.Count; } }

            /// <summary>
            /// Copies the club numbers into a new array, so callers can remove records while
            /// walking it.
            /// </summary>
            public int[] GetClubNoArray()
            {
                return _clubInfos.Select(x => x.club_no).ToArray();
            }

            public void Clear()
            {
                _clubInfos.Clear();
            }

            /// <summary>
            /// The backward loop removes every record with that club number, without skipping
            /// neighbours as indexes shift.
            /// </summary>
            public void RemoveByClubNo(int clubNo)
            {
                for (int i = _clubInfos.Count - 1; i >= 0; i--)
                {
                    if (_clubInfos[i].club_no == clubNo)
                    {
                        _clubInfos.RemoveAt(i);
                    }
                }
            }

            /// <summary>
            /// Bounds check covers negative and too-large indexes and sets clubInfo to null before
            /// returning false.
            /// </summary>
            public bool TryGetByIndex(int index, out lcs._s_club_lobby_data clubInfo)
            {
                if (index < 0 || index >= _clubInfos.Count)
                {
                    clubInfo = null;
                    return false;
                }

                clubInfo = _clubInfos[index];
                return true;
            }

            public bool TryGetByClubNo(int clubNo, out lcs._s_club_lobby_data clubInfo)
            {
                foreach (var item in _clubInfos)
                {
                    if (item.club_no == clubNo)
                    {
                        clubInfo = item;
                        return true;
                    }
                }

                clubInfo = null;
                return false;
            }

            /// <summary>
            /// Static string.Equals compares ordinally and counts two nulls as equal, so a null
            /// clubId can match a record whose club_id is null.
            /// </summary>
            public bool TryGetByClubId(string clubId, out lcs._s_club_lobby_data clubInfo)
            {
                foreach (var item in _clubInfos)
                {
                    if (string.Equals(item.club_id, clubId))
                    {
                        clubInfo = item;
                        return true;
                    }
                }

                clubInfo = null;
                return false;
            }

            /// <summary>
            /// First match only; used by set_club_currency, so only one club per union is reached.
            /// </summary>
            public bool TryGetByUnionNo(int unionNo, out lcs._s_club_lobby_data clubInfo)
            {
                foreach (var item in _clubInfos)
                {
                    if (item.union_no == unionNo)
                    {
                        clubInfo = item;
                        return true;
                    }
                }

                clubInfo = null;
                return false;
            }

            public int IndexOfByClubNo(int clubNo)
            {
                for (int i = 0, cnt = _clubInfos.Count; i < cnt; i++)
                {
                    if (_clubInfos[i].club_no == clubNo)
                        return i;
                }

                return 0;
            }

            /// <summary>
            /// Returns the existing record or appends a new one with only club_no set. SetClubInfos
            /// and both AddClubInfo overloads go through here, so none of them creates a second
            /// record for the same club number.
            /// </summary>
            public lcs._s_club_lobby_data GetOrCreateByClubNo(int clubNo)
            {
                lcs._s_club_lobby_data clubInfo;
                if (TryGetByClubNo(clubNo, out clubInfo))
                    return clubInfo;

                clubInfo = new lcs._s_club_lobby_data();
                clubInfo.club_no = clubNo;
                _clubInfos.Add(clubInfo);
                return clubInfo;
            }

            /// <summary>
            /// Clears first and then merges through GetOrCreateByClubNo. If list_ repeats a club
            /// number, the later entry's fields overwrite the earlier ones in a single record.
            /// </summary>
            public void SetClubInfos(List<lcs._s_club_lobby_data> list_)
            {
                Clear();

                foreach (var item in list_)
                {
                    lcs._s_club_lobby_data clubInfo = GetOrCreateByClubNo(item.club_no);
                    clubInfo.club_no = item.club_no;
                    clubInfo.club_id = item.club_id;
                    clubInfo.club_name = item.club_name;
                    clubInfo.role = item.role;
                    clubInfo.club_chip = item.club_chip;
                    clubInfo.club_game_cnt = item.club_game_cnt;
                    clubInfo.club_img = item.club_img;
                    clubInfo.club_img_prev = item.club_img_prev;
                    clubInfo.is_union_master = item.is_union_master;
                    clubInfo.union_no = item.union_no;
                    clubInfo.union_name = item.union_name;
                    clubInfo.players = item.players;
                    clubInfo.curr_symbol = item.curr_symbol;
                    clubInfo.membership_level = item.membership_level;
                    clubInfo.membership_expire_time = item.membership_expire_time;
                    clubInfo.club_cover_img = item.club_cover_img;
                    clubInfo.club_cover_img_prev = item.club_cover_img_prev;
                }
            }

            /// <summary>
            /// Fills a record from a club creation packet. Fields the packet lacks get fixed
            /// values: role "S", chips 0, an empty previous image and union name, and currency
            /// none.
            /// </summary>
            public void AddClubInfo(lcs._s_club_info data_)
            {
                lcs._s_club_lobby_data clubInfo = GetOrCreateByClubNo(data_.club_no);
                clubInfo.club_no = data_.club_no;
                clubInfo.club_id = data_.club_id;
                clubInfo.club_name = data_.club_name;
                clubInfo.role = "S";
                clubInfo.club_chip = 0;
                clubInfo.club_game_cnt = data_.club_game_cnt;
                clubInfo.club_img = data_.club_img;
                clubInfo.club_img_prev = "";
                clubInfo.is_union_master = data_.is_union_master;
                clubInfo.union_no = data_.union_no;
                clubInfo.union_name = "";
                clubInfo.players = data_.players;
                clubInfo.curr_symbol = _e_currency_symbol.none;
                clubInfo.membership_level = data_.membership_level;
                clubInfo.membership_expire_time = data_.membership_expire_time;
                clubInfo.club_cover_img = data_.club_cover_img;
                clubInfo.club_cover_img_prev = data_.club_cover_img_prev;
            }

            /// <summary>
            /// Copies only the fields the in-game record carries. Membership, players, chips, game
            /// count and is_union_master keep what the record had, which for a new record are the
            /// type's defaults.
            /// </summary>
            public void AddClubInfo(lcs._s_club_lobby_ingame_data data_)
            {
                lcs._s_club_lobby_data clubInfo = GetOrCreateByClubNo(data_.club_no);
                clubInfo.club_no = data_.club_no;
                clubInfo.club_id = data_.club_id;
                clubInfo.club_name = data_.club_name;
                clubInfo.role = data_.role;
                clubInfo.club_img = data_.club_img;
                clubInfo.club_img_prev = data_.club_img_prev;
                clubInfo.union_no = data_.union_no;
                clubInfo.union_name = data_.union_name;
                clubInfo.curr_symbol = data_.curr_symbol;
                clubInfo.club_cover_img = data_.club_cover_img;
                clubInfo.club_cover_img_prev = data_.club_cover_img_prev;
            }
        }

        /// <summary>
        /// Detail packets keyed by club_data.club_no in a list searched linearly. AddOrUpdate
        /// replaces any match, so each club has at most one packet.
        /// </summary>
        public class ClubDetailInfoTable
        {
            private List<lcs_club.P_Club_Lobby_View_Start_RES> _club_detail_infos = new List<lcs_club.P_Club_Lobby_View_Start_RES>();

            public void AddOrUpdate(lcs_club.P_Club_Lobby_View_Start_RES data)
            {
                for (int i = 0, cnt = _club_detail_infos.Count; i < cnt; i++)
                {
                    if (_club_detail_infos[i].club_data.club_no == data.club_data.club_no)
                    {
                        // The earlier packet object is dropped rather than merged; the new packet
                        // becomes the only one held for that club.
                        _club_detail_infos[i] = data;
                        return;
                    }
                }

                _club_detail_infos.Add(data);
            }

            /// <summary>
            /// Returns the stored packet object, or null together with false.
            /// </summary>
            public bool TryGet(int clubNo, out lcs_club.P_Club_Lobby_View_Start_RES clubDetailInfo)
            {
                foreach (var item in _club_detail_infos)
                {
                    if (item.club_data.club_no == clubNo)
                    {
                        clubDetailInfo = item;
                        return true;
                    }
                }

                clubDetailInfo = null;
                return false;
            }
        }

        /// <summary>
        /// Filters per club number. A slot can hold null: TryRemove nulls a slot instead of
        /// deleting the key, and TryGet and Add treat a null slot as missing.
        /// </summary>
        public class FilterTable
        {
            private Dictionary<int, Filter> _dict = new Dictionary<int, Filter>();

            public void Clear()
            {
                _dict.Clear();
            }

            /// <summary>
            /// Requires both a key and a non-null value, so a nulled slot reports false with filter
            /// set to null.
            /// </summary>
            public bool TryGet(int clubNo, out Filter filter)
            {
                filter = null;
                if (_dict.ContainsKey(clubNo) && _dict[clubNo] != null)
                {
                    filter = _dict[clubNo];
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Never returns null: a missing or nulled slot gets a fresh Filter through Add.
            /// </summary>
            public Filter GetOrCreate(int clubNo)
            {
                Filter filter;
                if (TryGet(clubNo, out filter))
                    return filter;
                else
                    return Add(clubNo);
            }

            /// <summary>
            /// Keeps the key but stores null. Returns true whenever the key existed, even if its
            /// slot was already null.
            /// </summary>
            public bool TryRemove(int clubNo)
            {
                if (_dict.ContainsKey(clubNo))
                {
                    _dict[clubNo] = null;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Creates a Filter when the key is absent or its slot is null, otherwise keeps the
            /// existing one. Either way it returns the Filter now stored.
            /// </summary>
            public Filter Add(int clubNo)
            {
                if (!_dict.ContainsKey(clubNo))
                {
                    _dict.Add(clubNo, new Filter(clubNo));
                }
                else
                {
                    if (_dict[clubNo] == null)
                    {
                        _dict[clubNo] = new Filter(clubNo);
                    }
                }

                return _dict[clubNo];
            }
        }

        /// <summary>
        /// All lobby filter settings for one club. The constructor sets every enum field to none
        /// and every list to empty.
        /// </summary>
        public class Filter
        {
            public int club_no = 0;
            public _e_filter_ring_hide ring_hide_all;
            public _e_filter_ring_hide ring_hide_nlh;
            public _e_filter_ring_hide ring_hide_6plus;
            public _e_filter_ring_hide plo_hide_;
            public TourFilter mtt;
            public TourFilter sng;
            /// <summary>
            /// Selection flag per PLO variant, seeded with six variants set to false;
            /// get_PLO_select_gametypes ORs the true ones together.
            /// </summary>
            public Dictionary<_e_filter_club_gametype, bool> ploSelects;
            /// <summary>
            /// Selected values per game category, matched by plain equality in the get, remove and
            /// clear methods.
            /// </summary>
            public List<int> all_filter_select_list;
            public List<int> nlh_filter_select_list;
            public List<int> plo_filter_select_list;
            public List<int> sho_filter_select_list;

            /// <summary>
            /// Buy-in, game type and full-table hide settings for one tournament kind.
            /// </summary>
            public class TourFilter
            {
                /// <summary>
                /// A TourFilter created by Filter starts at none, because the Filter constructor
                /// overwrites this initial value.
                /// </summary>
                public _e_filter_club_tour_buyin tour_filter_ = _e_filter_club_tour_buyin.all;
                public _e_filter_club_tour_gametype tour_filter_gametype_;
                public _e_filter_tour_hide tour_full_hide_;
            }

            /// <summary>
            /// mtt and sng have to be created before their fields are assigned below, or those
            /// assignments would throw.
            /// </summary>
            public Filter(int clubNo)
            {
                mtt = new TourFilter();
                sng = new TourFilter();


                ploSelects = new Dictionary<_e_filter_club_gametype, bool>()
                {
                    {_e_filter_club_gametype.plo4, false},
                    {_e_filter_club_gametype.plo5, false},
                    {_e_filter_club_gametype.plo6, false},
                    {_e_filter_club_gametype.plo4_hl, false},
                    {_e_filter_club_gametype.plo5_hl, false},
                    {_e_filter_club_gametype.plo6_hl, false}
                };


                all_filter_select_list = new List<int>();
                nlh_filter_select_list = new List<int>();
                plo_filter_select_list = new List<int>();
                sho_filter_select_list = new List<int>();


                club_no = clubNo;
                ring_hide_all = _e_filter_ring_hide.none;
                ring_hide_nlh = _e_filter_ring_hide.none;
                ring_hide_6plus = _e_filter_ring_hide.none;
                plo_hide_ = _e_filter_ring_hide.none;


                // These resets make the MTT and SNG getters report none for a new Filter, so
                // IS_GameMTTFilterActive and IS_GameSNGFilterActive stay false until a setter
                // runs.
                mtt.tour_filter_ = _e_filter_club_tour_buyin.none;
                mtt.tour_filter_gametype_ = _e_filter_club_tour_gametype.none;
                mtt.tour_full_hide_ = _e_filter_tour_hide.none;

                sng.tour_filter_ = _e_filter_club_tour_buyin.none;
                sng.tour_filter_gametype_ = _e_filter_club_tour_gametype.none;
                sng.tour_full_hide_ = _e_filter_tour_hide.none;


                all_filter_select_list = new List<int>();
                nlh_filter_select_list = new List<int>();
                plo_filter_select_list = new List<int>();
            }
        }
    }
}
