/*
 * These nested command classes handle server replies and pushes for club features: the main lobby
 * club list, club creation, search and join, notice, name and logo edits, the club lobby view,
 * game lists, ring game detail and wait lists, batch creation of ring games from templates, and
 * private-game passwords. Each class binds one packet type through LsCommand<T>, and its
 * RunCommand override reads the received packet from _pk. Most handlers share one shape: they hide
 * the network-wait loading UI and check err_cd. On an error they pass the code to
 * ErrorCodeHelper.HandleLocalize. On success they update cached state in ClubManager or
 * DataManager, then redraw whichever UI is present (the in-game multi-table popup, the club lobby
 * view or the main lobby) or broadcast an FSSignalService signal. Each override returns true,
 * except some error branches that return HandleLocalize's result.
 */
using static RALVEREL.lcs_club;
using RALVEREL.ls;
using Lobby;
using MPUIKIT;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.Linq;

namespace RALVEREL
{
    public static partial class Cmd_lcs_club
    {
        /// <summary>
        /// Caches refreshed club info from the packet list. Only outside multi-game mode does it
        /// also redraw the multi-table popup and report errors.
        /// </summary>
        public class Club_Main_Lobby_InGame_RES : LsCommand<P_Club_Main_Lobby_InGame_RES>
        {
            protected override bool RunCommand()
            {
                // In multi-game mode a failed reply is dropped without any message, and only the
                // club cache is touched.
                if (App.IsMultiGame())
                {
                    if (_pk.err_cd == _e_err_t.no_error)
                    {
                        ClubManager.Instance.update_club_info(_pk.list);
                    }
                }
                else
                {
                    if (_pk.err_cd == _e_err_t.no_error)
                    {
                        //업데이트
                        ClubManager.Instance.update_club_info(_pk.list);
                        // The popup lookup is cast to the multi-table popup type, and the null
                        // check skips the redraw when the lookup yields nothing.
                        var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                        if (null != popup)
                        {
                            popup.Draw_P_Club_Main_Lobby_InGame_RES(_pk);
                        }
                    }
                    else
                    {
                        // MethodBase.GetCurrentMethod().Name is evaluated inside RunCommand, so
                        // every handler in this class set passes the same name, "RunCommand", as
                        // context to the error helper.
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Rebuilds the cached club set only when the packet says a full list was sent. Outside
        /// multi-game mode it also refreshes the main lobby and career panel.
        /// </summary>
        public class Club_Main_Lobby_Start_RES : LsCommand<P_Club_Main_Lobby_Start_RES>
        {
            protected override bool RunCommand()
            {
                if (App.IsMultiGame())
                {
                    //전체 정보 오면 셋팅
                    if (_pk.is_requset_club_list)
                    {
                        ClubManager.Instance.set_club_infos(_pk.list);
                    }
                }
                else
                {
                    //전체 정보 오면 셋팅
                    if (_pk.is_requset_club_list)
                    {
                        // This value is captured before set_club_infos runs, so it reflects the
                        // state from before this packet. It is true when _init_club_info_yn was
                        // still false, for example on the first full list after login, and that
                        // holds even if the call changes the flag.
                        var is_update = !ClubManager.Instance._init_club_info_yn;
                        ClubManager.Instance.set_club_infos(_pk.list);
                        GameUIManager.Instance.GetPageUI().RefreshMainLobby(is_update);
                        GameUIManager.Instance.GetPageUI().LobbyCareerPanelSetting();
                    }
                    // Runs on every start reply outside multi-game mode, even when no club list
                    // came with it. The share-club deep link below runs in both modes after all
                    // cache updates.
                    ClubManager.Instance.ProcessLockList();
                }
                //클럽 조인 딥링크 처리
                DLinkFunction.ProcessShareClub();
                return true;
            }
        }

        //전체 클럽에 대한 갱신이 있을 경우 오는 명령어
        public class Club_Main_Lobby_Update_INFO :
            LsCommand<P_Club_Main_Lobby_Update_INFO>
        {
            /// <summary>
            /// Patches three fields on clubs that are already cached, then redraws the main lobby
            /// once. Clubs that are not in the cache are not added.
            /// </summary>
            protected override bool RunCommand()
            {
                //오는 리스트에 대한 업데이트 해준다.
                foreach (var lobby_update_data in _pk.list)
                {
                    var club_info = RALVEREL.ClubManager.Instance.GetClubInfoByClubNo(lobby_update_data.club_no);
                    if (null == club_info)
                    {
                        // An unknown club_no is skipped rather than created, so an update for a
                        // club missing from the cache is silently lost.
                        continue;
                    }
                    club_info.union_no = lobby_update_data.union_no;
                    club_info.club_game_cnt = lobby_update_data.club_game_cnt;
                    club_info.players = lobby_update_data.players;
                }

                // The redraw happens once after the whole loop, not per entry, and it also runs
                // when the list is empty.
                GameUIManager.Instance.GetPageUI().UpdateMainLobby();

                return true;
            }
        }

        /// <summary>
        /// Declares no RunCommand override, so the packet gets only the base LsCommand behaviour.
        /// </summary>
        public class Club_Main_Lobby_End_RES :
            LsCommand<P_Club_Main_Lobby_End_RES>
        {
        }

        /// <summary>
        /// Hands the pre-creation data straight to the club panel of the main lobby slider without
        /// checking err_cd. Nothing is drawn when that panel is absent.
        /// </summary>
        public class Club_Create_Before_RES : LsCommand<P_Club_Create_Before_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                GameObject panel = GameUIManager.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.club);
                if (null != panel)
                {
                    Home_Club_Panel homeClubPanel = panel.GetComponent<Home_Club_Panel>();
                    homeClubPanel.ResDataInfo(_pk);
                }
                return true;
            }
        }

        public class Club_Create_RES : LsCommand<P_Club_Create_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                // On failure the handler returns the helper's result and passes club_info.club_no
                // as extra context, so club_info is read even on the error path.
                if (_pk.err_cd != _e_err_t.no_error)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_info.club_no);
                }

                // The new club is cached in both modes, but closing the create popup and showing
                // the completion popup happen only outside multi-game mode.
                ClubManager.Instance.AddClubInfo_OnCreate(_pk.club_info);
                if (false == App.IsMultiGame())
                {
                    var popup = (Lobby_Create_Club_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreate);
                    if (null != popup)
                    {
                        popup.OnClickClose();
                    }

                    PopupManager.Instance.ShowCreateCompleteClubPopup(_pk.club_info.club_no);
                }
                return true;
            }
        }

        public class Club_Create_Step2_RES : LsCommand<P_Club_Create_Step2_RES>
        {
            protected override bool RunCommand()
            {
                // This second creation step does not hide the loading UI. On success it closes the
                // create popup, if one is open, and shows the completion popup for the new club
                // number.
                if (_pk.err_cd == _e_err_t.no_error)
                {
                    var popup = (Lobby_Create_Club_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreate);
                    if (null != popup)
                    {
                        popup.OnClickClose();
                    }
                    PopupManager.Instance.ShowCreateCompleteClubPopup(_pk.club_info.club_no);
                }
                else
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_info.club_no);
                }

                return true;
            }
        }

        public class Club_Join_Search_RES : LsCommand<P_Club_Join_Search_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                // no_error_value_1 is checked before the general error test, because it is not
                // no_error and would otherwise be localized as an error. Instead it tells the open
                // search popup that the search was rejected.
                if (_pk.err_cd == _e_err_t.no_error_value_1)
                {
                    var popup = (Lobby_Search_Club_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubSearch);
                    if (null != popup)
                    {
                        popup.OnRejectSearch();
                    }
                    return true;
                }

                if (_pk.err_cd != _e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                    return true;
                }

                // A successful search opens the join popup with the whole packet, and the popup
                // reads the found club from it.
                PopupManager.Instance.ShowJoinClubPopup(_pk);

                return true;
            }
        }

        public class Club_Join_RES : LsCommand<P_Club_Join_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();

                if (_pk.err_cd != _e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                else
                {
                    // The join result is drawn only into an open join popup. If that popup has
                    // closed, the success is not shown anywhere here.
                    Lobby_Join_Club_Popup joinPopup = (Lobby_Join_Club_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubJoin);
                    if (null != joinPopup)
                    {
                        joinPopup.Draw_P_Club_Join_RES(_pk);
                    }
                }
                return true;
            }
        }


        public class Club_Join_Approve_INFO : LsCommand<P_Club_Join_Approve_INFO>
        {
            protected override bool RunCommand()
            {
                // An approval push triggers a fresh main lobby start request, and
                // Club_Main_Lobby_Start_RES above handles its reply.
                SocketManager.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ();
                return true;
            }
        }

        public class Club_Join_INFO : LsCommand<P_Club_Join_INFO>
        {
            protected override bool RunCommand()
            {
                // Flags a pending member request for the club, then emits UpdateAlert with club_no
                // so alert badges can refresh.
                DataManager.Instance.Alert_SetMemberRequest(_pk.club_no);
                FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _pk.club_no));
                return true;
            }
        }

        public class Club_Notice_Edit_RES : LsCommand<P_Club_Notice_Edit_RES>
        {
            protected override bool RunCommand()
            {
                // Only negative codes count as failure here, unlike the other handlers that
                // compare with no_error, so any code of zero or above falls through to the success
                // path.
                if (_pk.err_cd < 0)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                    return true;
                }
                PopupManager.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_change_has_been_saved"), false);
                // The notice is stored through DataManager rather than ClubManager's club info
                // cache.
                RALVEREL.DataManager.Instance.SetClubNotice(_pk.club_no, _pk.club_notice);
                return true;
            }
        }

        public class Club_Name_Edit_RES : LsCommand<P_Club_Name_Edit_RES>
        {
            protected override bool RunCommand()
            {
                // The reply may carry a new name, a new image or both. Each non-empty field
                // updates the cache and emits its own signal, and an empty field leaves the cached
                // value as it was.
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                if (_pk.err_cd != _e_err_t.no_error)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }
                PopupManager.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_change_complete"), false);

                if (!string.IsNullOrEmpty(_pk.club_name))
                {
                    var club_data = RALVEREL.ClubManager.Instance.GetClubInfoByClubNo(_pk.club_no);
                    if (null != club_data)
                    {
                        club_data.club_name = _pk.club_name;
                    }
                    // The name signal is emitted even when the club is not cached, so listeners
                    // are told about the change either way.
                    FSSignalService.Emit(FSSignalKeys.UpdateClubName, new HSVariant().AppendInt("club_no", _pk.club_no));
                }

                if (!string.IsNullOrEmpty(_pk.club_img))
                {
                    var club_data = RALVEREL.ClubManager.Instance.GetClubInfoByClubNo(_pk.club_no);
                    if (null != club_data)
                    {
                        club_data.club_img = _pk.club_img;
                        club_data.club_img_prev = _pk.club_img_prev;
                    }
                    // The image signal carries the image name as well as club_no, so listeners
                    // need not read it from the cache.
                    FSSignalService.Emit(FSSignalKeys.UpdateClubImage, new HSVariant().AppendInt("club_no", _pk.club_no).AppendString("name", _pk.club_img));
                }

                // The popup redraw and the main lobby refresh run whatever fields changed.
                var popup = (Lobby_Club_Change_Logo_Name_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ChangeClub);
                if (null != popup)
                {
                    popup.Disp_P_Club_Name_Edit_RES(_pk);
                }
                GameUIManager.Instance.GetPageUI().UpdateMainLobby();

                return true;
            }
        }

        public class Club_Logo_Edit_RES : LsCommand<P_Club_Logo_Edit_RES>
        {
            protected override bool RunCommand()
            {
                // Unlike the name edit, this handler does not hide the loading UI, and it
                // overwrites all four image fields without checking whether they are empty.
                if (_pk.err_cd != _e_err_t.no_error)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }
                PopupManager.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_change_complete"), false);
                var club_data = RALVEREL.ClubManager.Instance.GetClubInfoByClubNo(_pk.club_no);
                if (null != club_data)
                {
                    club_data.club_img = _pk.img;
                    club_data.club_img_prev = _pk.img_prev;
                    club_data.club_cover_img = _pk.cover_img;
                    club_data.club_cover_img_prev = _pk.cover_img_prev;
                }

                var popup = (Lobby_Club_Change_Logo_Name_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ChangeClub);
                if (null != popup)
                {
                    popup.Disp_P_Club_Logo_Edit_RES(_pk);
                }

                // The image signal is emitted even when the club is missing from the cache.
                FSSignalService.Emit(FSSignalKeys.UpdateClubImage, new HSVariant().AppendInt("club_no", _pk.club_no).AppendString("name", _pk.img));

                GameUIManager.Instance.GetPageUI().UpdateMainLobby();

                return true;
            }
        }

        public class Club_Lobby_View_Start_RES : LsCommand<P_Club_Lobby_View_Start_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != _e_err_t.no_error)
                {
                    // A not-a-member error first leaves the club lobby, if page UI exists, and
                    // then reports the error.
                    if (_e_err_t.club_not_member == _pk.err_cd)
                    {
                        var page_ui = GameUIManager.Instance.GetPageUI();
                        if (page_ui != null)
                        {
                            page_ui.QuitClubLobby();
                        }
                    }
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                if (_pk.err_cd == _e_err_t.no_error)
                {
                    // On success the club detail is cached, the inbox, member request and chip
                    // request alert flags are set from the user data, and the club's current info
                    // is filled. All of this happens before any UI is drawn.
                    ClubManager.Instance.AddClubDetailInfo(_pk);
                    //alert
                    DataManager.Instance.Alert_SetInbox(_pk.club_data.club_no, _pk.user_data.is_inbox_noti, _pk.user_data.is_inbox_noti);
                    // The member request alert follows the server's flag here, while
                    // Club_Join_INFO sets it without one.
                    DataManager.Instance.Alert_SetMemberRequest(_pk.club_data.club_no, _pk.user_data.is_applicant_noti);
                    DataManager.Instance.Alert_SetChipRequest(_pk.club_data.club_no, _pk.user_data.is_chip_request_noti);
                    // The club game info entry for this club_no is fetched and its currentClubInfo
                    // is filled from both the club and user data of the packet.
                    DataManager.Instance.GetClubGameInfo(_pk.club_data.club_no).currentClubInfo.SetData(_pk.club_data, _pk.user_data);

                    // When the multi-table popup is open, only the popup is drawn. The lobby
                    // signal, the cached leaderboard icon flag and the leaderboard end
                    // notifications are all skipped in that case.
                    var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                    if (null != popup)
                    {
                        popup.Draw_P_Club_Lobby_View_Start_RES(_pk);
                    }
                    else
                    {
                        // The signal key "list" marks this as a full start payload, while other
                        // handlers use "update", "add_res" or "cancel_res" on the same signal.
                        FSSignalService.Emit(FSSignalKeys.ClubLobbyViewUpdateINFO, new HSVariant().AppendObject("list", _pk));

                        // Caches the leaderboard icon flag per club number, replacing any earlier
                        // value, and then tells listeners through a signal.
                        DataManager.Instance._club_leaderboard_button_yn.AddOrUpdate(_pk.club_data.club_no, _pk.is_leaderboard_icon);
                        FSSignalService.Emit(FSSignalKeys.ClubLeaderboardButton, new HSVariant().AppendInt("club_no", _pk.club_data.club_no).AppendBool("is_leaderboard_icon", _pk.is_leaderboard_icon));

                        // Each end notification is passed to the popup manager along with the club
                        // number, one call per entry. An empty list does nothing.
                        foreach (var end_notify in _pk.leaderboard_end_notify_list)
                        {
                            PopupManager.Instance.OpeningClubPopupAddClubLeaderboardResult(_pk.club_data.club_no, end_notify);
                        }
                    }
                }
                return true;
            }
        }

        public class Club_Lobby_View_Update_INFO : LsCommand<P_Club_Lobby_View_Update_INFO>
        {
            protected override bool RunCommand()
            {
                // Applies the union, player and game counts to the cached club. It then emits both
                // the alert refresh and the lobby update under the key "update", and also draws
                // the popup if open, unlike the start reply, which chooses one.
                ClubManager.Instance.UpdateClubInfo(_pk.club_no, _pk.union_no, _pk.players, _pk.club_game_cnt);
                FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _pk.club_no));
                FSSignalService.Emit(FSSignalKeys.ClubLobbyViewUpdateINFO, new HSVariant().AppendObject("update", _pk));
                var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                if (null != popup)
                {
                    popup.Draw_P_Club_Lobby_View_Update_INFO(_pk);
                }
                return true;
            }
        }

        /// <summary>
        /// Declares no override, so only the base LsCommand behaviour applies.
        /// </summary>
        public class Club_Lobby_View_End_RES : LsCommand<P_Club_Lobby_View_End_RES>
        {
        }

        //메인로비 테이블게임 리스트
        public class Club_Game_List_Start_RES : LsCommand<P_Club_Game_List_Start_RES>
        {
            protected override bool RunCommand()
            {
                // An error is reported, but the handler does not return, so the same packet is
                // still drawn below.
                if (_pk.err_cd != _e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }
                var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                if (null != popup)
                {
                    popup.Draw_P_Club_Game_List_Start_RES(_pk);
                }
                else
                {
                    // The null-conditional chain makes this a no-op when there is no page UI or no
                    // club lobby view, so the list is drawn into one target only.
                    GameUIManager.Instance.GetPageUI()?.GetClubLobbyView()?.Draw_P_Club_Game_List_Start_RES(_pk);
                }
                return true;
            }
        }

        public class Club_Game_List_Update_INFO : LsCommand<P_Club_Game_List_Update_INFO>
        {
            protected override bool RunCommand()
            {
                // Errors on list update pushes are dropped silently, and nothing is drawn.
                if (_pk.err_cd != _e_err_t.no_error)
                {
                    return true;
                }
                var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                if (null != popup)
                {
                    popup.Draw_P_Club_Game_List_Update_INFO(_pk);
                }
                else
                {
                    GameUIManager.Instance.GetPageUI()?.GetClubLobbyView()?.Draw_P_Club_Game_List_Update_INFO(_pk);
                }
                return true;
            }
        }

        public class Club_Game_List_End_RES : LsCommand<P_Club_Game_List_End_RES>
        {
        }

        public class Club_RG_Detail_Start_RES : LsCommand<P_Club_RG_Detail_Start_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                // The reply either asks for a password, opens the table detail, or reports an
                // error.
                switch (_pk.err_cd)
                {
                    case _e_err_t.club_must_check_pwd:
                        // Opens the password prompt for this table and passes 0 as the tour
                        // number, the same value used when registering the private table below.
                        PopupManager.Instance.ShowPrivateGamePassword(_pk.club_no, 0, _pk.table_no);
                        break;
                    case _e_err_t.no_error:
                        if (_pk.private_yn)
                            ModuleClub.PrivateGame.Add(0, _pk.table_no);
                        GameUIManager.Instance.ResDataInfo_LobbyClubView(_pk);
                        // 데이터받으면 게임레디 팝업에 데이터 전달
                        PopupManager.Instance.Publish<P_Club_RG_Detail_Start_RES>((popup,pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.InGameMultiTable);
                        break;
                    default:
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                        break;
                }
                return true;
            }
        }

        public class Club_RG_Detail_Update_INFO : LsCommand<P_Club_RG_Detail_Update_INFO>
        {
            protected override bool RunCommand()
            {
                // Both the club lobby view and the multi-table popup are drawn when present,
                // unlike the game list handlers, which pick one.
                GameUIManager.Instance.GetPageUI()?.GetClubLobbyView()?.Draw_P_Club_RG_Detail_Update_INFO(_pk);
                var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                if (null != popup)
                {
                    popup.Draw_P_Club_RG_Detail_Update_INFO(_pk);
                }
                return true;
            }
        }

        public class Club_RG_Detail_End_RES : LsCommand<P_Club_RG_Detail_End_RES>
        {
            protected override bool RunCommand()
            {
                // The end reply only reports errors, and success needs no UI work here.
                if (_pk.err_cd != _e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                return true;
            }
        }

        public class Club_RG_Detail_Wait_List_Add_RES : LsCommand<P_Club_RG_Detail_Wait_List_Add_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                switch (_pk.err_cd)
                {
                    // When the buy-in fails for lack of chips, the balance popup shows the
                    // player's balance against the table's min_buyin for this club.
                    case _e_err_t.ls_gs_buyin_insufficient_chip:
                        //바이인 금액 부족
                        PopupManager.Instance.ShowInsufficientBalancePopup(_pk.club_no, _pk.balance, _pk.min_buyin);
                        break;
                    case _e_err_t.no_error:
                        // The "add_res" key lets lobby view listeners tell a wait-list add apart
                        // from other payloads on the same signal.
                        FSSignalService.Emit(FSSignalKeys.ClubLobbyViewUpdateINFO,new HSVariant().AppendObject("add_res",_pk));

                        var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                        if (null != popup)
                        {
                            popup.Draw_P_Club_RG_Detail_Wait_List_Add_RES(_pk);
                        }
                        break;
                    default:
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                        break;
                }
                return true;
            }
        }


        public class Club_RG_Detail_Wait_List_Cancel_RES : LsCommand<P_Club_RG_Detail_Wait_List_Cancel_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                // On success the cancel is broadcast under "cancel_res" and also drawn into the
                // multi-table popup when it is open.
                if (_pk.err_cd == _e_err_t.no_error)
                {
                    FSSignalService.Emit(FSSignalKeys.ClubLobbyViewUpdateINFO, new HSVariant().AppendObject("cancel_res", _pk));

                    //팝업 때문에 추가
                    var popup = (In_Game_Multi_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);
                    if (null != popup)
                    {
                        popup.Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(_pk);
                    }
                    

                }
                else
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                return true;
            }
        }


        public class Club_Ring_Create_Game_RES : LsCommand<P_Club_Ring_Create_Game_RES>
        {
            protected override bool RunCommand()
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
                // After a successful creation, both creation popups (the regular one and the
                // new-table variant) are closed if open, passing false to ClosePopup each time.
                if (_pk.err_cd == _e_err_t.no_error)
                {
                    var popup = (Lobby_Create_Game_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame);
                    if (null != popup)
                    {
                        popup.ClosePopup(false);
                    }
                    var new_popup = (Lobby_Create_Game_New_Table_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGameNewTable);
                    if (null != new_popup)
                    {
                        new_popup.ClosePopup(false);
                    }
                }
                else
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                return true;
            }
        }

        public class Club_Ring_Templ_Create_Game_RES : LsCommand<P_Club_Ring_Templ_Create_Game_RES>
        {
            /// <summary>
            /// Drives batch creation from templates as a chain: each success removes the matching
            /// template from the panel list and sends the request for the new head entry, so only
            /// one request is in flight at a time. The ClubCreateTempleteLock system popup is
            /// closed only when the chain ends. Example: with list [A, B], the reply for A removes
            /// A and requests B, and the reply for B empties the list and closes everything.
            /// </summary>
            protected override bool RunCommand()
            {
                var popup = (Lobby_Create_Game_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame);
                // With the create popup gone, the chain cannot continue. The lock is closed, a
                // full-slot error ends quietly, other errors are reported, and a success does
                // nothing more.
                if (null == popup)
                {
                    PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.ClubCreateTempleteLock, false);
                    if (_pk.err_cd == _e_err_t.no_more_club_game_slot)
                    {
                        return true;
                    }
                    if (_pk.err_cd != _e_err_t.no_error)
                    {
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                        return true;
                    }
                }
                else
                {
                    // No table slot is free: NextCreateGame decides whether the chain can go on.
                    // When it returns true, the lock stays open and the handler returns.
                    if (_pk.err_cd == _e_err_t.no_more_club_game_slot)
                    {
                        //테이블 자리가 없을때
                        if (popup.NextCreateGame())
                        {
                            return true;
                        }
                        //리스트 마지막입니다. 종료해야됨.
                        PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.ClubCreateTempleteLock, false);
                        popup.ClosePopup(false);

                        return true;
                    }
                    else if (_pk.err_cd == _e_err_t.no_error)
                    {
                        // An empty template list means there is nothing left to create, so the
                        // lock and the popup close.
                        if (popup.get_templete_panel().RING_CREATE_TABLE_LISTS.Count == 0)
                        {
                            PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.ClubCreateTempleteLock, false);
                            popup.ClosePopup(false);
                            return true;
                        }
                        else
                        {
                            // 정상적으로 진행 될 경우 다음 리스트로 이동을 위하여 맨 앞리스트를 지운다.
                            var list = popup.get_templete_panel().RING_CREATE_TABLE_LISTS;

                            //찾아야됨.
                            var firstList = list.Find(x => x.DATA.template_no == _pk.template_no);

                            // A reply for a template that is no longer in the list ends the chain
                            // rather than guessing which entry to continue with.
                            if (firstList == null)
                            {
                                PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.ClubCreateTempleteLock, false);
                                popup.ClosePopup(false);
                                return true;
                            }

                            list.Remove(firstList);

                            // Removing the finished template may empty the list, and that case
                            // closes the lock and the popup instead of sending another request.
                            if (list.Count == 0)
                            {
                                PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.ClubCreateTempleteLock, false);

                                popup.ClosePopup(false);
                                return true;
                            }

                            //다음 템플릿으로 이동
                            firstList = list.First();
                            // The next request uses the head entry's si_no, template_no and COUNT,
                            // and its reply re-enters this same handler.
                            SocketManager.Instance.Sender.lcs_club_P_Club_Ring_Templ_Create_Game_REQ(_pk.club_no, firstList.DATA.si_no, firstList.DATA.template_no, firstList.COUNT);
                        }
                    }
                    else
                    {
                        // Any other error closes the lock and reports the error, and it leaves the
                        // create popup open.
                        PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.ClubCreateTempleteLock, false);
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                        return true;
                    }
                }

                return true;
            }
        }

        public class Club_Check_Password_RES : LsCommand<P_Club_Check_Password_RES>
        {
            protected override bool RunCommand()
            {
                // Acts only while the password popup is open, so a reply that comes after the
                // popup closed is ignored.
                var popup = (Lobby_PrivateGame_Password_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.PrivateGame_Password);
                if (null != popup)
                {
                    if(_pk.err_cd == _e_err_t.no_error)
                    {
                        // Unlike the ring detail path, which uses tour 0, this registers the
                        // private table under the tour number from the packet.
                        ModuleClub.PrivateGame.Add(_pk.tour_no, _pk.table_no);
                        GameUIManager.Instance.ResDataInfo_LobbyClubView(_pk);
                        // 데이터받으면 게임레디 팝업에 데이터 전달
                        PopupManager.Instance.Publish<P_Club_Check_Password_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.InGameMultiTable, PopupController.PopupType.ClubMemberDetailTracePlayer);
                        popup.OnClickClose();
                    }
                    else
                    {
                        // A wrong password keeps the popup open and shows its error message
                        // instead of using the shared error helper.
                        popup.ShowErrorMsg(false, true);
                    }
                }
                return true;
            }
        }
    }
}
