/*
 * Handles system packets from the lobby server. Each nested class binds one lcs_sys packet type
 * through LsCommand<T> and implements RunCommand, which reads that packet from _pk. Handlers push
 * the packet data into shared singletons such as AccountManager, PopupManager, SocketManager,
 * LoginManager, TableInfoManager and DataManager, or send follow-up requests through
 * SocketManager.Sender. Many handlers first compare err_cd with no_error and route failures to
 * ErrorCodeHelper.HandleLocalize. On success they update state and then refresh the popup of the
 * matching PopupType, but only when that popup is open. The login reply is the central flow: it
 * stores session and account data, fires further requests and moves LoginManager to its next
 * state. Several handlers tear down the socket and reload the Start scene on forced updates,
 * blocks or server reconfiguration, and App checks redirect behaviour for multi-process builds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using hs_network;
using Localization;
using UnityEngine;
using Util;

namespace RALVEREL
{
    /// <summary>
    /// Static container with no state of its own. Each nested handler pairs one packet type with
    /// LsCommand&lt;T&gt;, so the received packet is available as _pk when RunCommand is invoked.
    /// </summary>
    public static class Cmd_lcs_sys
    {
        /// <summary>
        /// Reacts to a server notice that one or more currencies changed by asking for fresh
        /// balances, instead of reading amounts from the notice itself.
        /// </summary>
        public class Balance_Update_Event_INFO : LsCommand<lcs_sys.P_Balance_Update_Event_INFO>
        {
            /// <summary>
            /// Club chips and account currencies are refreshed through different requests. Club
            /// chips are requested per club right away, while jewel and tdollar are merged into a
            /// single bitmask request after the loop.
            /// </summary>
            protected override bool RunCommand()
            {
                // Starts empty, so when the list holds no jewel or tdollar entry the bitmask stays
                // none and no account balance request is sent.
                _e_currency_bit currency_bit_ = _e_currency_bit.none;

                // Example: a list of [jewel, club_chip, tdollar] sends one club balance request
                // for _pk.club_no during the loop and then one balance request for jewel|tdollar
                // after it. Currency values not named in the switch are ignored.
                foreach (_e_currency updateCurrency in _pk.updateCurrencyList)
                {
                    switch (updateCurrency)
                    {
                        case _e_currency.club_chip:
                            // Sent once for each club_chip entry in the list, so a duplicate entry
                            // produces a duplicate request for the same club.
                            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);
                            break;

                        case _e_currency.jewel:
                            // OR-ing makes duplicates harmless: jewel listed twice still sets a
                            // single bit.
                            currency_bit_ |= _e_currency_bit.jewel;
                            break;

                        case _e_currency.tdollar:
                            currency_bit_ |= _e_currency_bit.tdollar;
                            break;
                    }
                }

                // Skips the request entirely when only club chips, or nothing recognised, were in
                // the list.
                if (currency_bit_ != _e_currency_bit.none)
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Get_Balance_REQ(currency_bit_);
                
                // Returns true whichever currencies were present.
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//
        public class CONN_Login_RES : LsCommand<lcs_sys.P_CONN_Login_RES>
        {
            /// <summary>
            /// Processes the login reply in a fixed order of gates. First the forced-update check,
            /// then the error handling that splits on whether the Login scene is active, then the
            /// success path that stores account data, sends follow-up requests and moves
            /// LoginManager to Login_Complete. Only the first gate and the reconnect shortcut
            /// return early; every other path ends at the final return.
            /// </summary>
            protected override bool RunCommand()
            {
                // When the version comparison succeeds and yields zero or more, the client drops
                // the connection and goes back to the Start scene before any error or account data
                // is looked at. When TryCompareToAppVersion returns false, this gate is skipped
                // and normal handling continues.
                if (ModuleVersion.TryCompareToAppVersion(_pk.forced_update_app_version, out var result) && result >= 0)
                {
                    LazySingleton<SocketManager>.Instance.Disconnect();
                    LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
                    return true;
                }
                // Any non-zero error code takes the error branch. How it is handled depends on
                // whether the user is still on the Login scene or already past it.
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    // Decides whether the saved login is wiped below. Only the multi-login prompt
                    // clears it, so the user can retry with the same credentials from OnConfirm.
                    var is_login = true;

                    // On the Login scene, errors are shown to the user and the login state returns
                    // to standby, without disconnecting or reloading a scene.
                    if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Login))
                    {
                        // Another session is already logged in. A Yes/No box lets the user decide,
                        // and OnConfirm retries through LobbyTryConnect only on Yes.
                        if (ls._e_err_t.login_multi_login_info == _pk.err_cd)
                        {
                            is_login = false;
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                                LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup").ParceNewLine(),
                                LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_login_1").ParceNewLine(),
                                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                                OnConfirm, null, E_MESSAGEBOX_Size.Small);
                        }
                        else if (ls._e_err_t.link_email_to_sns == _pk.err_cd)
                        {
                            // The account must be linked. The popup receives the account type to
                            // link and the login id the server relayed back.
                            FSMonoSingleton<PopupManager>.Instance.ShowAccountLinkagePopup(_pk.err_link_acc_ty, _pk.login_id_relay);
                        }
                        else
                        {
                            // Any other login-scene error is shown through the shared localized
                            // error handler, tagged with this method's name.
                            ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                        }

                        // For every login-scene error except multi-login, the stored login type is
                        // reset and the saved account prefs are deleted, then the intro UI label
                        // is redrawn from what remains.
                        if (is_login == true)
                        {
                            FSMonoSingleton<AccountManager>.Instance.SetLoginType(_e_login.none);
                            FSMonoSingleton<AccountManager>.Instance.DeleteAccountPlayerPrefs();

                            //Login_ScreenPrefab에 변경된 ID 출력.
                            {
                                // Both the intro UI and its LoginByID child are optional, so each
                                // is checked with IsAssigned before use. If either is absent, the
                                // label is simply not redrawn.
                                var intro_ui = FSMonoSingleton<GameUIManager>.Instance.GetIntroUI();
                                if (intro_ui.IsAssigned())
                                {
                                    LoginByID login_by_id = intro_ui.GetComponentInChildren<LoginByID>();
                                    if (login_by_id.IsAssigned())
                                    {
                                        // Redraws the login id text after the prefs above were
                                        // deleted, so the screen matches the cleared state.
                                        login_by_id.set_login_text();
                                    }
                                }
                            }
                        }

                        // Runs for all three login-scene error kinds, putting LoginManager back to
                        // Login_Stand_By so another attempt can start.
                        LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.Login_Stand_By);
                    }
                    else
                    {
                        // Outside the Login scene, the reaction is chosen per error code. Most
                        // cases end the session, while auth_change simply logs in again.
                        switch (_pk.err_cd)
                        {
                            // A blocked account loses its saved prefs and social login before the
                            // socket closes and the Start scene loads.
                            case ls._e_err_t.blacklist://계정 차단.
                                {
                                    // Prefs are deleted and the social session ends before the
                                    // disconnect, so nothing is left to log back in with
                                    // automatically.
                                    FSMonoSingleton<AccountManager>.Instance.DeleteAccountPlayerPrefs();
                                    FSMonoSingleton<AccountManager>.Instance.SocialLogout();
                                    LazySingleton<SocketManager>.Instance.Disconnect();
                                    LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
                                }
                                break;

                            // An account being deleted tried to log in. The socket is disabled as
                            // well as disconnected, and the message box offers only OK.
                            case ls._e_err_t.me_delete_account_try_login:
                                {
                                    // Disable is called before Disconnect, as in the other
                                    // handlers in this file that must not reconnect on their own.
                                    LazySingleton<SocketManager>.Instance.Disable();
                                    LazySingleton<SocketManager>.Instance.Disconnect();
                                    // OK-only box whose callback quits the application. Its text
                                    // comes from a localization key given as a numeric string.
                                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                        LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                                        LazySingleton<LocalizationService>.Instance.GetTextByKey("-200787").ParceNewLine(),
                                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                        "",
                                        OnBlockConfirm, null, E_MESSAGEBOX_Size.Small);
                                }
                                // Ends this case without loading a scene. The client stays where
                                // it is until the user answers the box.
                                break;

                            // The server asks for a fresh authentication. A new login request is
                            // sent as auto_login with the second argument true, and the current
                            // connection and scene are left as they are.
                            case ls._e_err_t.auth_change:
                                {
                                    // The reply to this request is handled by this same RunCommand
                                    // again.
                                    LazySingleton<SocketManager>.Instance.Sender.conn_P_CONN_Login_REQ(_e_login.auto_login, true);
                                }
                                break;

                            // Any other error outside the Login scene disconnects and returns to
                            // Start first, then shows the localized error.
                            default:
                                {
                                    // Disconnecting before the scene load keeps the old session
                                    // from delivering more packets into the new scene.
                                    LazySingleton<SocketManager>.Instance.Disconnect();
                                    LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
                                    // The error is shown after the scene load is requested, so it
                                    // refers to the state the user has just left.
                                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Success path. The server time and profile label requests go out first; their
                    // replies come back as separate packets.
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Server_Time_REQ();
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Load_Labels_REQ();
                    // Stores the session token and the OTP session key. The OTP key is also
                    // forwarded to the other processes at the end of this method when this is the
                    // multi-process main.
                    FSMonoSingleton<AccountManager>.Instance.SetSessionToken(_pk.login_session_key);
                    FSMonoSingleton<AccountManager>.Instance.SetOtpSessionKey(_pk.otp_login_session_key);
                    FSMonoSingleton<AccountManager>.Instance.SetUserNo(_pk.ud.user_no);
                    FSMonoSingleton<AccountManager>.Instance.SetUserID(_pk.ud.user_id);
                    FSMonoSingleton<AccountManager>.Instance.SetNickName(_pk.ud.nickname);
                    // The sign-up country code and the selected country code below both take the
                    // same ud.country_code value.
                    FSMonoSingleton<AccountManager>.Instance.SetSignUpCountryCode(_pk.ud.country_code);
                    FSMonoSingleton<AccountManager>.Instance.SetImageName(_pk.ud.user_img);
                    FSMonoSingleton<AccountManager>.Instance.SetEmail(_pk.email);
                    // Subscription data comes in seven separate fields and is handed over in one
                    // call, including the pause or resume date and the auto-renew cancel flag.
                    FSMonoSingleton<AccountManager>.Instance.set_subscription_info(_pk.membership_ty, _pk.membership, _pk.membership_expire, _pk.membership_product_id, _pk.sbsc_purchased_token, _pk.sbsc_pause_resume_dt, _pk.sbsc_auto_renew_cancel);

                    // The subdivision comes from the packet, while the state code is reset to an
                    // empty string on every successful login.
                    FSMonoSingleton<AccountManager>.Instance.SetSelectCountrySubdivisionCode(_pk.subdivision);
                    FSMonoSingleton<AccountManager>.Instance.SetSelectCountryStateCode("");
                    FSMonoSingleton<AccountManager>.Instance.SetSelectCountryCode(_pk.ud.country_code);
                    // The unique client id returned by the server is handed to SecurityManager.
                    FSMonoSingleton<SecurityManager>.Instance.SetAppGuardUniqueClientId(_pk.app_guard_client_unique_id);

                    //Login_ScreenPrefab에 변경된 ID 출력.
                    {
                        // Saved credentials are written only when App.IsCheckLive() is false and
                        // only for an explicit login. Relogin and auto-login replies leave the
                        // stored prefs untouched.
                        if (App.IsCheckLive() == false)
                        {
                            if (_e_login.login == _pk.login_ty)
                            {
                                // The account type is saved as a byte under "LoginType".
                                // Password_Change_RES reads it back with the same byte cast.
                                PlayerPrefs.SetInt("LoginType", (byte)_pk.login_acc_ty);
                                // The login id saved here is the one AccountManager holds, not a
                                // field from the packet.
                                PlayerPrefs.SetString(GlobalFunction.GetPlayerPrefUserId(), FSMonoSingleton<AccountManager>.Instance.GetLoginID());

                                // For email accounts, the password value and its count come from
                                // AccountManager. Other account types store the server-supplied
                                // auto_login_pw with a fixed count of 8.
                                if (_e_account.email == _pk.login_acc_ty)
                                {
                                    PlayerPrefs.SetString("Password", FSMonoSingleton<AccountManager>.Instance.GetLoginPW());
                                    PlayerPrefs.SetInt("PasswordCnt", FSMonoSingleton<AccountManager>.Instance.GetLoginPWCnt());
                                }
                                else
                                {
                                    PlayerPrefs.SetString("Password", _pk.auto_login_pw);
                                    PlayerPrefs.SetInt("PasswordCnt", 8);
                                }
                            }
                        }

                    }

                    // Balances are passed by reference into AccountManager.
                    FSMonoSingleton<AccountManager>.Instance.SetBalance(ref _pk.balances);
                    // Sends the login update request only after balances and account data are set.
                    LazySingleton<SocketManager>.Instance.Sender.conn_P_CONN_Login_Update_REQ();

                    // At most one of these two opening popups is queued. The profile-edit popup
                    // wins when both conditions hold.
                    if (_pk.is_show_edit_profile_popup == true)
                    {
                        FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddProfileEdit(_pk.refer_friend_referer_uid);
                    }
                    else if (string.IsNullOrEmpty(_pk.linked_email) == false &&
                        _pk.linked_email == FSMonoSingleton<AccountManager>.Instance.GetAccountLinkage())
                    {
                        FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddSetPassword(_pk.linked_email);
                    }

                    // The pending linkage is cleared after the comparison above has used it.
                    // Moving this line earlier would stop the set-password popup from ever being
                    // queued.
                    FSMonoSingleton<AccountManager>.Instance.SetAccountLinkage("");
                    // Login_Complete is set before the reconnect shortcut below, so it holds even
                    // when that shortcut returns early.
                    LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.Login_Complete);

                    // Passes the server's last subscription purchase key to the in-app purchase
                    // manager.
                    LazySingleton<inapp.IapManager>.Instance.SetSbscPurchaseKey(_pk.last_sbsc_purchase_key);

                    // On a reconnect while the main lobby is showing, the lobby is refreshed in
                    // place and the method returns early. That skips the relogin bundle check, the
                    // referral reward popup and the multi-process broadcast. If the lobby is not
                    // active, OnReconnecting is left set and the rest of the method runs.
                    if (LazySingleton<LoginManager>.Instance.OnReconnecting == true &&
                        FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().gameObject.activeSelf == true)
                    {
                        // FindObjectOfType searches the whole scene. A club view that is present
                        // takes priority over a plain main lobby refresh.
                        Lobby_Club_View lobbyClubView = UnityEngine.Object.FindObjectOfType<Lobby_Club_View>();
                        if (lobbyClubView != null)
                        {
                            // OnReconnecting is cleared only in the two branches that actually
                            // refresh a view.
                            lobbyClubView.ReconnectClubLobby();
                            LazySingleton<LoginManager>.Instance.OnReconnecting = false;
                            return true;
                        }
                        else if (FSMonoSingleton<GameUIManager>.Instance.GetPageUI() != null)
                        {
                            // Used when no club view is in the scene. If GetPageUI() is null here,
                            // neither branch runs and handling continues below.
                            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().RefreshMainLobby();
                            LazySingleton<LoginManager>.Instance.OnReconnecting = false;
                            return true;
                        }
                    }

                    //재로그인
                    if (_pk.login_ty == _e_login.relogin)
                    {
                        //번들버전이 상이하고 번들다운로드중 아닐시 번들버전갱신
                        if (_pk.brand_bundle_ver != FSMonoSingleton<AssetBundleManager>.Instance.GetBundleVersion() && !FSMonoSingleton<AssetBundleManager>.Instance.GetBackground_download())
                        {
                            // Only on relogin: when the server's bundle version differs and no
                            // background download is running, the new version is stored and the
                            // flag is set before the async brand list fetch starts. A later
                            // Bundle_Update_INFO then sees the flag and does not start a second
                            // download.
                            FSMonoSingleton<AssetBundleManager>.Instance.SetBundleVersion(_pk.brand_bundle_ver);
                            FSMonoSingleton<AssetBundleManager>.Instance.SetBackground_download(true);
                            // Forget starts the async task without awaiting it, so RunCommand
                            // carries on while the download proceeds.
                            FSMonoSingleton<AssetBundleManager>.Instance.GetBrandInfoListAsync(true).Forget();
                        }
                    }

                    if (_pk.is_enable_refer_friend_referee_reward == true)
                    {
                        // Queues the referral reward popup with the reward ticket count. It can be
                        // queued in addition to the profile or password popup above.
                        FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddReferAFriendReward(_pk.raf_reward_ticket_cnt);
                    }

                    if (App.IsMultiMain())
                    {//MultiMain 이면 여기서 다른 process 에 유저정보 전송
                         //otp, 이벤트쿠폰, 라이브토너 정보는 main 에서 한번만 사용

                        local_sys.P_GMC_Reconnect pk = new local_sys.P_GMC_Reconnect();
                        // Only the OTP session key is filled in. The existing comment notes that
                        // OTP, coupon and live-tournament data are used once in the main process.
                        pk.otp_session_key = _pk.otp_login_session_key;

                        // Sends the same packet to every other process.
                        MultiProcessHelper.SendAll(pk);
                    }
                }

                return true;
            }
            //--
            public void OnConfirm(E_BUTTON_TYPE returnCode, object callback_data_)
            {
                // Only Yes retries the lobby connection. Any other answer leaves LoginManager in
                // Login_Stand_By, as set during the error handling.
                if (returnCode == E_BUTTON_TYPE.Yes)
                {
                    LazySingleton<LoginManager>.Instance.LobbyTryConnect(true, false);
                }
            }

            /// <summary>
            /// Callback for the deleted-account box. Only Yes quits the application; any other code
            /// leaves the app running with the socket disabled and disconnected.
            /// </summary>
            public void OnBlockConfirm(E_BUTTON_TYPE returnCode, object callback_data_)
            {
                if (returnCode == E_BUTTON_TYPE.Yes)
                {
                    App.ApplicationQuit();
                }
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class CONN_Login_Complete_INFO : LsCommand<lcs_sys.P_CONN_Login_Complete_INFO>
        {
            /// <summary>
            /// Only raises the _opening_popup_start_yn flag on PopupManager. It shows none of the
            /// popups queued during the login reply itself.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance._opening_popup_start_yn = true;
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class CONN_Login_Update_RES : LsCommand<lcs_sys.P_CONN_Login_Update_RES>
        {
        }

        //----------------------------------------------------------------------------------------------//

        public class CONN_Login_Lock_INFO : LsCommand<lcs_sys.P_CONN_Login_Lock_INFO>
        {
            /// <summary>
            /// The first lock packet after the flag is cleared is only stored. From the second
            /// packet on, the stored list is processed immediately. Example: the flag is false,
            /// packet A is stored and the flag becomes true; packet B is then stored and
            /// ProcessLockList runs on B.
            /// </summary>
            protected override bool RunCommand()
            {
                // The packet object itself is kept on ClubManager and replaces any earlier one.
                LazySingleton<ClubManager>.Instance._lock_info = _pk;

                if (FSMonoSingleton<AccountManager>.Instance.IsProcessedLock() == true)
                {
                    LazySingleton<ClubManager>.Instance.ProcessLockList();
                }

                // Set after the check, so the packet that turns the flag on is never processed
                // here.
                FSMonoSingleton<AccountManager>.Instance.SetProcessedLock(true);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class CONN_Logout_RES : LsCommand<lcs_sys.P_CONN_Logout_RES>
        {
            /// <summary>
            /// Logout reply: the wait indicator is hidden and system popups are closed before
            /// ProcessLogOut(true), so none of them remain over the logged-out screen.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(false);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups(0, 0, true);
                FSMonoSingleton<AccountManager>.Instance.ProcessLogOut(true);
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class CONN_TourList_INFO : LsCommand<lcs_sys.P_CONN_TourList_INFO>
        {
            protected override bool RunCommand()
            {
                // Replaces the tournament registration list with the server's list.
                LazySingleton<TournamentManager>.Instance.SetRegistList(_pk.lists);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class CONN_Register_RES : LsCommand<lcs_sys.P_CONN_Register_RES>
        {
            /// <summary>
            /// Sign-up reply. A loading UI is shown before anything else, then on success the
            /// sign-up popup is closed and LoginManager is moved to LS_Login so a normal login
            /// follows.
            /// </summary>
            protected override bool RunCommand()
            {
                //회원가입 응답이 늦어질 수 있으니 로딩UI 올려준다. sys_skip으로 강제로 build_realse때 로딩하도록
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "", true, 11f);

                // On error, the result of the localized error handler is returned as is and the
                // steps below are skipped.
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                // The sign-up popup is optional; when it is not open, the cast yields null and
                // nothing is closed.
                SignUpPopup popup = (SignUpPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.SignUp); // #회원가입실패처리-가입팝업 닫기
                if (popup != null)
                {
                    popup.ClosePopup(false);
                }

                // The label passed here is the declaring type and method name, for example
                // "CONN_Register_RES.RunCommand", with the same 11 second value as the first call.
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, MethodBase.GetCurrentMethod().ReflectedType.Name + "." + MethodBase.GetCurrentMethod().Name, true, 11f);

                // Account type UserID and login type login are set before the state change, so the
                // login started by LS_Login uses them.
                FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.UserID);
                FSMonoSingleton<AccountManager>.Instance.SetLoginType(_e_login.login);
                LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.LS_Login);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Currency_log_RES : LsCommand<lcs_sys.P_Currency_log_RES>
        {
            /// <summary>
            /// Logs errors with the method name. On success, the whole packet is broadcast under
            /// the key "list" for whichever listener handles currency logs.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                else
                {
                    FSSignalService.Emit(FSSignalKeys.CurrencyLogRes, new HSVariant()
                        .AppendObject("list", _pk)
                    );
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Error_INFO : LsCommand<lcs_sys.P_Error_INFO>
        {
            /// <summary>
            /// Generic server error push. not_login logs out quietly with auto login enabled,
            /// login_multi_login ends the session behind an OK box, and every other code only shows
            /// the localized error.
            /// </summary>
            protected override bool RunCommand()
            {
                switch (_pk.err_cd)
                {
                    case ls._e_err_t.not_login:
                        {
                            // Sub-process tables are closed before the logout so they do not
                            // outlive the session.
                            MultiProcessHelper.CloseAllTables();
                            // Auto login is enabled before ProcessLogOut(false), so the next login
                            // can start without user input.
                            LazySingleton<LoginManager>.Instance.EnableAutoLogin();
                            FSMonoSingleton<AccountManager>.Instance.ProcessLogOut(false);
                        }
                        break;
                    // Another device logged in. All tables close and the socket is disabled and
                    // disconnected before the box appears, so this session cannot resume.
                    case ls._e_err_t.login_multi_login:
                        {
                            MultiProcessHelper.CloseAllTables();
                            LazySingleton<SocketManager>.Instance.Disable();
                            LazySingleton<SocketManager>.Instance.Disconnect();
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup").ParceNewLine(),
                                LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_login_2").ParceNewLine(),
                                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                "",
                                OnConfirm, null, E_MESSAGEBOX_Size.Small);
                        }
                        // The logout itself is left to OnConfirm and happens only after the user
                        // closes the box.
                        break;
                    default:
                        {
                            // Any other code is shown without changing the connection or login
                            // state.
                            ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                        }
                        break;
                }


                // Every case returns true.
                return true;
            }
            /// <summary>
            /// Runs for any button code, calling ProcessLogOut(true) after the multi-login box is
            /// dismissed.
            /// </summary>
            public void OnConfirm(E_BUTTON_TYPE returnCode, object callback_data_)
            {
                FSMonoSingleton<AccountManager>.Instance.ProcessLogOut(true);
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Get_Balance_INFO : LsCommand<lcs_sys.P_Get_Balance_INFO>
        {
            /// <summary>
            /// Server-pushed balance change. The packet is only broadcast under "update"; unlike
            /// Get_Balance_RES, AccountManager's stored balances are not set here.
            /// </summary>
            protected override bool RunCommand()
            {
                FSSignalService.Emit(FSSignalKeys.UpdateBalance, new HSVariant()
                    .AppendObject("update", _pk)
                );

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Get_Balance_RES : LsCommand<lcs_sys.P_Get_Balance_RES>
        {
            /// <summary>
            /// Reply to a balance request. On success the stored balances are replaced from
            /// _pk.datas, passed by reference; on error the handler result is returned.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                FSMonoSingleton<AccountManager>.Instance.SetBalance(ref _pk.datas);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class GS_Info_RES : LsCommand<lcs_sys.P_GS_Info_RES>
        {
            /// <summary>
            /// Reply with the game server address for a table. The table is looked up by the
            /// relayed gc key first, because both the error and success paths act on it.
            /// </summary>
            protected override bool RunCommand()
            {
                TableInfo table_info__ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_pk.gc_key_relay);
                // Without a matching table there is nothing to connect or close, so the handler
                // logs and returns the logging call's result.
                if(table_info__ == null)
                    return HSDebug.ErrLog(GetType().Name, "no relay key. key:{0}", _pk.gc_key_relay);

                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    // The partition club entry limit gets its own message box on that table, and
                    // the table closes only when the user answers Yes.
                    if (ls._e_err_t.partition_club_out_admission_member_limit == _pk.err_cd)
                    {//파티션클럽 승급 대상이 어서 입장 제한됨
                        table_info__.AddMessageBox(E_MESSAGEBOX_TYPE.OK,
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("title_admission_restrictions"),
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("info_admission_restrictions").ParceNewLine(),
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_ok"),
                            "",
                            OnCloseMessageBox);
                    }
                    else
                    {
                        // Other errors close the table at once by calling the callback with Yes,
                        // then show the localized error with the club number and -1.
                        OnCloseMessageBox(E_BUTTON_TYPE.Yes, null);
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no, -1L);
                    }

                    // In a multi-game process, any error still completes the enter-game step so
                    // that process is not left waiting.
                    if (App.IsMultiGame())
                        MultiProcessHelper.CompleteEnterGame();
                }
                else
                {
                    // In a single process, popups that could cover the game are closed before
                    // connecting. Multi-process builds keep them.
                    if (!App.IsMultiProcess())
                    {
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Satellite_Information_Popup);

                        //InBox
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InBox);
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ClubMember);
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ClubMemberDetail);
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ClubMemberDetailTracePlayer);
                    }

                    // The server address is stored before TryConnect. The null-conditional call
                    // skips the connect when the table has no session.
                    table_info__.SetServerInfo(_pk.ip, _pk.port);
                    table_info__.GetSession()?.TryConnect(true);
                    table_info__._final_table_yn = _pk.is_final_table;
                    // True only when the satellite stage equals stage_final.
                    table_info__._public_final_stage = tour._e_satellite_stage.stage_final == _pk.satellite_stage;
                    table_info__._public_brand_name = _pk.brand;
                }

                return true;
            }
            //-------------------------------------------------------------------//
            /// <summary>
            /// 파티션 클럽 인원제한 초과시 ok button 을 클릭하는 callback
            /// </summary>
            private void OnCloseMessageBox(E_BUTTON_TYPE returnCode, object callback_data_)
            {
                // Also called directly with Yes from the generic error path, which is how the
                // table closes without a prompt there.
                if (returnCode != E_BUTTON_TYPE.Yes)
                    return;
                LazySingleton<TableInfoManager>.Instance.CloseTable(_pk.gc_key_relay);
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class GS_Info_Before_RES : LsCommand<lcs_sys.P_GS_Info_Before_RES>
        {
            /// <summary>
            /// Pre-check before entering a game. A password-protected club table opens the password
            /// prompt; otherwise the original enter request is looked up and replayed.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    if (_pk.err_cd == ls._e_err_t.club_must_check_pwd)
                    {
                        // The prompt gets club, tour and table numbers and the method returns
                        // true, so the generic error handler is not shown.
                        FSMonoSingleton<PopupManager>.Instance.ShowPrivateGamePassword(_pk.club_no, _pk.tour_no, _pk.table_no);
                        return true;
                    }

                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                
                // Private tables are recorded with 0 as the first argument and the table number.
                if (_pk.private_yn)
                    ModuleClub.PrivateGame.Add(0, _pk.table_no);

                // #결과가 return 될 seat 과 gc_key 를 보냈던 곳으로 매치(각 seat 이 한 ui 일수도 있다).
                lcs_P_GS_Info_Before_Relay before_info = null;
                // The relay entry saved with the original request is found by request_uid. If none
                // exists, no game is entered and the method still returns true.
                if (LazySingleton<SocketManager>.Instance.Relay.TryGet(_pk.request_uid, out before_info))
                    LazySingleton<TableInfoManager>.Instance.EnterGame(before_info.EnterGameData);
                
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class User_Membership_Expire_Check_RES : LsCommand<lcs_sys.P_User_Membership_Expire_Check_RES>
        {
            /// <summary>
            /// Refreshes subscription state. On error the subscription is reset to none with empty
            /// strings and zero, and false is returned.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error != _pk.err_cd)
                {
                    // Five arguments, without the pause date and cancel flag used in the login
                    // reply.
                    FSMonoSingleton<AccountManager>.Instance.set_subscription_info(_e_membership.none, _e_user_membership.none, 0L, "", "", 0);
                    return false;
                }

                if (ls._e_err_t.no_error == _pk.err_cd)
                {
                    // On success the subscription fields from the packet are stored.
                    FSMonoSingleton<AccountManager>.Instance.set_subscription_info(_pk.membership_ty, _pk.user_membership, _pk.expire_dt, _pk.membership_product_id, _pk.sbsc_purchased_token);
                    // Without a membership, the avatar stored by the server is restored when it
                    // differs from the current image name.
                    if (_e_membership.none == _pk.membership_ty)
                    {
                        if (FSMonoSingleton<AccountManager>.Instance.GetImageName().Equals(_pk.user_img) == false)
                        {
                            // The name is placed in _restoreAvatarImageName before
                            // RestoreImageName is called.
                            FSMonoSingleton<AccountManager>.Instance.Data._restoreAvatarImageName = _pk.user_img;
                            FSMonoSingleton<AccountManager>.Instance.RestoreImageName();
                        }
                    }
                }
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//
        public class Server_Time_RES : LsCommand<lcs_sys.P_Server_Time_RES>
        {
            protected override bool RunCommand()
            {
                // Both timestamps are converted the same way and their millisecond parts added, so
                // only the difference between them matters.
                DateTime server_time1 = GlobalTimeManager.ToLocalTime(_pk.relay_client_time, false);
                server_time1 = server_time1.AddMilliseconds(_pk.relay_client_time_millisecond);

                DateTime server_time2 = GlobalTimeManager.ToLocalTime(_pk.server_time, false);
                server_time2 = server_time2.AddMilliseconds(_pk.server_time_millisecond);

                // The difference is taken in milliseconds, divided by 1000 and truncated, so
                // SVLatency is in whole seconds. Example: relay time 12:00:00.200 and server time
                // 12:00:01.900 give 1700 ms, then 1.7, then 1. A gap of -1700 ms gives -1, since
                // the cast truncates toward zero.
                GlobalTimeManager.SVLatency = (int)((server_time2 - server_time1).TotalMilliseconds / 1000);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class View_Redraw_INFO : LsCommand<lcs_sys.P_View_Redraw_INFO>
        {
            /// <summary>
            /// Only club_game_list redraws are handled. Any other view type returns true without
            /// effect.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.view_ty == _e_view.club_game_list)
                {//멀티테이블로 구성된 트랙플레이어와 플레이어별 프로필이 재갱신필요한 관계로
                    // The cached club game info for the club id in param_1, cast to int, is
                    // cleared before the lobby view is given the packet.
                    FSMonoSingleton<DataManager>.Instance.ClearClubGameInfo((int)_pk.param_1);
                    FSMonoSingleton<GameUIManager>.Instance.ResDataInfo_LobbyClubView(_pk);

                    // The packet is also pushed to the multi-table popup and the trace-player
                    // popup, each receiving it through ResDataInfo.
                    FSMonoSingleton<PopupManager>.Instance.Publish<lcs_sys.P_View_Redraw_INFO>(
                        (BasePopupMonoBehaviour popup, lcs_sys.P_View_Redraw_INFO pk) =>
                    {
                        popup.ResDataInfo(pk);
                    }, _pk, PopupController.PopupType.InGameMultiTable,
                    PopupController.PopupType.ClubMemberDetailTracePlayer);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Notification_RES : LsCommand<lcs_sys.P_Notification_RES>
        {
            /// <summary>
            /// Alert reply. The flag only_refresh_bravonor_event_bahama limits the update to the
            /// invite-earn alert; otherwise the inbox and referral alerts are refreshed too.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                else
                {
                    if (_pk.only_refresh_bravonor_event_bahama == false)
                    {
                        // Both inbox new flags are stored per club, then the UpdateAlert signal
                        // carries that club number to listeners.
                        FSMonoSingleton<DataManager>.Instance.Alert_SetInbox(_pk.club_no, _pk.inbox_sys_new_yn, _pk.inbox_club_new_yn);
                        FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _pk.club_no));
                        FSMonoSingleton<DataManager>.Instance.refer_gift_info.is_enable_refer_friend_referrer_reward = _pk.is_enable_refer_friend_referrer_reward;
                        // The referral flag is stored before the signal, so listeners read the new
                        // value.
                        FSSignalService.Emit(FSSignalKeys.UpdateReferAFriendAlert, null);
                    }
                    
                    // Runs in both cases.
                    FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.IsAlert = _pk.is_bravonor_event_bahama;
                    return true;
                }
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Notification_INFO : LsCommand<lcs_sys.P_Notification_INFO>
        {
            /// <summary>
            /// Push with no data used here. It only asks the server for the full notification
            /// state.
            /// </summary>
            protected override bool RunCommand()
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Notification_REQ();

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Inbox_System_List_RES : LsCommand<lcs_sys.P_Inbox_System_List_RES>
        {
            /// <summary>
            /// System inbox list. The system-new flag is cleared while the club-inbox flag keeps
            /// its current value, then the alert signal and the open inbox popup are updated.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                else
                {
                    // Reading Alert_IsOnClubInbox and passing it back keeps the club flag
                    // unchanged; only the system flag becomes false.
                    FSMonoSingleton<DataManager>.Instance.Alert_SetInbox(_pk.club_no, false, FSMonoSingleton<DataManager>.Instance.Alert_IsOnClubInbox(_pk.club_no));
                    FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _pk.club_no));

                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InBox);
                    if (null != popup)
                        popup.ResDataInfo(_pk);

                    return true;
                }
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Inbox_System_Detail_RES : LsCommand<lcs_sys.P_Inbox_System_Detail_RES>
        {
            /// <summary>
            /// Inbox detail reply, forwarded only to the open inbox popup. Unlike the list replies,
            /// no alert flags change.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InBox);
                    if (null != popup)
                        popup.ResDataInfo(_pk);

                    return true;
                }
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Inbox_Club_List_RES : LsCommand<lcs_sys.P_Inbox_Club_List_RES>
        {
            /// <summary>
            /// Mirror of the system list handler: the club-inbox flag is cleared and the system
            /// flag kept as it is.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                else
                {
                    FSMonoSingleton<DataManager>.Instance.Alert_SetInbox(_pk.club_no, FSMonoSingleton<DataManager>.Instance.Alert_IsOnSysInbox(_pk.club_no), false);
                    FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _pk.club_no));

                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InBox);
                    if (null != popup)
                        popup.ResDataInfo(_pk);

                    return true;
                }
            }
        }

        public class Setting_Change_RES : LsCommand<lcs_sys.P_Setting_Change_RES>
        {
            /// <summary>
            /// The settings reply carries JSON. The language and three auto top-up values are read
            /// from it and applied.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    // Parsed before the try block.
                    LitJson.JsonData jsonObj = LitJson.JsonMapper.ToObject(_pk.setting_json);

                    // An exception from any read stops the remaining reads, but earlier
                    // assignments stay. If "atu_set1" fails, the language and Use are already
                    // applied while FallUnder and AutoAdd keep their old values.
                    try
                    {
                        // The int is narrowed to byte before becoming _e_language. In the default
                        // unchecked context, 300 becomes 44, so only values 0-255 map one to one.
                        int lang = (int)jsonObj["language"];

                        LazySingleton<LocalizationService>.Instance.SetLanguageId((_e_language)(byte)lang);

                        // atu_use, atu_set1 and atu_set2 map to Use, FallUnder and AutoAdd in that
                        // order.
                        FSMonoSingleton<DataManager>.Instance._popup_auto_topup.Use = (int)jsonObj["atu_use"];
                        FSMonoSingleton<DataManager>.Instance._popup_auto_topup.FallUnder = (int)jsonObj["atu_set1"];
                        FSMonoSingleton<DataManager>.Instance._popup_auto_topup.AutoAdd = (int)jsonObj["atu_set2"];
                    }
                    catch(Exception)
                    {
                        // nothing
                    }

                    // Returns true even when the block above threw.
                    return true;
                }
            }

        }

        public class Setting_Get_RES : LsCommand<lcs_sys.P_Setting_Get_RES>
        {
            /// <summary>
            /// Forwards the settings to the auto top-up popup only when it is open. There is no
            /// error code check.
            /// </summary>
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.AutoTopUp);
                if (null != popup)
                    popup.ResDataInfo(_pk);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Statistics_RES : LsCommand<lcs_sys.P_Statistics_RES>
        {
            protected override bool RunCommand()
            {
                // Broadcasts the statistics packet under the key "res".
                FSSignalService.Emit(FSSignalKeys.PlayerResult, new HSVariant().AppendObject("res", _pk));

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Delete_Account_Check_RES : LsCommand<lcs_sys.P_Delete_Account_Check_RES>
        {
            /// <summary>
            /// Account deletion pre-check. The wait UI is hidden first so it disappears on both
            /// paths; on success the deletion popups close and a final Yes/No confirmation appears.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                if (ls._e_err_t.no_error != _pk.err_cd)
                {
                    // The extra argument 0 is passed to the error handler, and true is returned.
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, 0);
                    return true;
                }

                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.DeleteAccountEmail);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.DeleteAccountSocial);

                // Button labels are null and a trailing true is passed. The deletion request is
                // sent only from OnDeleteAccountConfirm.
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                                                                        LazySingleton<LocalizationService>.Instance.GetTextByKey("title_delete_account"),
                                                                        LazySingleton<LocalizationService>.Instance.GetTextByKey("info_delete_account_confirm").ParceNewLine(),
                                                                        null,
                                                                        null,
                                                                        OnDeleteAccountConfirm, null, E_MESSAGEBOX_Size.Small, true);



                return true;
            }

            /// <summary>
            /// Only Yes sends the deletion request; any other answer leaves the account as it is.
            /// </summary>
            public void OnDeleteAccountConfirm(E_BUTTON_TYPE returnCode, object callback_data_)
            {
                if (returnCode == E_BUTTON_TYPE.Yes)
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Delete_Account_REQ();
                }
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Delete_Account_RES : LsCommand<lcs_sys.P_Delete_Account_RES>
        {
            /// <summary>
            /// Deletion reply. Errors are shown; on success the user is logged out before the
            /// completion toast appears.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error != _pk.err_cd)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, 0);
                    return true;
                }

                FSMonoSingleton<AccountManager>.Instance.ProcessLogOut(true);
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_delete_account_completed").ParceNewLine(), false);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class SYS_Block_INFO : LsCommand<lcs_sys.P_SYS_Block_INFO>
        {
            /// <summary>
            /// Forced block. The wait UI and all popups close, the socket drops and the Start scene
            /// loads, then a single OK notice with no callback is shown.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopupAll();
                LazySingleton<SocketManager>.Instance.Disconnect();
                LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
                // Shown after the scene load is requested, so the notice is not closed by the
                // popup cleanup above.
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                                                     LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                                                                     LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_block_user").ParceNewLine(),
                                                                     LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                                                     null);

                return true;
            }
        }

        public class SYS_Release_Lock_INFO : LsCommand<lcs_sys.P_SYS_Release_Lock_INFO>
        {
            /// <summary>
            /// Removes the tournament from the registration list, unless the player has busted out
            /// of it, in which case the entry stays.
            /// </summary>
            protected override bool RunCommand()
            {
                if (LazySingleton<TournamentManager>.Instance.IsBustOut(_pk.tour_no) == false)
                {
                    LazySingleton<TournamentManager>.Instance.RemoveRegistList(_pk.tour_no);
                }
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Version_Certify_RES : LsCommand<lcs_sys.P_Version_Certify_RES>
        {
            /// <summary>
            /// Version check reply. A failure disconnects and shows the forced update popup;
            /// success moves LoginManager to LS_Login and applies each lobby server entry.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    //접속 종료 처리
                    LazySingleton<SocketManager>.Instance.Disconnect();
                    // The forced update popup is shown after the socket is closed.
                    FSMonoSingleton<PopupManager>.Instance.ShowUpdateMessagePopup_Forced();
                }
                else
                {
                    LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.LS_Login);

                    // SetUrls is called once per entry, in list order. An empty list changes no
                    // URLs.
                    for (int i = 0, cnt = _pk.new_ls_data.Count; i < cnt; ++i)
                        LazySingleton<SocketManager>.Instance.Domains.SetUrls(_pk.new_ls_data[i].server, _pk.new_ls_data[i].server_2nd, _pk.new_ls_data[i].port ,_pk.new_ls_data[i].is_dns);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Password_Change_RES : LsCommand<lcs_sys.P_Password_Change_RES>
        {
            /// <summary>
            /// Password change reply. For email logins, the saved credential is replaced from the
            /// still-open popup before that popup is closed.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                    return true;
                }

                // Reads the byte saved by the login reply. Under PlayerPrefs, an absent key reads
                // as 0.
                _e_account loginType = (_e_account)(byte)PlayerPrefs.GetInt("LoginType");

                if (_e_account.email == loginType)
                {
                    // The popup must still be open here, because the new password is read from it
                    // before CloseSystemPopup below.
                    Lobby_Profile_Change_Password_Popup popup = (Lobby_Profile_Change_Password_Popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ChangePassword);

                    if (null != popup)
                    {
                        string new_password_ = popup.GetNewPassword();
                        // Saves the MD5 hash of the new password together with the length of the
                        // plain text as PasswordCnt. For example, a 10-character password stores
                        // 10.
                        PlayerPrefs.SetString("Password", GlobalFunction.MD5Hash(new_password_));
                        PlayerPrefs.SetInt("PasswordCnt", new_password_.Length);
                    }
                }

                // Runs for every account type; only email logins touch the saved prefs above.
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ChangePassword);
                FSMonoSingleton<PopupManager>.Instance.ShowChangePasswordComplete();

                return true;
            }

        }

        //----------------------------------------------------------------------------------------------//

        public class Password_Set_RES : LsCommand<lcs_sys.P_Password_Set_RES>
        {
            /// <summary>
            /// Password set reply. On success the set-password popup closes, a completion popup
            /// shows the relayed email, the account becomes a UserID type, and the Me panel updates
            /// its password button.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.SetPassword);
                    FSMonoSingleton<PopupManager>.Instance.ShowSetPasswordComplete(_pk.email_relay);
                    FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.UserID);

                    // The Me panel is optional; when present, its MePanel component updates the
                    // password button to match the new account type.
                    GameObject mePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.me);
                    if (null != mePanel)
                    {
                        mePanel.GetComponent<MePanel>().UpdatePasswordButton();
                    }
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Bind_Email_RES : LsCommand<lcs_sys.P_Bind_Email_RES>
        {
            /// <summary>
            /// Hides the wait UI and forwards the bind-email reply, errors included, to both the
            /// profile edit popup and the bind-email popup.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_sys.P_Bind_Email_RES>(
                (BasePopupMonoBehaviour popup, lcs_sys.P_Bind_Email_RES pk) =>
                {
                    popup.ResDataInfo(pk);
                }, _pk, PopupController.PopupType.User_NickName_Avatar, PopupController.PopupType.BindEmail);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Change_Before_RES : LsCommand<lcs_sys.P_Profile_Change_Before_RES>
        {
            /// <summary>
            /// The packet reaches the profile edit popup on both paths. On error it is published
            /// before the localized error; on success the NFT wallet address is stored first.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error != _pk.err_cd)
                {
                    FSMonoSingleton<PopupManager>.Instance.Publish<lcs_sys.P_Profile_Change_Before_RES>(
                        (BasePopupMonoBehaviour popup, lcs_sys.P_Profile_Change_Before_RES pk) =>
                        {
                            popup.ResDataInfo(pk);
                        }, _pk, PopupController.PopupType.User_NickName_Avatar);

                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }

                // Stored before publishing, so the popup can read the new address.
                FSMonoSingleton<AccountManager>.Instance.SetNftWalletAddress(_pk.nft_wallet_address);

                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_sys.P_Profile_Change_Before_RES>(
                        (BasePopupMonoBehaviour popup, lcs_sys.P_Profile_Change_Before_RES pk) =>
                        {
                            popup.ResDataInfo(pk);
                        }, _pk, PopupController.PopupType.User_NickName_Avatar);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_KYC_Get_RES : LsCommand<lcs_sys.P_Profile_KYC_Get_RES>
        {
            /// <summary>
            /// Identity verification data goes to the verification popup's DispPrevInfo when that
            /// popup is open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error != _pk.err_cd)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    KYCVerifyYourIdentityPopup popup = (KYCVerifyYourIdentityPopup)
                        FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.KYCVerifyYourIdentity);

                    if (popup != null)
                        popup.DispPrevInfo(_pk);
                }
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_KYC_Reject_Info_RES : LsCommand<lcs_sys.P_Profile_KYC_Reject_Info_RES>
        {
            /// <summary>
            /// Rejection reasons go to the rejection popup's DispReason when that popup is open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error != _pk.err_cd)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    KYCReasonForRejectionPopup popup = (KYCReasonForRejectionPopup)
                        FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.KYCReasonForRejection);

                    if (popup != null)
                        popup.DispReason(_pk);
                }
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Avatar_Nick_Edit_RES : LsCommand<lcs_sys.P_Profile_Avatar_Nick_Edit_RES>
        {
            /// <summary>
            /// Combined avatar and nickname edit. On success a toast appears, the avatar changes
            /// only when flagged, the edit popup closes, the Me panel redraws, and the subdivision
            /// is stored when flagged.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_change_complete"), false);

                    // The image name is updated only when the packet says the avatar changed.
                    if (_pk.is_avatar_change == true)
                    {
                        FSMonoSingleton<AccountManager>.Instance.SetImageName(_pk.new_user_img);
                    }

                    Lobby_Profile_Edit_User_Info_Popup popup = (Lobby_Profile_Edit_User_Info_Popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.User_NickName_Avatar);
                    if (null != popup)
                        popup.OnClickClose();

                    // Found by searching the scene. When no Me panel exists, the redraw is
                    // skipped.
                    MePanel mePanel = UnityEngine.Object.FindObjectOfType<MePanel>();
                    if (mePanel != null)
                    {
                        mePanel.ShowProfile();
                    }

                    // A new subdivision also resets the state code to an empty string, the same
                    // pair of calls the login reply makes.
                    if (_pk.is_subdivision_change == true)
                    {
                        FSMonoSingleton<AccountManager>.Instance.SetSelectCountrySubdivisionCode(_pk.subdivision);
                        FSMonoSingleton<AccountManager>.Instance.SetSelectCountryStateCode("");
                    }
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Nickname_Change_Before_RES : LsCommand<lcs_sys.P_Profile_Nickname_Change_Before_RES>
        {
            /// <summary>
            /// Nickname change pre-check. The charge information is passed to the nickname popup
            /// when it is open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    ChangeNickNamePopup popup = (ChangeNickNamePopup)
                        FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ChangeNickName);

                    if (null != popup)
                    {
                        popup.UpdateChargeInfo(_pk);
                    }
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Nickname_Change_RES : LsCommand<lcs_sys.P_Profile_Nickname_Change_RES>
        {
            /// <summary>
            /// Nickname change reply. The wait UI is hidden first, then on success the stored
            /// nickname is updated before the popup closes and the toast appears.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    FSMonoSingleton<AccountManager>.Instance.SetNickName(_pk.new_nickname);

                    ChangeNickNamePopup popup = (ChangeNickNamePopup)
                        FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ChangeNickName);
                    if (null != popup)
                        popup.OnClickClose();

                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_nickname_change_complete").ParceNewLine(), false);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Avatar_Change_RES : LsCommand<lcs_sys.P_Profile_Avatar_Change_RES>
        {
            /// <summary>
            /// Avatar change reply. The avatar popup is looked up before the error check but used
            /// only on success.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                Choose_Avatar_Popup popup = (Choose_Avatar_Popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ChooseAvatarPopup);
                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    // This specific error code is handled as a missing membership: the membership
                    // notice is shown and true is returned instead of the generic error.
                    if (ls._e_err_t.no_error_value_1 == _pk.err_cd)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowNoMembershipPopup(LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"));
                        return true;
                    }

                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                }
                else
                {
                    // The new image is stored before the popup closes and the Me panel redraws, so
                    // both show it.
                    FSMonoSingleton<AccountManager>.Instance.SetImageName(_pk.new_user_img);

                    if (null != popup)
                        popup.OnClickClose();

                    MePanel mePanel = UnityEngine.Object.FindObjectOfType<MePanel>();
                    if (mePanel != null)
                    {
                        mePanel.ShowProfile();
                    }

                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_avatar_change_success").ParceNewLine(), false);
                }
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Avatar_Change_INFO : LsCommand<lcs_sys.P_Profile_Avatar_Change_INFO>
        {
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Avatar_Nft_Connect_RES : LsCommand<lcs_sys.P_Profile_Avatar_Nft_Connect_RES>
        {
            /// <summary>
            /// Only errors are handled here. The wallet address is stored by
            /// Profile_Avatar_Nft_Connect_INFO when that packet arrives.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error != _pk.err_cd)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Avatar_Nft_Connect_INFO : LsCommand<lcs_sys.P_Profile_Avatar_Nft_Connect_INFO>
        {
            /// <summary>
            /// NFT wallet connected. The address is stored, the avatar popup switches to its Linked
            /// panel, and the NFT web-view popup closes when open.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<AccountManager>.Instance.SetNftWalletAddress(_pk.wallet_address);

                Choose_Avatar_Popup popup = (Choose_Avatar_Popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ChooseAvatarPopup);
                if (null != popup)
                    popup.MovePanel(NftAvatarViewType.Linked);

                BasePopupMonoBehaviour UserNftPopup =
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.User_Nft_Coinbase_WebView);
                if (null != UserNftPopup)
                    UserNftPopup.OnClickClose();

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Avatar_Nft_Disconnect_RES : LsCommand<lcs_sys.P_Profile_Avatar_Nft_Disconnect_RES>
        {
            /// <summary>
            /// NFT wallet disconnected. The server's image name is restored, the wallet address is
            /// cleared to an empty string, and the avatar popup returns to its Explorer panel.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                Choose_Avatar_Popup popup = (Choose_Avatar_Popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ChooseAvatarPopup);
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    FSMonoSingleton<AccountManager>.Instance.SetImageName(_pk.user_img);
                    FSMonoSingleton<AccountManager>.Instance.SetNftWalletAddress("");

                    if (null != popup)
                        popup.MovePanel(NftAvatarViewType.Explorer);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Avatar_Nft_Search_RES : LsCommand<lcs_sys.P_Profile_Avatar_Nft_Search_RES> // 이미지 찾기 완료
        {
            /// <summary>
            /// NFT image search reply. The wait UI is hidden first, then on success the image URL
            /// is drawn into the avatar popup.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                Choose_Avatar_Popup popup = (Choose_Avatar_Popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ChooseAvatarPopup);

                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    if (null != popup)
                        popup.Draw_P_Profile_Avatar_Nft_Search_RES(_pk.img_url);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Load_Labels_RES : LsCommand<lcs_sys.P_Profile_Load_Labels_RES>
        {
            /// <summary>
            /// Loads the profile labels from data_list into DataManager. This answers the label
            /// request sent during login.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    FSMonoSingleton<DataManager>.Instance.set_profile_label(_pk.data_list);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Save_Labels_RES : LsCommand<lcs_sys.P_Profile_Save_Labels_RES>
        {
            /// <summary>
            /// Saved labels replace DataManager's copy, then the in-game profile popup of the
            /// relevant table is refreshed. The table key depends on whether this is a multi-game
            /// process.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    FSMonoSingleton<DataManager>.Instance.set_profile_label(_pk.lists);

                    //멀티 게임이 있을시 다른프로세스에서는 gckey 가 다를수 있다
                    if (App.IsMultiGame())
                        UpdateGameTable(App.GcKey, _pk);
                    else
                        UpdateGameTable(_pk.gc_key_relay, _pk);
                }

                return true;
            }

            /// <summary>
            /// Finds the table by gc key; when it is absent, logs and returns the logging call's
            /// result. Only NHPLOGameTable tables have their profile popup refreshed, and the gc
            /// key is passed along.
            /// </summary>
            private bool UpdateGameTable(long gc_key_, lcs_sys.P_Profile_Save_Labels_RES pk)
            {
                TableInfo table_info__ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
                if (table_info__ == null)
                    return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", gc_key_);

                GameTable game_table_ = table_info__.GetGameTable();
                // Logs an assertion when the table has no game table. The null check below still
                // guards the cast.
                HSDebug.IsTrue(null != game_table_, "GetGameTable", MethodBase.GetCurrentMethod().Name);

                if (null != game_table_ && game_table_ is NHPLOGameTable)
                {
                    TablePopupController table_popup_controller_ = game_table_.GetTablePopupController();
                    if (table_popup_controller_ != null)
                    {
                        BasePopupMonoBehaviour popup_ = table_popup_controller_.GetPopup(PopupController.PopupType.InGameProfile);
                        if (popup_ != null)
                        {
                            popup_.ResDataInfo(pk, gc_key_);
                        }
                    }
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Player_Label_RES : LsCommand<lcs_sys.P_Profile_Player_Label_RES>
        {
            /// <summary>
            /// Label and note flags for players at one table, keyed by _pk.gc_key with no
            /// multi-game remapping. Seated players are updated, then an NHPLO table redraws the
            /// labels.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    TableInfo table_info__ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_pk.gc_key);
                    if (table_info__ == null)
                        return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})",_pk.gc_key);

                    // Players not at this table are skipped. Example: three entries with one
                    // player absent update two UserInfo objects.
                    foreach (lcs.P_Profile_Player_Label dic in _pk.data_list)
                    {
                        UserInfo user_info_ = table_info__.GetUserInfo(dic.user_no);
                        if (user_info_ != null)
                        {
                            user_info_._label_idx = dic.label_num;
                            user_info_._exist_note_yn = dic.is_exist_note;
                        }
                    }
                    GameTable game_table_ = table_info__.GetGameTable();
                    if (null != game_table_ && game_table_ is NHPLOGameTable)
                    {
                        NHPLOGameTable NHplo = game_table_ as NHPLOGameTable;

                        // The list for DisplayLabelInfo is built from every entry in data_list,
                        // including players skipped above, so in that example it holds three user
                        // numbers.
                        List<long> userLists = new List<long>();
                        foreach (lcs.P_Profile_Player_Label dic in _pk.data_list)
                        {
                            userLists.Add(dic.user_no);
                        }
                        NHplo.DisplayLabelInfo(userLists);
                    }
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Game_Player_Label_Edit_RES : LsCommand<lcs_sys.P_Profile_Game_Player_Label_Edit_RES>
        {
            /// <summary>
            /// Single label edit. The table key is App.GcKey in a multi-game process and the
            /// packet's gc_key otherwise, and the opponent's label index is updated.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    // Example: in a multi-game process, App.GcKey is used even when _pk.gc_key
                    // holds another value.
                    long gc_key = App.IsMultiGame() ? App.GcKey : _pk.gc_key;

                    TableInfo table_info__ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key);
                    if (table_info__ == null)
                        return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", gc_key);

                    UserInfo user_ = table_info__.GetUserInfo(_pk.opponent_user_no);
                    if (user_ != null)
                    {
                        user_._label_idx = _pk.label_num;
                    }
                    GameTable game_table_ = table_info__.GetGameTable();
                    HSDebug.IsTrue(null != game_table_, "GetGameTable", MethodBase.GetCurrentMethod().Name);

                    if (null != game_table_)
                    {
                        if (game_table_ is NHPLOGameTable)
                        {
                            // NHPLO tables redraw only the edited opponent's label.
                            NHPLOGameTable NHplo = game_table_ as NHPLOGameTable;
                            List<long> userLists = new List<long>();
                            userLists.Add(_pk.opponent_user_no);
                            NHplo.DisplayLabelInfo(userLists);
                        }
                        // The in-game profile popup is refreshed for every game table type, not
                        // only NHPLO.
                        game_table_.GetTablePopupController().GetPopup(PopupController.PopupType.InGameProfile).ResDataInfo(_pk, gc_key);
                    }
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Game_Player_Note_Edit_RES : LsCommand<lcs_sys.P_Profile_Game_Player_Note_Edit_RES>
        {
            /// <summary>
            /// Note edit reply. It uses the same key choice as the label save, then updates the
            /// opponent's note flag.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                else
                {
                    //멀티 게임이 있을시 다른프로세스에서는 gckey 가 다를수 있다
                    if (App.IsMultiGame())
                        UpdateGameTable(App.GcKey);
                    else
                        UpdateGameTable(_pk.gc_key_relay);
                }

                return true;
            }
            /// <summary>
            /// Reads opponent_user_no and exist_note_yn straight from _pk; only the gc key is
            /// passed in. An NHPLO table redraws that one player's label info.
            /// </summary>
            private bool UpdateGameTable(long gc_key_)
            {
                TableInfo table_info__ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
                if (table_info__ == null)
                    return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", gc_key_);

                UserInfo user_ = table_info__.GetUserInfo(_pk.opponent_user_no);
                if (user_ != null)
                {
                    user_._exist_note_yn = _pk.exist_note_yn;
                }

                GameTable game_table_ = table_info__.GetGameTable();
                HSDebug.IsTrue(null != game_table_, "GetGameTable", MethodBase.GetCurrentMethod().Name);

                if (null != game_table_ && game_table_ is NHPLOGameTable)
                {
                    NHPLOGameTable NHplo = game_table_ as NHPLOGameTable;

                    List<long> userLists = new List<long>();
                    userLists.Add(_pk.opponent_user_no);

                    NHplo.DisplayLabelInfo(userLists);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Profile_Update_CountryCode_INFO : LsCommand<lcs_sys.P_Profile_Update_CountryCode_INFO>
        {
            /// <summary>
            /// The country code push updates the sign-up country code, then signals UpdateMyProfile
            /// with no payload.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<AccountManager>.Instance.SetSignUpCountryCode(_pk.country_code);
                FSSignalService.Emit(FSSignalKeys.UpdateMyProfile, null);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class ME_Coupon_Reward_RES : LsCommand<lcs_sys.P_ME_Coupon_Reward_RES>
        {
            /// <summary>
            /// Coupon reply. The wait UI is hidden first. Five coupon errors appear inside the
            /// coupon popup and return false; other errors go to the generic handler; success shows
            /// the rewards and ends the input.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(false);
                CouponInputPopup popup = (CouponInputPopup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.CouponInputPopup);

                if (_pk.err_cd != ls._e_err_t.no_error)
                {
                    switch (_pk.err_cd)
                    {
                        // These codes are passed to the popup as int. When the popup is closed, no
                        // message appears at all.
                        case ls._e_err_t.coupon_no_number:
                        case ls._e_err_t.me_coupon_closed:
                        case ls._e_err_t.coupon_date_over:
                        case ls._e_err_t.me_coupon_used_invalid:
                        case ls._e_err_t.coupon_use:
                            if (null != popup)
                                popup.SetErrorMsg((int)_pk.err_cd);
                            return false;

                        default:
                            return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
                    }
                }

                // The reward list is passed by reference before the input popup is ended.
                FSMonoSingleton<PopupManager>.Instance.ShowCouponReward(ref _pk.reward_list);

                if (null != popup)
                {
                    popup.TerminateInput();
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//
        public class ME_TDollar_History_RES : LsCommand<lcs_sys.P_ME_TDollar_History_RES>
        {
            /// <summary>
            /// T-dollar history goes to its popup only on success and only when the popup is open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                TDollarHistoryPopup popup = (TDollarHistoryPopup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.TDollarHistoryPopup);

                if (null != popup)
                    popup.Draw_P_ME_TDollar_History_RES(_pk);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//
        public class ME_TDollar_Redeem_RES : LsCommand<lcs_sys.P_ME_TDollar_Redeem_RES>
        {
            /// <summary>
            /// Redeem reply. Only codes below no_error go to the error handler; exactly no_error
            /// also refreshes the tdollar balance; codes above no_error skip both and go straight
            /// to the popup.
            /// </summary>
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(false);

                // Example: a negative code returns the handler's result; a positive code goes on
                // to the popup without a balance request.
                if (_pk.err_cd < ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                if (_pk.err_cd == ls._e_err_t.no_error)
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Get_Balance_REQ(_e_currency_bit.tdollar);
                }

                BasePopupMonoBehaviour popup =
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.TDollarHistoryRedeemPopup);

                if (null != popup)
                    popup.ResDataInfo(_pk);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class ME_Ticket_History_RES : LsCommand<lcs_sys.P_ME_Ticket_History_RES>
        {
            /// <summary>
            /// Ticket history goes to its popup only on success and only when the popup is open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd != ls._e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                TicketHistoryPopup popup = (TicketHistoryPopup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.TicketHistoryPopup);

                if (null != popup)
                    popup.Draw_P_ME_Ticket_History_RES(_pk);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class ME_Live_Ticket_History_RES : LsCommand<lcs_sys.P_ME_Live_Ticket_History_RES>
        {
            /// <summary>
            /// Live ticket history goes to its popup only on success and only when the popup is
            /// open.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error != _pk.err_cd)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                LiveTicketHistoryPopup popup = (LiveTicketHistoryPopup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.LiveTicketHistoryPopup);

                if (null != popup)
                    popup.Draw_P_ME_Live_Ticket_History_RES(_pk);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Hnd_Hst_Main_RES : LsCommand<lcs_sys.P_Hnd_Hst_Main_RES>
        {
            /// <summary>
            /// Hand history summary. On error the handler's result is not returned, so this method
            /// always returns true.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error == _pk.err_cd)
                {
                    BasePopupMonoBehaviour popup =
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Profile_Hand_History);

                    if (null != popup)
                        popup.ResDataInfo(_pk);
                }
                else
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);


                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Hnd_Hst_Detail_RES : LsCommand<lcs_sys.P_Hnd_Hst_Detail_RES>
    {
            /// <summary>
            /// Hand detail goes to the in-game hand history popup of the table named by
            /// relay_gc_key. No error code is checked.
            /// </summary>
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameHandHistoryPopup, _pk.relay_gc_key);

                if (null != popup)
                    popup.ResDataInfo(_pk);

                return true;
            }
        }


        //----------------------------------------------------------------------------------------------//
        // enter_lobby_tournament_popup 내에서 내 토너먼트, 진행중 토너먼트, 대기중 토너먼트 에 사용되는 팝업.
        public class Pub_Hnd_Hst_Main_RES : LsCommand<lcs_sys.P_Pub_Hnd_Hst_Main_RES>
        {
            /// <summary>
            /// Forwards the public hand history summary to the tournament popup when it is open. No
            /// error code is checked.
            /// </summary>
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.My_Tournament_Popup);

                if (null != popup)
                    popup.ResDataInfo(_pk);

                return true;
            }
        }


        //----------------------------------------------------------------------------------------------//
        // enter_lobby_tournament_popup 내에서 내 토너먼트, 진행중 토너먼트, 대기중 토너먼트 에 사용되는 팝업. #공용 결과팝업
        public class Pub_Hnd_Hst_List_RES : LsCommand<lcs_sys.P_Pub_Hnd_Hst_List_RES>
        {
            /// <summary>
            /// Forwards the list reply to the same tournament popup as the summary reply above.
            /// </summary>
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.My_Tournament_Popup);

                if (null != popup)
                    popup.ResDataInfo(_pk);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Career_Main_RES : LsCommand<lcs_sys.P_Career_Main_RES>
        {
            /// <summary>
            /// Career summary goes to the career popup on success. On error, the handler's result
            /// is returned.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error == _pk.err_cd)
                {
                    BasePopupMonoBehaviour popup =
                        FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Profile_Career);

                    if (null != popup)
                        popup.ResDataInfo(_pk);
                }
                else
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);


                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Career_Game_History_RES : LsCommand<lcs_sys.P_Career_Game_History_RES>
        {
            /// <summary>
            /// Game history goes to the same career popup as the summary, so the popup's
            /// ResDataInfo tells the two packet types apart.
            /// </summary>
            protected override bool RunCommand()
            {
                if (ls._e_err_t.no_error == _pk.err_cd)
                {
                    BasePopupMonoBehaviour popup =
                        FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Profile_Career);

                    if (null != popup)
                        popup.ResDataInfo(_pk);
                }
                else
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Maintenance_Reserve_INFO : LsCommand<lcs_sys.P_Maintenance_Reserve_INFO>
        {
            /// <summary>
            /// Maintenance warning. The two flags are checked independently, so when both are set
            /// two message boxes are shown, one after the other.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.create_game_fail)
                {
                    // Start and end times are converted with ToLocalTime(..., true), then
                    // formatted into the localized template as {0} and {1}.
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("title_maintanance_popup"),
                        string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("mag_game_create_limit").ParceNewLine(),
                        GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(_pk.maintenance_data.start_time, true)),
                        GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(_pk.maintenance_data.end_time, true))),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                        "",
                        FSMonoSingleton<PopupManager>.Instance.callback_GameCreateMaintence, null, E_MESSAGEBOX_Size.Large);
                }

                // Uses the same times and callback as the box above, with the tournament
                // registration text.
                if (_pk.mtt_register_fail)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("title_maintanance_popup"),
                        string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_register_limit").ParceNewLine(),
                        GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(_pk.maintenance_data.start_time, true)),
                        GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(_pk.maintenance_data.end_time, true))),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                        "",
                        FSMonoSingleton<PopupManager>.Instance.callback_GameCreateMaintence, null, E_MESSAGEBOX_Size.Large);
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Reload_API_Config_INFO : LsCommand<lcs_sys.P_Reload_API_Config_INFO> // #로비에서 initialize_domain 에서 초기로딩 로그에 item 으로 넣는것과 동일한 동작
        {
            /// <summary>
            /// Config reload. Unless the server marks it as lobby-server info only while tables are
            /// open, the client disables and drops the socket, enables auto login and reloads the
            /// Start scene.
            /// </summary>
            protected override bool RunCommand()
            {
                // ls domain의 server가 ip 형태이거나(Dns이면서 ip형태인 domain도 있다.) config.c_domain들이 없는 경우, is_only_ls=true로 전송된다. 이때, ls도 다시 받는다 - server ip로 접근해보고 domain으로 바꿔준다.
                if (_pk.is_only_ls_info && 0 < LazySingleton<TableInfoManager>.Instance.GetTableCount())
                {
                    // Example: is_only_ls_info true with two open tables is ignored;
                    // is_only_ls_info true with no tables restarts, just as false always does.
                    return true;
                }

                // Disable before Disconnect, followed by auto login, so the Start scene reconnects
                // on its own.
                LazySingleton<SocketManager>.Instance.Disable();
                LazySingleton<SocketManager>.Instance.Disconnect();
                LazySingleton<LoginManager>.Instance.EnableAutoLogin();
                LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start); // 로그인할 때 ls_domain 를 다시 얻어서 접속하면서 config를 다시 초기화를 할 수 있게 된다.
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Change_LS_INFO : LsCommand<lcs_sys.P_Change_LS_INFO>
        {
            /// <summary>
            /// Lobby server switch. The new URLs are stored, and the current connection drops
            /// immediately or when no tables are open.
            /// </summary>
            protected override bool RunCommand()
            {
                // Either an empty server or port 0 leaves the URLs and the connection as they are.
                if (string.IsNullOrEmpty(_pk.server) || 0 == _pk.port)
                    return true; // 공백 String 이 들어오면 server 주소는 변경하지 않는다.

                LazySingleton<SocketManager>.Instance.Domains.SetUrls(_pk.server,_pk.server_2nd,_pk.port,_pk.is_dns);

                if (_pk.apply_immediately)
                {
                    // 표준 소켓 port 로 접속되어 있는 Client 프로세스들을 모두 종료시키기 때문에 HS_MultiConnect 에는 로그가 남지 않는다(해당 HS_MultiConnect 가 서버로 부터 disconnect 메세지를 받을 수 없다). 그래서 MultiMain 의 경우 현재 접속되어 있는 서브 client 들을 먼저 종료시켜 준다.
                    if (App.IsMultiMain())
                        MultiProcessHelper.CloseAllTables();
                    // Drops even with tables open, once the multi-process main has closed its
                    // sub-process tables.
                    LazySingleton<SocketManager>.Instance.Disconnect(); // 접속 끊음으로 인해, GS server 는 아래 ls_domain 을 통해 1:1 server 를 재생성하여 저정된 ls server로 접근할 수 있다.
                }
                else if (0 == LazySingleton<TableInfoManager>.Instance.GetTableCount())
                    LazySingleton<SocketManager>.Instance.Disconnect();

                // With tables open and no immediate apply, the URLs are stored but the connection
                // stays up.
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Maintenance_Start_INFO : LsCommand<lcs_sys.P_Maintenance_Start_INFO>
        {
            protected override bool RunCommand()
            {
                // Starts the maintenance info fetch without awaiting it.
                LazySingleton<ApiManager>.Instance.MaintenanceInfoAsync().Forget();
                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Bundle_Update_INFO : LsCommand<lcs_sys.P_Bundle_Update_INFO>
        {
            /// <summary>
            /// Same check as the relogin branch of the login reply. The download flag is set before
            /// the fetch starts, so overlapping pushes do not start a second download.
            /// </summary>
            protected override bool RunCommand()
            {
                //번들버전이 상이하고 번들다운로드중 아닐시 번들버전갱신
                if (_pk.bundle_ver != FSMonoSingleton<AssetBundleManager>.Instance.GetBundleVersion() && !FSMonoSingleton<AssetBundleManager>.Instance.GetBackground_download())
                {
                    FSMonoSingleton<AssetBundleManager>.Instance.SetBundleVersion(_pk.bundle_ver);
                    FSMonoSingleton<AssetBundleManager>.Instance.SetBackground_download(true);
                    FSMonoSingleton<AssetBundleManager>.Instance.GetBrandInfoListAsync(true).Forget();
                }

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//
        public class Notice_Msg_INFO : LsCommand<lcs_sys.P_Notice_Msg_INFO>
        {
            protected override bool RunCommand()
            {
                // Puts the message on the notice board.
                FSMonoSingleton<GameUIManager>.Instance.GetNoticeBoard().Set(_pk.msg);

                return true;
            }
        }

        //----------------------------------------------------------------------------------------------//

        public class Messenger_New_Chat_INFO: LsCommand<lcs_sys.P_Messenger_New_Chat_INFO>
        {

        }
        //----------------------------------------------------------------------------------------------//

        public class Ring_Enter_CMD : LsCommand<lcs_sys.P_Ring_Enter_CMD>
        {
            /// <summary>
            /// Server command to enter a table. When the table limit is reached, entry is refused;
            /// a waiting-list seat is cancelled and explained, and other seat commands are dropped
            /// silently.
            /// </summary>
            protected override bool RunCommand()
            {
                if (LazySingleton<TableInfoManager>.Instance.is_full())
                {
                    if (_e_seat_cmd.wait_list == _pk.seat_cmd_ty)
                    {
                        // The waiting-list place is cancelled on the server before the notice is
                        // shown.
                        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_RG_Detail_Wait_List_Cancel_REQ(_pk.table_no);

                        // The blind text from GetBlind and the table name are placed in a
                        // rich-text color tag, then shown under the localized headers.
                        string blind_ = string.Format("<color=#FFC000>[{0} - {1}]</color>", GlobalFunction.GetBlind(false, _pk.club_no, _pk.sb, _pk.bb, _pk.ante, _pk.si_no), _pk.name);
                        string content = string.Format("{0}\n\n{1}\n{2}", LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_waiting_max_tables"),
                                                                                    LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_name2"), blind_);

                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"),
                                                                                                    content,
                                                                                                    LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                                                                                    "");
                    }

                    return true;
                }

                // The lobby row for this table is collapsed whenever the club lobby view exists.
                Lobby_Club_View View = FSMonoSingleton<GameUIManager>.Instance.GetClubLobbyView();
                if (null != View)
                {
                    View.CloseExpand(_pk.table_no);
                }

                // In a single process, the multi-table popup and all system popups are closed
                // before entering. Multi-process builds keep them.
                if (!App.IsMultiProcess())
                {
                    In_Game_Multi_Table_Popup popup = (In_Game_Multi_Table_Popup)
                        FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable);

                    if (null != popup)
                        popup.ClosePopup(false);
                }

                if (!App.IsMultiProcess())
                {
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups(0, 0, true);
                }

                // The fourth argument is passed as 0 and the last as false.
                LazySingleton<TableInfoManager>.Instance.EnterGame(_pk.club_no, _pk.si_no, _pk.gs_no, 0, _pk.table_no, _pk.max_seat, false);

                return true;
            }
        }

        public class User_Membership_Change_INFO : LsCommand<lcs_sys.P_User_Membership_Change_INFO>
        {
            /// <summary>
            /// Membership change push. The subscription is stored, the change is logged,
            /// registrations the user lost are removed and redrawn, purchase popups are handled per
            /// platform, and referral data is refreshed.
            /// </summary>
            protected override bool RunCommand()
            {
                // On non-PC builds, only a downgrade of a subscription queues the completion popup
                // here. PC builds handle upgrade, downgrade and buy further below.
                if (!App.IsPc() && _e_membership.subscription == _pk.membership_ty && _pk.sbsc_update_noti == _e_sbsc_update_noti.downgrade)
                {
                    FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddMembershipComplete(
                        _pk.pur_sbsc.kyc_proof_of_identity_popup,
                        _pk.pur_sbsc.final_ticket_cnt_by_membership_royalty_bonus,
                        _pk.pur_sbsc.membership,
                        GetMemberShip_CompletePopup.EType.Downgrade);
                }

                // All seven subscription fields are stored, in the same order as in the login
                // reply.
                FSMonoSingleton<AccountManager>.Instance.set_subscription_info(
                        _pk.membership_ty,
                        _pk.pur_sbsc.membership,
                        _pk.pur_sbsc.membership_expire,
                        _pk.product_id,
                        _pk.pur_sbsc.purchased_token,
                        _pk.pause_resume_dt,
                        _pk.auto_renew_cancel);



                // Writes an info record through RumHelper containing the product id, membership,
                // expiry, update notice, pause date and cancel flag.
                RALVEREL.Rum.RumHelper.WriteInfo(
               RALVEREL.Rum.RumLogData.Create_InApp(RALVEREL.Rum.InApp.Minor.Subscription, RALVEREL.Rum.InApp.Event.ChangeMemberShip, RALVEREL.Rum.EventState.Info)
               .AddProperty("Message", $"product_id:{_pk.product_id} pur_sbsc.membership:{_pk.pur_sbsc.membership} pur_sbsc.membership_expire:{_pk.pur_sbsc.membership_expire} sbsc_update_noti:{_pk.sbsc_update_noti} pause_resume_dt:{_pk.pause_resume_dt} auto_renew_cancel:{_pk.auto_renew_cancel}")
               );



                //미참가대상 대회리스트가 있다면 버튼 상태 업데이트 하자
                if (_pk.unreg_tour_list != null && 0 < _pk.unreg_tour_list.Count)
                {
                    //내 토너먼트 목록 업데이트
                    GameObject satellitePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetCurrentSatellitePanel();
                    // The satellite panel's tournament filter is refreshed only when that panel
                    // exists.
                    if (null != satellitePanel)
                    {
                        SatellitePanel panel = satellitePanel.GetComponent<SatellitePanel>();
                        panel.MyTournamentFilterUpdate();
                    }
                    //참가 상세 클럽 버튼 업데이트
                    List<Tournament_InformationPopup> opend_popups;
                    // The open system popups are tried first; when GetSystemPopups returns false,
                    // the plain popup list is used instead. The satellite lookup below does the
                    // same.
                    if (false == Tournament_InformationPopup.GetSystemPopups(out opend_popups))
                    {
                        Tournament_InformationPopup.GetPopups(out opend_popups);
                    }
                    List<SatelliteInformationPopup> satellite_popups;
                    if (false == SatelliteInformationPopup.GetSystemPopups(out satellite_popups))
                    {
                        SatelliteInformationPopup.GetPopups(out satellite_popups);
                    }
                    // For each tournament number: the registration entry is removed, and only the
                    // info popups showing that tournament redraw their bottom buttons.
                    for (int i = 0; i < _pk.unreg_tour_list.Count; i++)
                    {
                        // Copied into a local so each lambda below compares against this
                        // iteration's number.
                        int _tour_no = _pk.unreg_tour_list[i];
                        //대회리스트 등에서 참가 신청한 목록 갱신
                        LazySingleton<TournamentManager>.Instance.RemoveRegistList(_tour_no);

                        //팝업에 다시 그림
                        if (null != opend_popups)
                        {
                            // Find returns the first popup whose TourNo matches, or null when none
                            // does.
                            var find_variable = opend_popups.Find(x => { return (x.TourNo == _tour_no); });
                            if (null != find_variable)
                            {
                                find_variable.DisplayBottomBtn();
                            }
                        }

                        if (null != satellite_popups)
                        {
                            var find_satellite_variable = satellite_popups.Find(x => { return (x.TourNo == _tour_no); });
                            if (null != find_satellite_variable)
                            {
                                find_satellite_variable.DisplayBottomBtn();
                            }
                        }
                    }



                }
                //모바일에서는 구매팝업이 클라이언트에서 닫혀 있고 pc에서는 닫아줘야 함
                if (App.IsPc())
                {
                    // Stays None for any notice other than upgrade, downgrade or buy, and then no
                    // popups are touched.
                    GetMemberShip_CompletePopup.EType type = GetMemberShip_CompletePopup.EType.None;
                    switch (_pk.sbsc_update_noti)
                    {
                        case _e_sbsc_update_noti.upgrade:
                            type = GetMemberShip_CompletePopup.EType.Upgrade;
                            break;
                        case _e_sbsc_update_noti.downgrade:
                            type = GetMemberShip_CompletePopup.EType.Downgrade;
                            break;
                        case _e_sbsc_update_noti.buy:
                            type = GetMemberShip_CompletePopup.EType.Normal;
                            break;
                    }

                    // The buy popup, the PC purchase-progress popup and failed-purchase boxes are
                    // closed before the completion popup is queued with the mapped type.
                    if (type != GetMemberShip_CompletePopup.EType.None)
                    {
                        GetMemberShipBuyPopup popup = (GetMemberShipBuyPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup);
                        if (null != popup)
                        {
                            popup.OnClickClose();
                        }
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.PurchaseProgressPCPopup);
                        FSMonoSingleton<PopupManager>.Instance.CloseMessageBoxPopups(PopupController.PopupType.PurchaseProgress_failed);

                        FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddMembershipComplete(
                        _pk.pur_sbsc.kyc_proof_of_identity_popup,
                        _pk.pur_sbsc.final_ticket_cnt_by_membership_royalty_bonus,
                        _pk.pur_sbsc.membership,
                        type);
                    }
                }
                // Referral flags are taken from pur_sbsc on every platform, after the popups are
                // handled.
                FSMonoSingleton<DataManager>.Instance.refer_gift_info.show_referee_yn = _pk.pur_sbsc.is_enable_refer_friend_referee_reward;
                FSMonoSingleton<DataManager>.Instance.refer_gift_info.referee_reward_cnt = _pk.pur_sbsc.raf_reward_ticket_cnt;
                return true;
            }
        }
    }
}
