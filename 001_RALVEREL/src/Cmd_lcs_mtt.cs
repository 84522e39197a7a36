/*
 * Turns tournament packets from the server into lobby and popup updates: each nested class binds
 * one lcs_mtt packet type to LsCommand, reads it through _pk and, where it overrides RunCommand,
 * redraws whichever tournament, satellite, payout, ticket or live-event view is open for it. Most
 * handlers first check err_cd and hand failures to ErrorCodeHelper.HandleLocalize. On success they
 * route the packet either to popups tied to a relay game-connection key or index or, when that
 * value is not positive or the app runs multi-process, to system popups looked up by tour number
 * alone. Registration and entry handlers also keep TournamentManager's registration list in step
 * with the server, and call TableInfoManager and SocketManager to enter, switch or leave tables.
 * Some handlers read data saved with the original request from SocketManager's Relay store by
 * request_uid, and classes with empty bodies keep the base command's behavior.
 */
using System.Collections.Generic;
using UnityEngine;
using RALVEREL;

using System.Linq;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// Static holder only. Each nested class pairs one lcs_mtt packet type with a handler, and its
    /// name is the packet type's name without the leading P_, so a handler for a packet can be
    /// found by that name.
    /// </summary>
    public static class Cmd_lcs_mtt
    {

        //=======================================================================
        // Class
        //=======================================================================

        public class MTT_Detail_Info_Start_RES : LsCommand<lcs_mtt.P_MTT_Detail_Info_Start_RES>
        {
            /// <summary>
            /// Routes the detail-info reply to exactly one place: a relay-keyed tournament or
            /// satellite popup, or else the system popups for the tour. Every path returns true
            /// except the general error path, which returns whatever HandleLocalize returns.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    // When the game server is gone and a satellite system popup for this tour is
                    // still open, that popup is closed and the main lobby renewed instead of
                    // showing an error. With no such popup, the code falls through to the
                    // localized error below.
                    if (RALVEREL.ls._e_err_t.no_such_game_server == _pk.err_cd)
                    {
                        // The found instance is used only as a presence test; the close call that
                        // follows is made by popup type, not on this instance.
                        SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                        if (null != satellitePopup)
                        {
                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().renewal(true);
                            return true;
                        }
                    }
                    // MethodBase.GetCurrentMethod() returns the running method, so the name passed
                    // here is "RunCommand", the same string in every handler of this file, not the
                    // packet name.
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                // A positive relay_gc_key sends the reply to popups bound to that game connection,
                // and only when the app is not multi-process. A key of zero or below, or
                // multi-process mode, goes to the system popups keyed by tour number.
                if (0 < _pk.relay_gc_key && !App.IsMultiProcess())
                {
                    // The tournament popup gets the first chance. When TryResDataInfo reports that
                    // it took the packet, the satellite popup is not drawn.
                    if (Tournament_InformationPopup.TryResDataInfo(_pk, _pk.relay_gc_key, _pk.tour_no) == true)
                        return true;

                    SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_key, _pk.tour_no);
                    if (null != satellitePopup)
                    {
                        satellitePopup.Draw_P_MTT_Detail_Info_Start_RES(_pk.tour_no, _pk.autho_list_yn, _pk.baseData, _pk.updateData);
                    }
                    // Returns true even when no relay popup was found, so in this branch the
                    // system popups below are never tried.
                    return true;
                }

                // The system path uses the same order as the relay path: the tournament popup
                // first, and the satellite system popup only when it declines.
                if (Tournament_InformationPopup.TryResDataInfoSystem(_pk, _pk.tour_no) == true)
                    return true;
                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Detail_Info_Start_RES(_pk.tour_no, _pk.autho_list_yn, _pk.baseData, _pk.updateData);
                }
        
                return true;
            }
        }


        public class MTT_Detail_Change_INFO : LsCommand<lcs_mtt.P_MTT_Detail_Change_INFO>
        {
            /// <summary>
            /// Handles a change to a tournament's details: on success it publishes to several popup
            /// types and then redraws one satellite popup. The publish and the satellite redraw
            /// both run; neither one replaces the other.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                // Publish is given the packet, its relay_gc_key and the listed popup types. The
                // lambda forwards the packet and that key into each receiving popup's ResDataInfo.
                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_Detail_Change_INFO>((popup, pk) =>
                {
                    popup.ResDataInfo(pk,pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                  PopupController.PopupType.AuthoBuyIn_Popup,
                  PopupController.PopupType.HostSettingPopup_MTT,
                  PopupController.PopupType.HostSettingPopup_SNG,
                  PopupController.PopupType.Tournament_Infomation,
                  PopupController.PopupType.AuthoBuyIn_Popup
                 );

                // Same split as the start reply: a positive key in a single-process app targets
                // the relay satellite popup and returns; otherwise the satellite system popup for
                // tour_no is drawn.
                if (0 < _pk.relay_gc_key && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_key, _pk.tour_no);
                    if (null != satellitePopup)
                    {
                        satellitePopup.Draw_P_MTT_Detail_Change_INFO(_pk.tour_no, _pk.detailChange);
                    }
                    return true;
                }

                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Detail_Change_INFO(_pk.tour_no, _pk.detailChange);
                }

                return true;
            }
        }


        /// <summary>
        /// No override, so this end marker of the detail-info stream runs the base LsCommand
        /// behavior.
        /// </summary>
        public class MTT_Detail_Info_End_RES : LsCommand<lcs_mtt.P_MTT_Detail_Info_End_RES>
        {
        }


        public class MTT_State_Start_RES : LsCommand<lcs_mtt.P_MTT_State_Start_RES>
        {
            /// <summary>
            /// Handles the tournament state reply. It may ask for a private-game password, update
            /// private-game bookkeeping, open the tournament entry popup, and pass the host-setting
            /// flag to an open tournament popup. Each non-error path returns true.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    // A password-protected club game is not treated as an error: the password
                    // prompt opens for club_no and tour_no, and the command reports success.
                    if (RALVEREL.ls._e_err_t.club_must_check_pwd == _pk.err_cd)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowPrivateGamePassword(_pk.club_no, _pk.tour_no);
                        return true;
                    }


                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                //  멀티 테이블 화면에 들어왔을때 비공개 타이틀 변경해주기
                lcs_tgm_P_MTT_State_Start_Relay relay;
                // The relay entry saved under this request's request_uid decides the extra steps.
                // When no entry is found, the private-game and entry steps are skipped and only
                // the host-setting step below runs.
                if (LazySingleton<SocketManager>.Instance.Relay.TryGet(_pk.request_uid, out relay))
                {
                    // Both the request-side flag CheckPrivateGame and the server's private_yn must
                    // be true. The tour is then added to ModuleClub.PrivateGame, the club lobby
                    // view refreshed, and the packet published to InGameMultiTable popups.
                    if (relay.CheckPrivateGame == true)
                    {
                    if (_pk.private_yn == true)
                    {
                        ModuleClub.PrivateGame.Add(_pk.tour_no);
                        FSMonoSingleton<GameUIManager>.Instance.ResDataInfo_LobbyClubView(_pk);
                        FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_State_Start_RES>((popup, pk) =>
                        {
                            popup.ResDataInfo(pk);
                        }, _pk, PopupController.PopupType.InGameMultiTable);
                    }
                    }
                    
                    //  토너먼트 입장
                    if (null != relay.EntryData)
                    {
						// Before the entry popup opens, the multi-table and tournament-information
						// system popups are closed, so only the new club popup shows for this
						// entry.
						FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
						FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
						// Tour number, name, start time and si_no come from the saved entry data,
						// not from this packet; only club_no, view_uid and is_in_lobby come from
						// _pk.
						FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Club(-1, _pk.club_no, relay.EntryData.TourNo, relay.EntryData.Name, relay.EntryData.StartTime, relay.EntryData.SiNo, _pk.view_uid, _pk.is_in_lobby);
                    }
                }

                // Only a true flag is pushed. A packet with is_view_host_setting false leaves any
                // popup's current value unchanged.
                if (_pk.is_view_host_setting == true)
                {
                    // The system popup for the tour is preferred. Only when it is absent is the
                    // full popup list searched.
                    Tournament_InformationPopup popup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                    if (null != popup)
                    {
                        popup.is_view_host_setting = _pk.is_view_host_setting;
                        return true;
                    }

                    List<Tournament_InformationPopup> popailList;
                    // When GetPopups reports failure, the command ends with true and nothing is
                    // updated.
                    if (Tournament_InformationPopup.GetPopups(out popailList) != true)
                        return true;
                    // List.Find returns the first popup whose TourNo matches, so with two popups
                    // for the same tour only the earlier one in the list gets the flag.
                    popup = popailList.Find(x => x.TourNo == _pk.tour_no);
                    if (null != popup)
                    {
                        popup.is_view_host_setting = _pk.is_view_host_setting;
                    }
                }

                return true;
            }

        }


        public class MTT_State_Change_INFO : LsCommand<lcs_mtt.P_MTT_State_Change_INFO>
        {
            /// <summary>
            /// The publish runs before the error check, so Tournament_Infomation popups receive the
            /// packet even when err_cd reports an error. Errors then end quietly with true, with no
            /// message shown.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_State_Change_INFO>((popup, pk) =>
                {
                    popup.ResDataInfo(pk, pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                PopupController.PopupType.Tournament_Infomation
                );

                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return true;
                }

                // Successful state changes then go to one satellite popup: the relay one for a
                // positive key in a single-process app, otherwise the system one for tour_no.
                if (0 < _pk.relay_gc_key && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_key, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_MTT_State_Change_INFO(_pk);
                    }
                    return true;
                }

                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_State_Change_INFO(_pk);
                }

                return true;
            }
        }


        public class MTT_State_End_RES : LsCommand<lcs_mtt.P_MTT_State_End_RES>
        {
        }


        public class MTT_Players_Start_RES : LsCommand<lcs_mtt.P_MTT_Players_Start_RES>
        {
            /// <summary>
            /// Players-list reply: errors follow the same game-server-gone rule as the detail
            /// reply; success is only published to tournament popups, and satellite popups are not
            /// drawn here.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    if (RALVEREL.ls._e_err_t.no_such_game_server == _pk.err_cd)
                    {
                        SatelliteInformationPopup satellitePopup1 = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                        if (null != satellitePopup1)
                        {
                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().renewal(true);
                            return true;
                        }
                    }
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_Players_Start_RES>((popup, pk) =>
                {
                    // pk is the same _pk object that was passed to Publish, so reading
                    // _pk.relay_gc_key here gives the same value as pk.relay_gc_key.
                    popup.ResDataInfo(pk, _pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                  PopupController.PopupType.Tournament_Infomation);

                return true;
            }
        }


        public class MTT_Players_Change_INFO : LsCommand<lcs_mtt.P_MTT_Players_Change_INFO>
        {
            /// <summary>
            /// Player-list changes ignore any error code without a message and return true. On
            /// success they are published to tournament popups and then drawn on one satellite
            /// popup.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return true;
                }

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_Players_Change_INFO>((popup, pk) =>
                {
                    popup.ResDataInfo(pk, _pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                  PopupController.PopupType.Tournament_Infomation
                  );

                if (0 < _pk.relay_gc_key && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_key, _pk.tour_no);
                    if (null != satellitePopup)
                    {
                        satellitePopup.Draw_P_MTT_Players_Change_INFO(_pk);
                    }
                    return true;
                }

                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Players_Change_INFO(_pk);
                }

                return true;

            }
        }


        public class MTT_Players_End_RES : LsCommand<lcs_mtt.P_MTT_Players_End_RES>
        {
        }

        public class MTT_Tables_Start_RES : LsCommand<lcs_mtt.P_MTT_Tables_Start_RES>
        {
            /// <summary>
            /// Only the error path does work here: game-server-gone closes the satellite popup, and
            /// other errors go to HandleLocalize. A successful reply returns true without touching
            /// the UI.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    if (RALVEREL.ls._e_err_t.no_such_game_server == _pk.err_cd)
                    {
                        SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                        if (null != satellitePopup)
                        {
                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().renewal(true);
                            return true;
                        }
                    }
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                return true;
            }
        }


        public class MTT_Tables_Change_INFO : LsCommand<lcs_mtt.P_MTT_Tables_Change_INFO>
        {
            /// <summary>
            /// Table-list change: errors are dropped silently. Success draws on the first popup
            /// found, tournament before satellite, and stops at that hit.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return true;
                }

                // This packet carries relay_gc_index and tourNo rather than relay_gc_key and
                // tour_no, and the index is passed straight to the GetPopup lookups.
                if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                {
                    Tournament_InformationPopup popup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tourNo);
                    if (null != popup)
                    {
                        popup.Draw_P_MTT_Tables_Change_INFO(_pk);
                        return true;
                    }

                    SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tourNo);
                    if (null != satellitePopup)
                    {
                        satellitePopup.Draw_P_MTT_Tables_Change_INFO(_pk);
                    }
                    // Reached when no relay tournament popup exists; returns true whether or not a
                    // satellite popup was drawn, so the system popups are not tried.
                    return true;
                }


                // The system path keeps the same priority: a tournament system popup first, and
                // the satellite system popup only when there is none.
                Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tourNo);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Tables_Change_INFO(_pk);
                    return true;
                }

                SatelliteInformationPopup satelliteSystemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tourNo);
                if (null != satelliteSystemPopup)
                {
                    satelliteSystemPopup.Draw_P_MTT_Tables_Change_INFO(_pk);
                }

                return true;
            }
        }


        public class MTT_Tables_End_RES : LsCommand<lcs_mtt.P_MTT_Tables_End_RES>
        {
        }


        //=================================================================
        // 대회 등록
        //=================================================================
        // 리스트 시작
        public class MTT_Lists_Start_RES : LsCommand<lcs_mtt.P_MTT_Lists_Start_RES>
        {

            /// <summary>
            /// The tournament list goes to two views at once: the lobby's current satellite panel
            /// and the in-game multi-table popup. Each is drawn only if present, and neither stops
            /// the other.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                GameObject objSatellitePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetCurrentSatellitePanel();
                if (null != objSatellitePanel)
                {
                    // The panel object must carry a SatellitePanel component; GetComponent returns
                    // null otherwise, and the call on it would then throw.
                    objSatellitePanel.GetComponent<SatellitePanel>().Draw_P_MTT_Lists_Start_RES(_pk);
                }

                // The popup registered as InGameMultiTable under key -1 must be an
                // In_Game_Multi_Table_Popup, since a direct cast throws for any other type. A null
                // lookup result stays null and is skipped.
                In_Game_Multi_Table_Popup inGameMultiTable = (In_Game_Multi_Table_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable, -1);

				if (null != inGameMultiTable)
				{
					inGameMultiTable.Draw_P_MTT_Lists_Start_RES(_pk);
				}
                return true;
            }
        }

        public class MTT_Lists_Update_INFO : LsCommand<lcs_mtt.P_MTT_Lists_Update_INFO>
        {
            /// <summary>
            /// List updates follow the start reply's path exactly: errors to HandleLocalize, and
            /// then the satellite panel and the multi-table popup are each drawn if open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }


                GameObject objSatellitePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetCurrentSatellitePanel();
                if (null != objSatellitePanel)
                {
                    objSatellitePanel.GetComponent<SatellitePanel>().Draw_P_MTT_Lists_Update_INFO(_pk);
                }

                In_Game_Multi_Table_Popup inGameMultiTable = (In_Game_Multi_Table_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable, -1);

                if (null != inGameMultiTable)
                {
                    inGameMultiTable.Draw_P_MTT_Lists_Update_INFO(_pk);
                }

                return true;
            }
        }

        public class MTT_Lists_End_RES : LsCommand<lcs_mtt.P_MTT_Lists_End_RES>
        {
        }

        //=======================================================================
        // Class
        //=======================================================================

        // 리스트 시작
        public class MTT_Prize_Start_RES : LsCommand<lcs_mtt.P_MTT_Prize_Start_RES>
        {

            /// <summary>
            /// Prize reply: the game-server-gone rule for errors, then a publish to tournament
            /// popups, then one satellite popup. Tournament and satellite views can both receive
            /// the same packet.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    if (RALVEREL.ls._e_err_t.no_such_game_server == _pk.err_cd)
                    {
                        SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                        if (null != satellitePopup)
                        {
                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().renewal(true);
                            return true;
                        }
                    }
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_Prize_Start_RES>((popup, pk) =>
                {
                    popup.ResDataInfo(pk, _pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                  PopupController.PopupType.Tournament_Infomation);

                // Relay branch: a positive key in a single-process app draws only the relay
                // satellite popup and returns, without falling back to the system one.
                if (0 < _pk.relay_gc_key && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_key, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_MTT_Prize_Start_RES(_pk);
                    }
                    return true;
                }

                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Prize_Start_RES(_pk);
                }

                return true;
            }
        }


        //=======================================================================
        // Class
        //=======================================================================

        public class MTT_Prize_Change_INFO : LsCommand<lcs_mtt.P_MTT_Prize_Change_INFO>
        {
            /// <summary>
            /// Prize changes drop any error silently. On success they reach tournament popups
            /// through Publish and then one satellite popup chosen by the relay-key rule.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return true;
                }

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_Prize_Change_INFO>((popup, pk) =>
                {
                    popup.ResDataInfo(pk, _pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                  PopupController.PopupType.Tournament_Infomation);

                if (0 < _pk.relay_gc_key && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_key, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_MTT_Prize_Change_INFO(_pk);
                    }
                    return true;
                }

                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Prize_Change_INFO(_pk);
                }

                return true;

            }
        }


        public class MTT_Prize_End_RES : LsCommand<lcs_mtt.P_MTT_Prize_End_RES>
        {
        }

        //=======================================================================
        // Class
        //=======================================================================

        // 대회 등록
        //=======================================================================
        // Class
        //=======================================================================

        // 대회 등록 정보
        public class MTT_Registration_INFO : LsCommand<lcs_mtt.P_MTT_Registration_INFO>
        {

            /// <summary>
            /// The registration list is updated in OnInit, apart from RunCommand, using the state
            /// and entry_no the server sent in _pk.data rather than a fixed registered state.
            /// </summary>
            protected override void OnInit()
            {
                LazySingleton<TournamentManager>.Instance.AddRegistList(_pk.data.club_no, _pk.data.tour_no, _pk.data.state, _pk.data.entry_no);
            }

            /// <summary>
            /// Registration notice: for an immediate-entry registration it sends the tour entry
            /// request at once. In every case it then refreshes the satellite panel, if one is
            /// open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.is_baro_enter)
                {
                    // The entry request uses the club and tour from _pk.data with 0 as its last
                    // argument, the same call made by MTT_Registration_RES after its completion
                    // message.
                    LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_pk.data.club_no, _pk.data.tour_no, 0);

                    // Information popups are closed only for a repeat entry. For example, entry_no
                    // 1 leaves them open, while entry_no 2 closes both the tournament and the
                    // satellite information system popups.
                    if (1 < _pk.data.entry_no)
                    {
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                    }
                }

                GameObject objSatellitePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetCurrentSatellitePanel();
                if (null != objSatellitePanel)
                {
                    objSatellitePanel.GetComponent<SatellitePanel>().Refresh(true);
                }
                return true;
            }
        }


        // 대회 등록 결과
        public class MTT_Registration_RES : LsCommand<lcs_mtt.P_MTT_Registration_RES>
        {

            /// <summary>
            /// Registration result: every outcome first hides the network-wait indicator. Success
            /// records the registration and tells the user, while several error codes have their
            /// own recovery before the general localized error. Each path redraws the matching
            /// tournament or satellite popup where one exists.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                // On success the tour is recorded as registered with the server's entry_no before
                // any UI step, so later redraws and the entry command see it as registered.
                if (RALVEREL.ls._e_err_t.no_error == _pk.err_cd)
                {
                    LazySingleton<TournamentManager>.Instance.AddRegistList(_pk.club_no, _pk.tour_no, RALVEREL.tour._e_reg_state.registed, _pk.entry_no);
                    // In the multi-main process with any relay index other than -1 (0 included),
                    // only the popups are redrawn and no message appears. OnAddRegistList then
                    // sends index 0 to the system popups, since its own test needs a positive
                    // index.
                    if(true == App.IsMultiMain() && -1 != _pk.relay_gc_index)
                    {
                        OnAddRegistList();
                        return true;
                    }
                }

                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    // An internal-server error becomes a brand-specific duplicate-winner notice
                    // when the satellite system popup for this tour has a non-blank Brand and a
                    // localized text exists for it. Otherwise the general error handler runs with
                    // club_no.
                    if (RALVEREL.ls._e_err_t.db_intenal_server_error == _pk.err_cd)
                    {
                        SatelliteInformationPopup popup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);

                        if(Util.UnityObjectExtensions.IsAssigned(popup) == true)
                        {
                            if (_pk.tour_no == popup.TourNo)
                            {
                                if (string.IsNullOrWhiteSpace(popup.Brand) == false)
                                {
                                    // The key is the brand plus a fixed suffix. For example, Brand
                                    // "abc" looks up "abc_msg_duplicate_winner", and without that
                                    // key the notice is skipped.
                                    if (LazySingleton<Localization.LocalizationService>.Instance.ContainsKey(popup.Brand + "_msg_duplicate_winner") == true)
                                    {
                                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(popup.Brand + "_msg_duplicate_winner").ParceNewLine(),
                                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                            "",
                                            null,
                                            null,
                                            E_MESSAGEBOX_Size.Small);
                                        return true;
                                    }
                                }
                            }
                        }

                        return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no);
                    }
                    else if (RALVEREL.ls._e_err_t.db_mtt_already_registered == _pk.err_cd)
                    { // 이미 등록된 상태 일때 
                        // Already-registered is treated like success: the tour is recorded as
                        // registered with the packet's entry_no and popups are redrawn, with no
                        // message.
                        LazySingleton<TournamentManager>.Instance.AddRegistList(_pk.club_no, _pk.tour_no, RALVEREL.tour._e_reg_state.registed, _pk.entry_no);
                        OnAddRegistList();
                        return true;
                    }
                    else if (RALVEREL.ls._e_err_t.tour_balance_not_enough == _pk.err_cd)
                    {
                        // Not enough balance: the tour leaves the registration list first. Then
                        // the first matching popup is redrawn (tournament before satellite), and
                        // only when none is found does the buy-in authorization message appear.
                        LazySingleton<TournamentManager>.Instance.RemoveRegistList(_pk.tour_no);
                        // With a positive relay index in a single-process app only the relay
                        // popups are tried; if neither exists, the code drops to the message box
                        // below without trying the system popups.
                        if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                        {
                            Tournament_InformationPopup popup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                            if (null != popup)
                            {
                                popup.Draw_P_MTT_Registration_RES();
                                return true;
                            }
                            SatelliteInformationPopup sattliteInfomationPopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                            if (null != sattliteInfomationPopup)
                            {
                                sattliteInfomationPopup.Draw_P_MTT_Registration_RES();
                                return true;
                            }
                        }
                        else
                        {
                            Tournament_InformationPopup popup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                            if (null != popup)
                            {
                                popup.Draw_P_MTT_Registration_RES();
                                return true;
                            }

                            SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                            if (null != systemPopup)
                            {
                                systemPopup.Draw_P_MTT_Registration_RES();
                                return true;
                            }
                        }

                        // The message shows the tour name and offers register or cancel.
                        // CallbackEnterRegister decides what Yes does.
                        FSMonoSingleton<PopupManager>.Instance.ShowBuyInAuthorizationAcceptMessageBox(
                                _pk.tour_no,
                                _pk.tour_name,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_buyin_authorization_accept_balance_fail").ParceNewLine(),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_register"),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                            CallbackEnterRegister
                            );
                        return true;
                    }
                    else if (RALVEREL.ls._e_err_t.tour_already_dq == _pk.err_cd)
                    {
                        // An already-disqualified player is recorded as authorized_buyin with
                        // entry number 0, and the popups are redrawn without any message.
                        LazySingleton<TournamentManager>.Instance.AddRegistList(_pk.club_no, _pk.tour_no, RALVEREL.tour._e_reg_state.authorized_buyin, 0);

                        OnAddRegistList();
                        return true;
                    }
                    else if (RALVEREL.ls._e_err_t.db_mtt_not_exist_tour == _pk.err_cd)
                    {
                        // For a tour that no longer exists, an ended-tournament message opens with
                        // CallbackCloseTable, so confirming it closes the game table at
                        // relay_gc_index.
                        var msgBox = FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_mtt_ended"),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_ended").ParceNewLine(),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm").ParceNewLine(),
                            "",
                            CallbackCloseTable,
                            null,
                            E_MESSAGEBOX_Size.Small,
							false,
							false,
							false,
							PopupController.PopupType.OnlineSatelliteTour_Stoped);
						// Both lookups prefer the system popup and fall back to the relay index.
						// The same message box is then attached as a sub-popup to each popup
						// found, so the tournament and the satellite popup can both own it.
						Tournament_InformationPopup detailPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
						if(null == detailPopup)
                        {
							detailPopup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
						}
						SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
						if(null == satellitePopup)
                        {
							satellitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
						}
						if((null != detailPopup) || (null != satellitePopup))
						{
							if (null != detailPopup)
							{
								detailPopup.AddSubPopup(msgBox);
							}
							if (null != satellitePopup)
							{	
								satellitePopup.AddSubPopup(msgBox);
							}
						}

						return true;
                    }

                    // Any other error code goes to the localized handler with club_no.
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }
                else
                {
                    // Success in a public game first marks the lobby's registration or re-entry
                    // popup as complete when it shows this tour. The user's tournament filter is
                    // updated either way.
                    if (GlobalFunction.IsPublicGame(_pk.club_no) == true)
                    {
                        // Records whether one of the lobby popups took the completion, so the
                        // generic completion message is shown only when neither did.
                        bool isLootby = false;

                        // 로비 정보팝업
                        Satellite_Registration_Popup registPopup = (Satellite_Registration_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_Registration_Popup);
                        if (null != registPopup && registPopup.GetTourNo() == _pk.tour_no)
                        {
                            isLootby = true;
                            // is_baro_enter is passed so the popup can show the immediate-entry
                            // form of completion.
                            registPopup.SetDispComplete(_pk.is_baro_enter);
                        }

                        Satellite_ReEntry_Popup reEntryPopup = (Satellite_ReEntry_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_ReEntry_Popup);
                        if (null != reEntryPopup && reEntryPopup.GetTourNo() == _pk.tour_no)
                        {
                            isLootby = true;
                            reEntryPopup.SetDispComplete(_pk.is_baro_enter);
                        }

                        // 로비 패널
                        GameObject objSatellitePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetCurrentSatellitePanel();
                        if (null != objSatellitePanel)
                        {
                            objSatellitePanel.GetComponent<SatellitePanel>().MyTournamentFilterUpdate();
                        }

                        if (false == isLootby)
                        {
                            // The completion message hands its result to
                            // CallbackRegistrationComplete, which sends the entry request only for
                            // immediate-entry registrations.
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_mtt_registeration"),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_registeration_complete").ParceNewLine(),
                                "",
                                "",
                                CallbackRegistrationComplete,
                                null,
                                E_MESSAGEBOX_Size.Small,
                                false,
                                false,
                                true);
                        }
                    }
                    else
                    {
                        // In a club game with authorized buy-in, the Yes/No prompt appears only
                        // when no tournament popup is open for the tour, looked up first by relay
                        // index and then as a system popup.
                        if (_pk.is_autho_buyin == true)
                        {
                            Tournament_InformationPopup detailPopup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                            if (null == detailPopup)
                            {
                                detailPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                            }

                            if (null == detailPopup)
                            {
                                string titleText = _pk.tour_name;
                                string msgText = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_buyin_authorization_accept_mtt");

                                FSMonoSingleton<PopupManager>.Instance.ShowTopMessageBox(E_MESSAGEBOX_TYPE.YESNO, _pk.tour_no
                                    , titleText
                                    , msgText
                                    , LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_yes")
                                    , LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_no")
                                    , (E_BUTTON_TYPE result, System.Object obj) =>
                                    {
                                        // Yes opens the club tournament information popup for this
                                        // tour and then closes the system popups; No does nothing.
                                        if (result == E_BUTTON_TYPE.Yes)
                                        {
                                            FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Club(-1, _pk.club_no, _pk.tour_no, _pk.tour_name, _pk.start_time, _pk.si_no);
                                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups();
                                        }
                                    }
                                );
                            }
                        }
                        else
                        {
                            // Club registrations without authorized buy-in get the standard
                            // completion message and callback.
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_mtt_registeration"),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_registeration_complete").ParceNewLine(),
                                "",
                                "",
                                CallbackRegistrationComplete,
                                null,
                                E_MESSAGEBOX_Size.Small,
                                false,
                                false,
                                true);
                        }
                    }

                    // Runs after every success path that reaches here, public or club, so the
                    // tournament or satellite popup always reflects the new registration.
                    OnAddRegistList();
                    return true;
                }
            }

            /// <summary>
            /// Redraws one popup after a registration change. A positive relay index in a
            /// single-process app tries the relay tournament popup, then the relay satellite popup,
            /// and returns without trying the system popups. Otherwise it tries the tournament
            /// system popup, then the satellite one.
            /// </summary>
            private void OnAddRegistList()
            {
                if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                {
                    Tournament_InformationPopup popup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_MTT_Registration_RES();
                        return;
                    }
                    SatelliteInformationPopup satillitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                    if (null != satillitePopup)
                    {
                        satillitePopup.Draw_P_MTT_Registration_RES();
                    }
                    return;
                }

                Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Registration_RES();
                    return;
                }
                SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != satellitePopup)
                {
                    satellitePopup.Draw_P_MTT_Registration_RES();
                }
            }

            /// <summary>
            /// From the balance-failure message: Yes opens the club tournament information popup,
            /// but only for a non-public game. The call passes no si_no, unlike the one in the
            /// buy-in prompt.
            /// </summary>
            private void CallbackEnterRegister(E_BUTTON_TYPE btn_, System.Object data_)
            {
                if (btn_ == E_BUTTON_TYPE.Yes  && GlobalFunction.IsPublicGame(_pk.club_no) == false)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Club(-1, _pk.club_no, _pk.tour_no, _pk.tour_name, _pk.start_time);
                }
            }

            /// <summary>
            /// From the completion message: only Yes does anything, and then only for immediate
            /// entry. It sends the tour entry request with 0 as its last argument.
            /// </summary>
            private void CallbackRegistrationComplete(E_BUTTON_TYPE returnCode, System.Object data_)
            {
                if (E_BUTTON_TYPE.Yes != returnCode)
                {
                    return;
                }

                if (_pk.is_baro_enter == true)
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_pk.club_no, _pk.tour_no, 0);

                    // As in MTT_Registration_INFO, the tournament and satellite information system
                    // popups close only when entry_no is above 1.
                    if (1 < _pk.entry_no)
                    {
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                    }
                }
            }


			/// <summary>
			/// Confirming the ended-tournament message closes the game table whose TableInfo is
			/// found at relay_gc_index. A missing TableInfo or GameTable leaves nothing to close.
			/// </summary>
			public void CallbackCloseTable(E_BUTTON_TYPE returnCode, System.Object callback_data_)
			{
				if (E_BUTTON_TYPE.Yes != returnCode)
				{
					return;
				}

				
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_pk.relay_gc_index);

				if (null != tableInfo)
				{
					GameTable gameTable = tableInfo.GetGameTable();

					if(gameTable != null)
                    {
						gameTable.CloseTable();
					}
				}

			}
		}


        //=======================================================================
        // Class
        //=======================================================================

        // 대회 등록 취소 결과 
        public class MTT_Registration_Cancel_RES : LsCommand<lcs_mtt.P_MTT_Registration_Cancel_RES>
        {
            /// <summary>
            /// Cancellation result: the wait indicator is hidden first. An error closes the
            /// unregistration popup before the error handler runs.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_UnRegistration_Popup); 
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                // On success the unregistration popup is told of the result, the lobby filter is
                // updated, and the tour leaves the registration list before the popups are
                // redrawn.
                Satellite_UnRegister_Popup unRegPopup = (Satellite_UnRegister_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_UnRegistration_Popup);
                if (null != unRegPopup)
                {
                    unRegPopup.P_MTT_Registration_Cancel_RES();
                }

                GameObject objSatellitePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetCurrentSatellitePanel();
                if (null != objSatellitePanel)
                {
                    objSatellitePanel.GetComponent<SatellitePanel>().MyTournamentFilterUpdate();
                }

                LazySingleton<TournamentManager>.Instance.RemoveRegistList(_pk.tour_no);
                OnRemoveRegistList();
                return true;
            }

            /// <summary>
            /// Same routing as OnAddRegistList in MTT_Registration_RES: a relay tournament popup,
            /// then a relay satellite popup, or the system ones when the index is not positive or
            /// the app is multi-process. It calls the same redraw method.
            /// </summary>
            private void OnRemoveRegistList()
            {
                if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                {
                    Tournament_InformationPopup popup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_MTT_Registration_RES();
                        return;
                    }
                    SatelliteInformationPopup sattliteInfomationPopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                    if (null != sattliteInfomationPopup)
                    {
                        sattliteInfomationPopup.Draw_P_MTT_Registration_RES();
                    }
                    return;
                }

                Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Registration_RES();
                    return;
                }
                SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != satellitePopup)
                {
                    satellitePopup.Draw_P_MTT_Registration_RES();
                }
            }
        }


        //=======================================================================
        // Class
        //=======================================================================

        // 대회 등록전 조사 결과
        public class MTT_Registration_Before_RES : LsCommand<lcs_mtt.P_MTT_Registration_Before_RES>
        {

            /// <summary>
            /// Pre-registration check: the packet is published to TournamentRegistration popups
            /// before the error check, so they see failures too. Success fills the lobby
            /// registration or re-entry popup for this tour.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_MTT_Registration_Before_RES>((popup, pk) =>
                {
                    popup.ResDataInfo(pk);
                }, _pk,
                  PopupController.PopupType.TournamentRegistration
                );

                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {

					// A tour that no longer exists gets the same ended-tournament message and
					// sub-popup attachment as in MTT_Registration_RES, but this class's
					// CallbackCloseTable finds the table through the relay's GcKey.
					if (RALVEREL.ls._e_err_t.db_mtt_not_exist_tour == _pk.err_cd)
					{
						var msgBox = FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
							LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_mtt_ended"),
							LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_ended").ParceNewLine(),
							LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm").ParceNewLine(),
							"",
							CallbackCloseTable,
							null,
							E_MESSAGEBOX_Size.Small,
							false,
							false,
							false,
							PopupController.PopupType.OnlineSatelliteTour_Stoped);

						Tournament_InformationPopup detailPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
						if (null == detailPopup)
						{
							detailPopup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
						}
						SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
						if (null == satellitePopup)
						{
							satellitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
						}
						if ((null != detailPopup) || (null != satellitePopup))
						{
							if (null != detailPopup)
							{
								detailPopup.AddSubPopup(msgBox);
							}
							if (null != satellitePopup)
							{
								satellitePopup.AddSubPopup(msgBox);
							}
						}

						return true;
					}
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }

                // The re-entry flag comes from the relay data of the original request. With no
                // relay entry it stays false, and the registration path is used.
                bool re_entry = false;
                lcs_mtt_P_MTT_Registration_Before_Relay relay;
                if (LazySingleton<SocketManager>.Instance.Relay.TryGet(_pk.request_uid, out relay))
                {
                    re_entry = relay.ReEntry;
                }
                // A re-entry reply fills only the re-entry popup. Otherwise both the registration
                // popup and the re-entry popup are filled, each only when its tour number matches.
                if (re_entry == true)
                {
                    Satellite_ReEntry_Popup popup = (Satellite_ReEntry_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_ReEntry_Popup);
                    if (null != popup && popup.GetTourNo() == _pk.tour_no)
                    {
                        popup.SetDisp(_pk);
                    }
                }
                else
                {
                    Satellite_Registration_Popup popup = (Satellite_Registration_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_Registration_Popup);
                    if (null != popup && popup.GetTourNo() == _pk.tour_no)
                    {
                        popup.SetDisp(_pk);
                    }

                    Satellite_ReEntry_Popup popup2 = (Satellite_ReEntry_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_ReEntry_Popup);
                    if (null != popup2 && popup2.GetTourNo() == _pk.tour_no)
                    {
                        popup2.SetDisp(_pk);
                    }
                }
                return true;
            }

            /// <summary>
            /// Closes the game table for this tour's connection when the message is confirmed with
            /// Yes. The key comes from the relay entry; without one it stays -1, and
            /// GetTableInfoByGCKey(-1) decides whether anything is found.
            /// </summary>
            private void CallbackCloseTable(E_BUTTON_TYPE returnCode, System.Object data_)
            {
                if (returnCode != E_BUTTON_TYPE.Yes)
                    return;

                long gcKey = -1;

                lcs_mtt_P_MTT_Registration_Before_Relay relay;
                if (LazySingleton<SocketManager>.Instance.Relay.TryGet(_pk.request_uid, out relay))
                {
                    gcKey = relay.GcKey;
                }

                TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gcKey);
                if (null == tableInfo)
                    return;

                GameTable gameTable = tableInfo.GetGameTable();

                if (Util.UnityObjectExtensions.IsAssigned(gameTable) == true)
                {
                    gameTable.CloseTable();
                }
            }
        }

        public class MTT_Autho_Buyin_Registration_RES : LsCommand<lcs_mtt.P_MTT_Autho_Buyin_Registration_RES>
        {
            /// <summary>
            /// Authorized buy-in registration: on success the tour is recorded as authorized_buyin
            /// with entry number 0 and a tournament popup is redrawn. Satellite popups are not
            /// drawn here.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    // no_error_value_2 is not shown to the user; it triggers a registration
                    // request with the packet's club, tour and relay index, and the arguments 1
                    // and false as written.
                    if (RALVEREL.ls._e_err_t.no_error_value_2 == _pk.err_cd)
                    {
                        LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_REQ(_pk.club_no, _pk.tour_no, 1, false, _pk.relay_gc_index);
                        return true;
                    }

                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no);
                }

                LazySingleton<TournamentManager>.Instance.AddRegistList(_pk.club_no, _pk.tour_no, RALVEREL.tour._e_reg_state.authorized_buyin, 0);

                // If no relay tournament popup is found, control continues to the system popup
                // below, unlike the registration handlers, whose relay branch returns.
                if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                {
                    Tournament_InformationPopup popup = Tournament_InformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_MTT_Registration_RES();
                        return true;
                    }
                }

                Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Registration_RES();
                }

                return true;
            }
        }

        //=======================================================================
        // Class
        //=======================================================================

        // 대회 생성 결과
        public class MTT_Tour_Create_RES : LsCommand<lcs_mtt.P_MTT_Tour_Create_RES>
        {
            /// <summary>
            /// Tournament creation only reports failure as a toast; success needs no UI work here,
            /// and both outcomes return true.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("err_create_tournament"), true);
                }

                return true;
            }
        }


        //=======================================================================
        // Class
        //=======================================================================

        // 대회 등록 안내
        public class MTT_Tour_Enter_CMD : LsCommand<lcs_mtt.P_MTT_Tour_Enter_CMD>
        {
            /// <summary>
            /// Tournament start notice: ignored with false when the tour is not in the registration
            /// list. It then chooses between switching to an existing table, disconnecting one,
            /// entering directly, or asking the user first.
            /// </summary>
            protected override bool RunCommand()
            {
                if (false == LazySingleton<TournamentManager>.Instance.IsRegistTournament(_pk.tour_no))
                    return false;

                int gcIndex = -1;
                // GetGCIndex for slot 0 gives the index of a table already open for this tour, or
                // -1 when there is none. The assignment keeps the index for the branch below.
                if (-1 != (gcIndex = LazySingleton<TableInfoManager>.Instance.GetGCIndex(_pk.tour_no, 0)))
                {
                    // With a table already open, only an immediate-entry notice acts; any other
                    // notice returns true with no change.
                    if (_pk.is_baro_enter)
                    {
                        local.P_Tour_Reg_Info regInfo = LazySingleton<TournamentManager>.Instance.GetRegistInfo(_pk.tour_no);
                        // A registration already marked enter_yn is taken as entered, so the
                        // notice is ignored.
                        if (null != regInfo && regInfo.enter_yn)
                        {
                            return true;
                        }

                        if (true == _pk.is_register_in_playing)
                        {
                            //_pk.table_no에서 하지 않는 이유는 테이블이 종료되었으면 테이블 번호가 -1로 들어오기 때문.
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(gcIndex);

                            // After switching the view to that table, its relay connection is
                            // dropped by game-connection key. With no TableInfo at that index, no
                            // disconnect is sent.
                            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(gcIndex);
                            if (null != tableInfo)
                            {
                                LazySingleton<SocketManager>.Instance.req_relay_disconnect(tableInfo.GetGCKey());
                            }
                        }
                        else
                        {
                            // FindPlayingTour gives the index of a table where this tour is being
                            // played, or -1. Such a table is brought to the front instead of
                            // entering again.
                            int playIndex = LazySingleton<TableInfoManager>.Instance.FindPlayingTour(_pk.tour_no);
                            if (-1 != playIndex)
                            {
                                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(playIndex);
                            }
                            else if (true == LazySingleton<TableInfoManager>.Instance.is_full())
                            {
                                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(gcIndex);

                                TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(gcIndex);
                                if (null != tableInfo)
                                {
                                    LazySingleton<SocketManager>.Instance.req_relay_disconnect(tableInfo.GetGCKey());
                                }
                            }
                            else
                            {
                                // Passing _pk as data lets CallbackEnterTable go past its
                                // open-table check, because a table at slot 0 is known to exist
                                // here.
                                CallbackEnterTable(E_BUTTON_TYPE.Yes, _pk);
                            }
                        }
                    }
                    return true;
                }

                // With no open table for this tour and every slot taken, a notice explains the
                // table limit and the command returns false.
                if (LazySingleton<TableInfoManager>.Instance.is_full())
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_tour_max_table").ParceNewLine());
                    return false;
                }

                // 바로 입장조건은 등록시에 알아서 자동으로 입장하도록 조치.
                if (_pk.is_baro_enter)
                {
                    // Same already-entered guard as above. Passing null data below keeps the
                    // open-table check in CallbackEnterTable in force.
                    local.P_Tour_Reg_Info regInfo = LazySingleton<TournamentManager>.Instance.GetRegistInfo(_pk.tour_no);
                    if (null != regInfo && regInfo.enter_yn)
                    {
                        return true;
                    }

                    CallbackEnterTable(E_BUTTON_TYPE.Yes, null);
                }
                else
                {
                    // Without immediate entry, the user is asked first; the prompt carries the
                    // tour number and name and calls CallbackEnterTable with the chosen button.
                    FSMonoSingleton<PopupManager>.Instance.ShowTopMessageBox(
                        E_MESSAGEBOX_TYPE.YESNO,
                        _pk.tour_no,
                        _pk.tour_name,
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_start_notice_popup").ParceNewLine(),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_go_to_table"),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                        CallbackEnterTable);
                }

                return true;
            }

            /// <summary>
            /// Runs from the prompt or is called directly with Yes, and with null data or this
            /// packet as data. Any other button does nothing.
            /// </summary>
            private void CallbackEnterTable(E_BUTTON_TYPE btn_, System.Object data_)
            {
                if (E_BUTTON_TYPE.Yes == btn_)
                {
                    // If the tournament already has a gc index at slot 0, a table for it is
                    // already open, so entering again is skipped, unless this packet is passed as
                    // data to enter that slot directly. This check also covers a "Yes"
                    // pressed after the state changed while the message box was open.
                    if (!ReferenceEquals(data_, _pk) && -1 != LazySingleton<TableInfoManager>.Instance.GetGCIndex(_pk.tour_no, 0))
                    {
                        return;
                    }

                    // When the tour is no longer in the registration list, nothing is entered,
                    // even after Yes.
                    local.P_Tour_Reg_Info regInfo = LazySingleton<TournamentManager>.Instance.GetRegistInfo(_pk.tour_no);
                    if (null == regInfo)
                    {
                        return;
                    }

                    // 테이블 입장하면 대회 관련 팝업 다 닫아버림.
                    bool checkRoomPop = false;
                    // Single-process apps close every system popup for this tour. Multi-process
                    // apps close only the top message boxes whose parameters carry a matching
                    // tour_no, leaving other popups open.
                    if (false == App.IsMultiProcess())
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups(_pk.tour_no);
                    else
                    {
                        List<BasePopupMonoBehaviour> popupList = FSMonoSingleton<PopupManager>.Instance.GetPopupsByGCKey(PopupController.PopupType.TopMessgeBox);
                        for (int i = 0; i < popupList.Count; ++i)
                        {
                            HSVariant param = popupList[i].GetParam();
                            // Message boxes without a tour_no key are skipped, so unrelated top
                            // messages stay open.
                            if (param.IsExistKey("tour_no") == true && _pk.tour_no == param.GetInt("tour_no"))
                            {
                                popupList[i].ClosePopup(false);
                            }
                        }
                    }

                    // Enters as a new game (reEnter false) with the club from the registration
                    // record and the si, server, table, seat and bounty values from the notice.
                    // checkRoomPop is passed both by value and by ref.
                    LazySingleton<TableInfoManager>.Instance.EnterGame(false, regInfo.club_no, _pk.si_no, _pk.gs_no, _pk.tour_no, _pk.table_no, _pk.max_seat, checkRoomPop, _pk.bounty_ty, ref checkRoomPop);
                }
            }
        }
    
        // 대회 테이블 상세
        public class MTT_Tables_Detail_RES : LsCommand<lcs_mtt.P_MTT_Tables_Detail_RES>
        {
        }

        public class MTT_Tables_Detail_Change_INFO : LsCommand<lcs_mtt.P_MTT_Tables_Detail_Change_INFO>
        {
            /// <summary>
            /// Table-detail change: errors are dropped silently. Success draws on the first of four
            /// popups found: relay tournament, relay satellite, tournament system, satellite
            /// system.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return true;
                }

                {
                    long gcKey;
                    TableInfo tableInfo;

                    // Unlike the other relay checks in this file, index 0 is accepted here (0 <=).
                    // The index is turned into a game-connection key through TableInfo, or -1 when
                    // no table is at that index.
                    if (0 <= _pk.relay_gc_index && !App.IsMultiProcess())
                    {
                        gcKey = -1;
                        tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_pk.relay_gc_index);
                        if (null != tableInfo)
                        {
                            gcKey = tableInfo.GetGCKey();
                        }

                        Tournament_InformationPopup popup = Tournament_InformationPopup.GetPopup(gcKey, _pk.tourNo);
                        if (null != popup)
                        {
                            popup.Draw_P_MTT_Tables_Detail_Change_INFO(_pk);
                            return true;
                        }

                        // If neither relay popup is found, control continues to the system popups,
                        // so a missing relay popup still lets a system popup show the change.
                        SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetPopup(gcKey, _pk.tourNo);
                        if (null != satellitePopup)
                        {
                            satellitePopup.Draw_P_MTT_Tables_Detail_Change_INFO(_pk);
                            return true;
                        }
                    }

                    {
                        Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tourNo);
                        if (null != systemPopup)
                        {
                            systemPopup.Draw_P_MTT_Tables_Detail_Change_INFO(_pk);
                            return true;
                        }
                    }

                    {
                        SatelliteInformationPopup satelliteSystemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tourNo);
                        if (null != satelliteSystemPopup)
                        {
                            satelliteSystemPopup.Draw_P_MTT_Tables_Detail_Change_INFO(_pk);
                        }
                    }
                }

                return true;
            }
        }

        public class MTT_Tables_Detail_End_RES : LsCommand<lcs_mtt.P_MTT_Tables_Detail_End_RES>
        {
        }


        // 대회 탈락 정보
        public class MTT_Tour_Bust_Out_INFO : LsCommand<lcs_mtt.P_MTT_Tour_Bust_Out_INFO>
        {
            /// <summary>
            /// Bust-out: the tour's registration state becomes bust_out before any UI step, so it
            /// is recorded even when no popup is open. Then the first popup found is drawn:
            /// tournament system, any tournament, satellite system, any satellite.
            /// </summary>
            protected override bool RunCommand()
            {
                LazySingleton<TournamentManager>.Instance.ChangeState(_pk.tour_no, RALVEREL.tour._e_reg_state.bust_out);

                Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_MTT_Tour_Bust_Out_INFO(_pk);
                    return true;
                }

                {
                    List<Tournament_InformationPopup> popailList;
                    if (Tournament_InformationPopup.GetPopups(out popailList) == true)
                    {
                        // Searching every tournament popup covers ones opened with a relay key,
                        // which GetSystemPopup does not return. Find takes the first match.
                        Tournament_InformationPopup popup = popailList.Find(x => x.TourNo == _pk.tour_no);
                        if (null != popup)
                        {
                            popup.Draw_P_MTT_Tour_Bust_Out_INFO(_pk);
                            return true;
                        }
                    }
                }


                SatelliteInformationPopup satelliteSystemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != satelliteSystemPopup)
                {
                    satelliteSystemPopup.Draw_P_MTT_Tour_Bust_Out_INFO(_pk);
                    return true;
                }

                {
                    List<SatelliteInformationPopup> popupList;
                    if (SatelliteInformationPopup.GetPopups(out popupList) == true)
                    {
                        SatelliteInformationPopup popup = popupList.Find(x => x.TourNo == _pk.tour_no);
                        if (null != popup)
                        {
                            popup.Draw_P_MTT_Tour_Bust_Out_INFO(_pk);
                        }
                    }
                }

                return true;
            }
        }


        //=======================================================================
        // Class
        //=======================================================================

        // 대회 입장정보
        public class MTT_Tour_Enter_RES : LsCommand<lcs_mtt.P_MTT_Tour_Enter_RES>
        {
            /// <summary>
            /// A multi-game process ignores the entry reply completely, returning true before even
            /// the error check.
            /// </summary>
            protected override bool RunCommand()
            {
                if (App.IsMultiGame())
                    return true;

                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                // relay_in_game marks re-entry into a game already in progress, and relay_table_no
                // gives the table. closeRoomPop starts false and is filled by EnterGame through
                // ref.
                bool reEnter = _pk.relay_in_game;
                bool closeRoomPop = false;

                LazySingleton<TableInfoManager>.Instance.EnterGame(reEnter, _pk.club_no, _pk.si_no, _pk.gs_no, _pk.tour_no, _pk.relay_table_no, _pk.max_seat, _pk.is_final_table, _pk.bounty_ty, ref closeRoomPop);

                return true;
            }
        }


        //=======================================================================
        // Class
        //=======================================================================

        // 대회 정산정보 최신 대회
        public class Tour_Auto_Payout_Latest_RES : LsCommand<lcs_mtt.P_Tour_Auto_Payout_Latest_RES>
        {
            /// <summary>
            /// Payout summary: is_club_sng selects the SNG payout popup, otherwise the MTT one;
            /// only the selected type is drawn, and only if it is open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                if (true == _pk.is_club_sng)
                {
                    TournamentPayOutSNGPopup tournamentPayOutSNGPopup = (TournamentPayOutSNGPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Tournament_PayOut_SNG);
                    if (null != tournamentPayOutSNGPopup)
                    {
                        tournamentPayOutSNGPopup.Draw_P_Tour_Auto_Payout_Latest_RES(_pk);
                    }
                }
                else
                {
                    TournamentPayOutMTTPopup tournamentPayOutMTTPopup = (TournamentPayOutMTTPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Tournament_PayOut_MTT);
                    if (null != tournamentPayOutMTTPopup)
                    {
                        tournamentPayOutMTTPopup.Draw_P_Tour_Auto_Payout_Latest_RES(_pk);
                    }
                }

                return true;
            }

        }


        //=======================================================================
        // Class
        //=======================================================================

        // 대회 정산정보 상세
        public class Tour_Auto_Payout_Detail_RES : LsCommand<lcs_mtt.P_Tour_Auto_Payout_Detail_RES>
        {
            /// <summary>
            /// Payout detail goes to the MTT payout popup when it is open, and to the SNG payout
            /// popup only when it is not, so at most one is drawn.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                TournamentPayOutMTTPopup tournamentPayOutMTTPopup = (TournamentPayOutMTTPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Tournament_PayOut_MTT);
                if (null != tournamentPayOutMTTPopup)
                {
                    tournamentPayOutMTTPopup.Draw_P_Tour_Auto_Payout_Detail_RES(_pk);
                    return true;
                }

                TournamentPayOutSNGPopup tournamentPayOutSNGPopup = (TournamentPayOutSNGPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Tournament_PayOut_SNG);
                if (null != tournamentPayOutSNGPopup)
                {
                    tournamentPayOutSNGPopup.Draw_P_Tour_Auto_Payout_Detail_RES(_pk);
                }

                return true;
            }
        }


        //=======================================================================
        // Class
        //=======================================================================

        // 대회 정산정보 상세
        public class Tour_Auto_Payout_Detail_Step2_RES : LsCommand<lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES>
        {
            /// <summary>
            /// Unlike the first detail step, this one draws on both payout popups when both are
            /// open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                TournamentPayOutMTTPopup tournamentPayOutMTTPopup = (TournamentPayOutMTTPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Tournament_PayOut_MTT);
                if (null != tournamentPayOutMTTPopup)
                {
                    tournamentPayOutMTTPopup.Draw_P_Tour_Auto_Payout_Detail_Step2_RES(_pk);
                }

                TournamentPayOutSNGPopup tournamentPayOutSNGPopup = (TournamentPayOutSNGPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Tournament_PayOut_SNG);
                if (null != tournamentPayOutSNGPopup)
                {
                    tournamentPayOutSNGPopup.Draw_P_Tour_Auto_Payout_Detail_Step2_RES(_pk);
                }

                return true;
            }
        }



        //=======================================================================
        // Class
        //=======================================================================

        // 토너먼트 결과 상세 순위 정보 요청
        public class Result_Rank_INFO_RES : LsCommand<lcs_mtt.P_Result_Rank_INFO_RES>
        {
        }


        // 토너먼트 결과 상세 순위 리스트
        public class Result_Rank_RES : LsCommand<lcs_mtt.P_Result_Rank_RES>
        {
        }


        // 나의 토너먼트 이용권 리스트 
        public class My_Ticket_List_RES : LsCommand<lcs_mtt.P_My_Ticket_List_RES>
        {
            /// <summary>
            /// Ticket list: errors go to HandleLocalize; otherwise the ticket popup is drawn if
            /// open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                MyTicket_Popup popup = (MyTicket_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.My_Ticket_Popup);
                if (null != popup)
                {
                    popup.Draw_P_My_Ticket_List_RES(_pk);
                }

                return true;
            }

        }

        //=================================================================
        // 라이브 이벤트 대회 리스트

        // 라이브 이벤트 대회 리스트 전송 응답
        public class Live_Tour_List_Start_RES : LsCommand<lcs_mtt.P_Live_Tour_List_Start_RES>
        {
            /// <summary>
            /// Live event list: drawn on the lobby's passport panel when that panel exists, and
            /// that panel must carry a PassportPanel component.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                GameObject objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().Draw_P_Live_Tour_List_Start_RES(_pk);
                }

                return true;
            }
        }


        public class Live_Tour_List_Update_INFO : LsCommand<lcs_mtt.P_Live_Tour_List_Update_INFO>
        {
            /// <summary>
            /// List updates go to the same passport panel as the start reply, with the same error
            /// handling.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                GameObject objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().Draw_P_Live_Tour_List_Update_INFO(_pk);
                }

                return true;

            }
        }

        // 라이브 이벤트 대회 리스트 상세 응답
        public class Live_Tour_List_Detail_RES : LsCommand<lcs_mtt.P_Live_Tour_List_Detail_RES>
        {
            /// <summary>
            /// The wait indicator is hidden with true before the result is checked, so it clears
            /// whether the reply fails or succeeds. On success the live event detail popup opens
            /// for brand_2 with this packet.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (RALVEREL.ls._e_err_t.no_error > _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                FSMonoSingleton<PopupManager>.Instance.ShowLiveEventDetailPopup(_pk.brand_2, _pk);

                return true;
            }
        }

        public class Live_Tour_Redeem_Before_RES : LsCommand<lcs_mtt.P_Live_Tour_Redeem_Before_RES>
        {
            /// <summary>
            /// The redeem pre-check result goes to both the passport panel and the history-redeem
            /// popup, each only if present.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (RALVEREL.ls._e_err_t.no_error > _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                GameObject objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().ResDataInfo(_pk);
                }

                var redeemPopup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.TDollarHistoryRedeemPopup);
                if (null != redeemPopup)
                {
                    redeemPopup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        //=======================================================================
        // Satellite Info
        //=======================================================================

        // 위성 Upcoming 리스트 정보 요청
        public class Satellite_Upcoming_List_Start_RES : LsCommand<lcs_mtt.P_Satellite_Upcoming_List_Start_RES>
        {
            /// <summary>
            /// Satellite upcoming list, keyed by source_tour_no. The game-server-gone rule matches
            /// the other start replies, and the relay popup is preferred.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    if (RALVEREL.ls._e_err_t.no_such_game_server == _pk.err_cd)
                    {
                        SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.source_tour_no);
                        if (null != satellitePopup)
                        {
                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().renewal(true);
                            return true;
                        }
                    }
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                // When no relay popup is found, control continues to the satellite system popup
                // below, so one of the two may still draw.
                if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.source_tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_Satellite_Upcoming_List_Start_RES(_pk);
                        return true;
                    }
                }

                SatelliteInformationPopup satelliteSystemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.source_tour_no);
                if (null != satelliteSystemPopup)
                {
                    satelliteSystemPopup.Draw_P_Satellite_Upcoming_List_Start_RES(_pk);
                }

                return true;
            }
        }

        public class Satellite_Upcoming_List_Update_INFO : LsCommand<lcs_mtt.P_Satellite_Upcoming_List_Update_INFO>
        {
            /// <summary>
            /// Same path as the start reply, without the game-server-gone case. Both exits return
            /// true, so the return after drawing the system popup changes nothing.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.source_tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_Satellite_Upcoming_List_Update_INFO(_pk);
                        return true;
                    }
                }

                SatelliteInformationPopup satelliteSystemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.source_tour_no);
                if (null != satelliteSystemPopup)
                {
                    satelliteSystemPopup.Draw_P_Satellite_Upcoming_List_Update_INFO(_pk);
                    return true;
                }

                return true;
            }
        }

        public class Satellite_Upcoming_List_End_RES : LsCommand<lcs_mtt.P_Satellite_Upcoming_List_End_RES>
        {
        }


        // Ended_Tour_Load_RES
        public class Ended_Tour_Load_RES : LsCommand<lcs_mtt.P_Ended_Tour_Load_RES>
        {
            /// <summary>
            /// Ended-tour load: an empty tour_info list makes the history popup send the request
            /// again with the tour number and false. A non-empty list opens the public tournament
            /// popup for its first entry.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                if (_pk.tour_info.Count <= 0)
                {
                    Passport_History_Popup popup = (Passport_History_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Passport_History_Popup);
                    if (null != popup)
                    {
                        // On this path the wait indicator is not hidden, so it stays up while the
                        // repeated request is pending.
                        popup.Send_P_Ended_Tour_Load_REQ(_pk.tour_no, false);
                    }
                }

                else
                {
                    // Only tour_info[0] is used; any further entries are ignored. The final true
                    // and the leading -1 are passed as written.
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                    FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(-1
                        , _pk.tour_info[0].tour_no
                        , _pk.tour_info[0].name, _pk.tour_info[0].time_start
                        , _pk.tour_info[0].si_no, _pk.tour_info[0].name_color
                        , _pk.tour_info[0].buyin_txt
                        , _pk.tour_info[0].satellite_group
                        , _pk.tour_info[0].satellite_stage
                        , true);
                }

                return true;
            }
        }

        //=======================================================================
        // Class
        //=======================================================================

        // 토너먼트 예약 변경 알림
        public class Tour_Apply_INFO : LsCommand<lcs_mtt.P_Tour_Apply_INFO>
        {
            /// <summary>
            /// Only a rejection for a non-zero tour number does anything: the club lobby view is
            /// updated, the tour leaves the registration list, and the first popup found for it
            /// redraws its bottom buttons.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.tour._e_apply.reject == _pk.type && 0 != _pk.tour_no)
                {
                    FSMonoSingleton<GameUIManager>.Instance.ResDataInfo_LobbyClubView(_pk);
                    LazySingleton<TournamentManager>.Instance.RemoveRegistList(_pk.tour_no);

                    // The lookup order matches the bust-out handler: tournament system, any
                    // tournament, satellite system, any satellite; it stops at the first hit.
                    Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
                    if (null != systemPopup)
                    {
                        systemPopup.DisplayBottomBtn();
                        return true;
                    }

                    {
                        List<Tournament_InformationPopup> popailList;
                        if (Tournament_InformationPopup.GetPopups(out popailList) == true)
                        {
                            Tournament_InformationPopup popup = popailList.Find(x => x.TourNo == _pk.tour_no);
                            if (null != popup)
                            {
                                popup.DisplayBottomBtn();
                                return true;
                            }
                        }
                    }

                    SatelliteInformationPopup satelliteSystemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                    if (null != satelliteSystemPopup)
                    {
                        satelliteSystemPopup.DisplayBottomBtn();
                        return true;
                    }

                    {
                        List<SatelliteInformationPopup> popupList;
                        if (SatelliteInformationPopup.GetPopups(out popupList) == true)
                        {
                            SatelliteInformationPopup popup = popupList.Find(x => x.TourNo == _pk.tour_no);
                            if (null != popup)
                            {
                                popup.DisplayBottomBtn();
                            }
                        }
                    }
                }

                return true;
            }
        }


        //=======================================================================
        // Class
        //=======================================================================

        // 토너먼트 블라인드 정보
        public class Tour_Blinds_Info_RES : LsCommand<lcs_mtt.P_Tour_Blinds_Info_RES>
        {
            /// <summary>
            /// Blind-level reply: game-server-gone handling, then publish to tournament popups,
            /// then one satellite popup by the relay-key rule, the same path as the prize reply.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    if (RALVEREL.ls._e_err_t.no_such_game_server == _pk.err_cd)
                    {
                        SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                        if (null != satellitePopup)
                        {
                            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().renewal(true);
                            return true;
                        }
                    }
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_Tour_Blinds_Info_RES>((popup, pk) =>
                {
                    popup.ResDataInfo(pk, _pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                PopupController.PopupType.Tournament_Infomation);

                if (0 < _pk.relay_gc_key && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_key, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.Draw_P_Tour_Blinds_Info_RES(_pk);
                    }
                    return true;
                }

                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.Draw_P_Tour_Blinds_Info_RES(_pk);
                }

                return true;
            }

        }

        // 토너먼트 블라인드 정보
        public class Tour_Blinds_Detail_Info_RES : LsCommand<lcs_mtt.P_Tour_Blinds_Detail_Info_RES>
        {
            /// <summary>
            /// Blind detail: the structure is first stored in DataManager under blind_set_no and
            /// tour_no. Then it is published to blind and tournament popups, and satellite popups
            /// refresh. The satellite Update calls take no packet and run after the store.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                FSMonoSingleton<DataManager>.Instance.AddBlindStructure(_pk.blind_set_no, _pk.tour_no, _pk);

                // The blind popup publish passes no key, so it is not limited to one game
                // connection, unlike the tournament publish below.
                FSMonoSingleton<PopupManager>.Instance.Publish((popup) =>
                {
                    popup.ResDataInfo(_pk);
                }, PopupController.PopupType.Tournament_Blinds);

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_Tour_Blinds_Detail_Info_RES>((popup, pk) =>
                {
                    popup.ResDataInfo(pk, _pk.relay_gc_key);
                }, _pk,
                _pk.relay_gc_key,
                PopupController.PopupType.Tournament_Infomation);

                List<SatelliteInformationPopup> popups;
                SatelliteInformationPopup satellitePopup;
                if (0 < _pk.relay_gc_key && !App.IsMultiProcess() && SatelliteInformationPopup.GetPopups(out popups) == true)
                {
                    // Among all satellite popups, the first whose onGetGCKey equals relay_gc_key
                    // is refreshed. When one is found the system popups are skipped.
                    satellitePopup = popups.Find(x => x.onGetGCKey() == _pk.relay_gc_key);
                     
                    if(null != satellitePopup)
                    { 
                        satellitePopup.Update_P_Tour_Blinds_Detail_Info_RES();
                        return true;
                    }
                }

                List<SatelliteInformationPopup> systemPopups;
                if (SatelliteInformationPopup.GetSystemPopups(out systemPopups) == true)
                {
                    // Without a relay match, every satellite system popup is refreshed, not just
                    // the one for this tour. Unassigned entries are skipped.
                    for (int i = 0; i < systemPopups.Count; i++)
                    {
                        if (Util.UnityObjectExtensions.IsAssigned(systemPopups[i]) == false)
                            continue;

                        systemPopups[i].Update_P_Tour_Blinds_Detail_Info_RES();
                    }
                }

                return true;
            }
        }

        //=======================================================================
        // Class
        //=======================================================================

        // 토너먼트 최신 설정 중 블라인드 설정 정보
        public class Tour_Blinds_Latest_RES : LsCommand<lcs_mtt.P_Tour_Blinds_Latest_RES>
        {
            /// <summary>
            /// Latest blind settings are only published, to the blind popup and the club new-table
            /// creation popup.
            /// </summary>
            protected override bool RunCommand()
            {
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                FSMonoSingleton<PopupManager>.Instance.Publish((popup) =>
                {
                    popup.ResDataInfo(_pk);
                }, PopupController.PopupType.Tournament_Blinds
                , PopupController.PopupType.ClubCreateGameNewTable);

                return true;
            }
        }

        //=======================================================================
        // Class
        //=======================================================================

        // 토너먼트 대회 중지
        public class Tour_Stop_INFO : LsCommand<lcs_mtt.P_Tour_Stop_INFO>
        {
            /// <summary>
            /// Tournament stop: the packet is published to the listed popup types first. Then what
            /// follows depends on whether the lobby layout is active.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_mtt.P_Tour_Stop_INFO>((popup, pk) =>
                {
                    popup.ResDataInfo(pk);
                }, _pk,
                  PopupController.PopupType.AuthoBuyIn_Popup,
                  PopupController.PopupType.HostSettingPopup_MTT,
                  PopupController.PopupType.HostSettingPopup_SNG,
                  PopupController.PopupType.Tournament_Infomation,
                  PopupController.PopupType.TournamentRegistration,
                  PopupController.PopupType.AuthoBuyIn_Popup);

                // Outside the lobby, satellite popups close without a message. Inside the lobby,
                // an ended message is shown and closing waits for DeleteCallback.
                if (false == FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ISLobbyLayoutActive())
                {
                    if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                    {
                        SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                        if (null != popup)
                        {
                            popup.ClosePopup(false);
                        }
                        // In the relay branch only the relay satellite popup is closed; the return
                        // skips the registration popup and message box closes below.
                        return true;
                    }

                    SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                    if (null != systemPopup)
                    {
                        systemPopup.ClosePopup(false);
                    }

                    // Outside the lobby, the registration popup is closed and any open message box
                    // is closed through PacketReceiveClose.
                    BasePopupMonoBehaviour BaseTournamentRegistrationPopup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_Registration_Popup);
                    if (null != BaseTournamentRegistrationPopup)
                    {
                        BaseTournamentRegistrationPopup.ClosePopup(false);
                    }

                    {
                        MessageBoxPopup messageBoxPopup = (MessageBoxPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.MessageBox);
                        if (null != messageBoxPopup)
                        {
                            messageBoxPopup.PacketReceiveClose();
                        }
                    }

                }
                else
                {
                    // The system popup is preferred, then the relay index. When neither exists no
                    // message is shown and nothing closes.
                    SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                    if (null == satellitePopup)
                    {
                        satellitePopup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                    }
                    if (null != satellitePopup)
                    {
                        var msgBox = FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_mtt_ended"),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_ended").ParceNewLine(),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm").ParceNewLine(),
                            "",
                            DeleteCallback,
                            null,
                            E_MESSAGEBOX_Size.Small);

                        if (null != satellitePopup)
                        {
                            satellitePopup.AddSubPopup(msgBox);
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Confirming the ended message closes the registration popup and the message box, then
            /// the satellite popup: the relay one when the index is positive in a single-process
            /// app, otherwise the system one. Any other button leaves them open.
            /// </summary>
            public void DeleteCallback(E_BUTTON_TYPE returnCode, System.Object callback_data_)
            {
                if (E_BUTTON_TYPE.Yes != returnCode)
                {
                    return;
                }

                BasePopupMonoBehaviour BaseTournamentRegistrationPopup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Satellite_Registration_Popup);
                if (null != BaseTournamentRegistrationPopup)
                {
                    BaseTournamentRegistrationPopup.ClosePopup(false);
                }

                {
                    MessageBoxPopup messageBoxPopup = (MessageBoxPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.MessageBox);
                    if (null != messageBoxPopup)
                    {
                        messageBoxPopup.PacketReceiveClose();
                    }
                }


                if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
                {
                    SatelliteInformationPopup popup = SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
                    if (null != popup)
                    {
                        popup.ClosePopup(false);
                    }
                    return;
                }

                SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
                if (null != systemPopup)
                {
                    systemPopup.ClosePopup(false);
                }
            }
        }



        public class Live_Tour_Redeem_Amazon_RES : LsCommand<lcs_mtt.P_Live_Tour_Redeem_Amazon_RES>
        {
            /// <summary>
            /// Redeem result: the wait indicator is hidden first. On success the tdollar balance is
            /// set directly from _pk.tdollar, and then the redeem popup and passport panel are
            /// updated if present.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (RALVEREL.ls._e_err_t.no_error > _pk.err_cd)
                { 
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                //  드림머니 갱신
                FSMonoSingleton<AccountManager>.Instance.SetBalance(new lcs._s_balance()
                {
                    curr_ty = _e_currency.tdollar,
                    value = _pk.tdollar
                });

                var redeemPopup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.LiveEventRedeemPopup);
                if (null != redeemPopup)
                {
                    redeemPopup.ResDataInfo(_pk);
                }

                var objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().ResDataInfo(_pk);
                }

                return true;
            }
        }

        public class Live_Tour_Redeem_Luxonpay_RES : LsCommand<lcs_mtt.P_Live_Tour_Redeem_Luxonpay_RES>
        {
            /// <summary>
            /// Same sequence as the redeem reply above for another payout type: set the tdollar
            /// balance from the packet, then update the redeem popup and the passport panel.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (RALVEREL.ls._e_err_t.no_error > _pk.err_cd)
                { 
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                //  드림머니 갱신
                FSMonoSingleton<AccountManager>.Instance.SetBalance(new lcs._s_balance()
                {
                    curr_ty = _e_currency.tdollar,
                    value = _pk.tdollar
                });

                var redeemPopup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.LiveEventRedeemPopup);
                if (null != redeemPopup)
                {
                    redeemPopup.ResDataInfo(_pk);
                }
                var objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().ResDataInfo(_pk);
                }

                return true;
            }
        }

        public class Live_Tour_Register_RES : LsCommand<lcs_mtt.P_Live_Tour_Register_RES>
        {
            /// <summary>
            /// Live event registration: on success the passport panel and detail popup are updated.
            /// The tdollar balance is requested from the server rather than set from the packet.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (RALVEREL.ls._e_err_t.no_error > _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                GameObject objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().ResDataInfo(_pk);
                }

                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Get_Balance_REQ(_e_currency_bit.tdollar);

                LiveEventDetailPopup liveEventDetailPopup = (LiveEventDetailPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.LiveEventDetailPopup);
                if (null != liveEventDetailPopup)
                {
                    liveEventDetailPopup.Draw_P_Live_Tour_Register_RES(_pk);
                }

                return true;
            }
        }


        public class Live_Tour_Cancel_RES : LsCommand<lcs_mtt.P_Live_Tour_Cancel_RES>
        {
            /// <summary>
            /// Cancellation mirrors registration: update the passport panel, request a fresh
            /// tdollar balance, and redraw the detail popup if open.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                GameObject objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().ResDataInfo(_pk);
                }

                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Get_Balance_REQ(_e_currency_bit.tdollar);

                LiveEventDetailPopup liveEventDetailPopup = (LiveEventDetailPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.LiveEventDetailPopup);
                if (null != liveEventDetailPopup)
                {
                    liveEventDetailPopup.Draw_P_Live_Tour_Cancel_RES(_pk);
                }

                return true;
            }
        }


        public class Live_Tour_Register_RALVEREL_RES : LsCommand<lcs_mtt.P_Live_Tour_Register_RALVEREL_RES>
        {
            /// <summary>
            /// This registration reply carries the new tdollar amount, so the balance is set from
            /// _pk.tdollar and not re-requested. Then the redeem popup and passport panel update.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                if (RALVEREL.ls._e_err_t.no_error != _pk.err_cd)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                //  드림머니 갱신
                FSMonoSingleton<AccountManager>.Instance.SetBalance(new lcs._s_balance()
                {
                    curr_ty = _e_currency.tdollar,
                    value = _pk.tdollar
                });

                var redeemPopup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.LiveEventRedeemPopup);
                if (null != redeemPopup)
                {
                    redeemPopup.ResDataInfo(_pk);
                }

                GameObject objPassportPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.passport);
                if (null != objPassportPanel)
                {
                    objPassportPanel.GetComponent<PassportPanel>().ResDataInfo(_pk);
                }
                return true;
            }
        }
    }
}
