/*
 * Drives login and reconnection as a state machine in which SetState both records the state and
 * performs that state's action, and several states advance at once by calling SetState again.
 * Login_Stand_By either tries auto-login or shows the login buttons in the Login scene, or starts
 * a reconnect in the Lobby. LobbyTryConnect schedules LS_Connect_Wait, ManualLateUpdate moves to
 * LS_Connect_Check once the delay has passed, and the check then sends version data, opens the
 * socket, or first refreshes server info through Conf11Async. LS_Login sends a login or register
 * request chosen by AccountManager's account type, and Login_Complete moves on to the lobby and
 * ends in End. ProcessReconnect retries inside a 30-second window and shows a failure message once
 * the window has passed.
 */
using System;
using hs_network;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Localization;

namespace RALVEREL
{
    public class LoginManager : LazySingleton<LoginManager>, IManualLateUpdate, ILifeCycleUnit
    {
        /// <summary>
        /// Local time at which LS_Connect_Wait may move on to LS_Connect_Check.
        /// </summary>
        private DateTime _net_time;
        /// <summary>
        /// Auto-login is tried only once after each EnableAutoLogin; Login_Stand_By clears this
        /// flag after its first check.
        /// </summary>
        private bool _check_auto_login = true;
        /// <summary>
        /// The first failed connection check jumps straight to LS_Connect and sets this flag; later
        /// failed checks fetch server info through Conf11Async first.
        /// </summary>
        private bool _check_ls_info;
        /// <summary>
        /// Stored by LobbyTryConnect and read only when LS_Login runs in the Login scene.
        /// </summary>
        private bool _terminate_pre_connection;
        /// <summary>
        /// Length, in seconds of Time.time, of the retry window that ProcessReconnect opens when
        /// initYn_ is true.
        /// </summary>
        private float _reconnect_max_time = 30.0f;
        private float _reconnect_end_time;
        /// <summary>
        /// Number of delayed attempts made in the current window; it sets LobbyTryConnect's
        /// back-off delay.
        /// </summary>
        private int _reconnect_cnt = 0;

        // 서버 통신 시도중 로딩팝업 닫힘 방지
        public bool OnReconnecting { get; set; }

        private State _curState = State.Unknown;
        public enum State
        {
            Unknown = 0,

            // 최초 로그인 시도.
            Login_Init,  // 로그인 버튼 클릭 (자동로그인, OTP 확인 포함)   	
            Login_Stand_By, // 해당씬 진입 할 때까지  
            // LS 서버 정보. 
            LS_Connect_Wait,
            LS_Connect_Check,
            LS_Connect,  // LS 서버 소켓 연결, Conf API
            LS_SendData,  // lcs_P_Version_Certify_REQ 정보송신.  			 

            LS_Login, // Login or Register req       
            Login_Complete, // Login or Register ack

            End,
        }

        public State GetState()
        {
            return _curState;
        }

        public void EnableAutoLogin()
        {
            _check_auto_login = true;
        }

        /// <summary>
        /// The new state is assigned before the switch, so nested SetState calls overwrite it. Each
        /// call broadcasts afterwards, and an outer call broadcasts the innermost final state; for
        /// example, Login_Init becomes Login_Stand_By before the outer broadcast runs.
        /// </summary>
        public void SetState(State state)
        {
            var oldState = _curState;
            _curState = state;

            switch (state)
            {
                case State.Login_Init:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_Login_Init));
                        SetState(State.Login_Stand_By);
                    }
                    break;
                case State.Login_Stand_By:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_Login_Stand_By));
                        if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Login))
                        {
                            IntroController intro = FSMonoSingleton<GameUIManager>.Instance.GetIntroUI();
                            if (null != intro)
                            {
                                LoginByID idlogin = intro.GetComponentInChildren<LoginByID>();
                                if (idlogin != null)
                                {
                                    // Asks the LoginByID component about auto-login only on the
                                    // first pass, then clears the flag so that a later
                                    // Login_Stand_By shows the buttons instead.
                                    bool auto_login = false;
                                    if (_check_auto_login)
                                    {
                                        auto_login = idlogin.CheckAutoLogin();
                                        _check_auto_login = false;
                                    }

                                    if (auto_login)
                                    {
                                        // A Google account also triggers OnGoogleLogin before the
                                        // connection attempt.
                                        if (AccountManager.AccountType.Google == FSMonoSingleton<AccountManager>.Instance.GetAccountType())
                                        {
                                            idlogin.OnGoogleLogin();
                                        }

                                        idlogin.set_login_text();
                                        // First connection attempt, with no termination of an
                                        // earlier connection and no delay.
                                        LobbyTryConnect(false, false); // 최초 로그인.
                                    }
                                    else
                                    {
                                        FSMonoSingleton<PopupManager>.Instance.ShowLoading();
                                        idlogin.CheckLoginButton();
                                    }
                                }
                            }
                        }
                        else if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
                        {
                            // A reconnect starts only when the socket manager is enabled and the
                            // app is not paused, yet Enable is called in every case.
                            if (LazySingleton<SocketManager>.Instance.Enabled &&
                                LazySingleton<SocketManager>.Instance.IsAppPause() == false)
                            {
                                FSMonoSingleton<PopupManager>.Instance.ShowLoading(show_yn_: true, manual_yn_: true, msg_: System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "2");
                                // True when arriving from End, that is, after a completed login.
                                // It opens a fresh retry window and resets the attempt count in
                                // ProcessReconnect.
                                bool this_scene = (State.End == oldState);
                                ProcessReconnect(this_scene);
                            }

                            LazySingleton<SocketManager>.Instance.Enable();
                        }
                    }
                    break;
                case State.LS_Connect_Wait:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_LS_Connect_Wait));
                    }
                    break;
                case State.LS_Connect_Check:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_LS_LS_Connect_Check));
                        // Connected sockets go on to send version data. The first unconnected
                        // check opens the socket, and later ones refresh server info first.
                        if (LazySingleton<SocketManager>.Instance.IsConnected())
                        {
                            SetState(State.LS_SendData);
                        }
                        else if (_check_ls_info == false)
                        {
                            _check_ls_info = true;
                            SetState(State.LS_Connect);
                        }
                        else
                        {
                            Conf11Async().Forget();
                        }
                    }
                    break;
                case State.LS_Connect:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_LS_Connect));
                        LazySingleton<SocketManager>.Instance.Connect();
                    }
                    break;

                case State.LS_SendData:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_LS_SendData));
                        DateTime date = DateTime.UtcNow;
                        // Sends the current UTC time as DateTime ticks.
                        LazySingleton<SocketManager>.Instance.Sender.lcs_P_Version_Certify_REQ(date.Ticks);
                    }
                    break;

                case State.LS_Login:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_LS_Login));
                        switch (FSMonoSingleton<AccountManager>.Instance.GetAccountType())
                        {
                            case AccountManager.AccountType.Guest:
                            case AccountManager.AccountType.UserID:
                            case AccountManager.AccountType.Facebook:
                            case AccountManager.AccountType.Google:
                            case AccountManager.AccountType.Apple:
                                {
                                    // In the Lobby the request is always a relogin without
                                    // terminating the earlier connection. In the Login scene the
                                    // stored login type and termination flag are used. An account
                                    // type of None sends nothing.
                                    if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
                                    {
                                        LazySingleton<SocketManager>.Instance.Sender.conn_P_CONN_Login_REQ(_e_login.relogin, terminate_pre_connection_: false);
                                    }
                                    else if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Login))
                                    {
                                        LazySingleton<SocketManager>.Instance.Sender.conn_P_CONN_Login_REQ(FSMonoSingleton<AccountManager>.Instance.GetLoginType(), terminate_pre_connection_: _terminate_pre_connection);
                                    }
                                }
                                break;

                            case AccountManager.AccountType.UserID_Sign_Up:
                                {
                                    LazySingleton<SocketManager>.Instance.Sender.conn_P_CONN_Register_REQ(
                                            FSMonoSingleton<AccountManager>.Instance.GetEmailValidationCode(),
                                            FSMonoSingleton<AccountManager>.Instance.GetLoginID(),
                                            FSMonoSingleton<AccountManager>.Instance.GetLoginPW());
                                }
                                break;
                        }
                    }
                    break;

                case State.Login_Complete:
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.set_Login_Complete));
                        FSMonoSingleton<PopupManager>.Instance.ShowLoading();

                        if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
                        {
                            LobbyController lobby = FSMonoSingleton<GameUIManager>.Instance.GetLobbyUI();
                            if (null != lobby)
                            {
                                lobby.OnReconnect();
                            }
                        }
                        else if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Login))
                        {
                            LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Lobby);
                        }

                        // Sets End directly rather than through SetState, so End has no action of
                        // its own, and the broadcast below reports End.
                        _curState = State.End;
                        LazySingleton<SocketManager>.Instance.OnLogined();
                    }
                    break;
            }

            if (App.IsMultiMain())
            {
                MultiProcessHelper.SendAll(new local_sys.P_Set_Login_Manager_State()
                {
                    state = (int)_curState
                }, false);
            }
        }

        /// <summary>
        /// In the Lobby this waits 500 ms before asking ApiManager for server info. Success,
        /// meaning IsDone with a result of 0, moves to LS_Connect; any other outcome falls back to
        /// ProcessReconnect(false), which keeps the current window.
        /// </summary>
        private async UniTaskVoid Conf11Async()
        {
            if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
            {
                await UniTask.Delay(500, false, PlayerLoopTiming.Update);
            }

            var response = await LazySingleton<ApiManager>.Instance.LSInfoAsync();
            if (response.IsDone && response.Resp.result == 0)
            {
                SetState(State.LS_Connect);
            }
            else
            {
                ProcessReconnect(false);
            }
        }

        /// <summary>
        /// Polled every late update. It acts only in LS_Connect_Wait, and only once the local clock
        /// reaches _net_time.
        /// </summary>
        public void ManualLateUpdate(float deltaTime)
        {
            if (State.LS_Connect_Wait == _curState)
            {
                if (DateTime.Now >= _net_time)
                {
                    SetState(State.LS_Connect_Check);
                }
            }
        }

        /// <summary>
        /// With initYn_ true the count is reset and the window opens from now; for example,
        /// Time.time 100 gives a deadline of 130. Inside the window, LobbyTryConnect is asked to
        /// terminate the earlier connection and to add a delay unless the state is Login_Stand_By.
        /// Once the window has passed, the Lobby disables the socket and shows the connect-failed
        /// popup, while other scenes offer retry or exit.
        /// </summary>
        public void ProcessReconnect(bool initYn_)
        {
            if (initYn_)
            {
                _reconnect_cnt = 0;
                _reconnect_end_time = Time.time + _reconnect_max_time;
            }

            if (Time.time < _reconnect_end_time)
            {
                OnReconnecting = true;
                LobbyTryConnect(true, (State.Login_Stand_By != _curState));
            }
            else
            {
                if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
                {
                    LazySingleton<SocketManager>.Instance.Disable();
                    FSMonoSingleton<PopupManager>.Instance.ShowConnectFailedPopup();
                }
                else
                {
                    // * Connected failed.              
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice"),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_connection_failed").ParceNewLine(),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_exit"),
                            new OnCloseMessageBox(OnConfirmPopup),
                            System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Yes starts over from Login_Stand_By, and No quits the application; any other button does
        /// nothing.
        /// </summary>
        private void OnConfirmPopup(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            switch (returnCode)
            {
                case E_BUTTON_TYPE.Yes:
                    {
                        SetState(State.Login_Stand_By);
                    }
                    break;

                case E_BUTTON_TYPE.No:
                    {
                        App.ApplicationQuit();
                    }
                    break;
            }
        }

        public void LobbyTryConnect(bool terminate_pre_connection_ = false, bool add_delay_ = false)
        {
            // The loading popup's timeout check is turned off while in Login_Stand_By.
            FSMonoSingleton<PopupManager>.Instance.ShowLoading(show_yn_: true, manual_yn_: true, msg_: System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, check_timeout_yn_: _curState != State.Login_Stand_By);

            _terminate_pre_connection = terminate_pre_connection_;
            // If a login request was already in progress, it is sent again directly and the socket
            // connection steps are skipped.
            if (State.LS_Login == _curState)
            {
                SetState(State.LS_Login);
            }
            else
            {
                LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.try_connect, "state : " + _curState.ToString()));
                float delay_sec = 0.0f;
                // Back-off grows with the attempt count: the first attempt waits 0 s, the second 1
                // s, and every later one 3 s. The count only advances when add_delay_ is true.
                if (add_delay_)
                {
                    if (_reconnect_cnt == 0)
                    {
                        delay_sec = 0.0f;
                    }
                    else if (_reconnect_cnt == 1)
                    {
                        delay_sec = 1.0f;
                    }
                    else
                    {
                        delay_sec = 3.0f;
                    }
                    _reconnect_cnt++;
                }

                // Measured on the local clock, which ManualLateUpdate compares against before
                // moving on to LS_Connect_Check.
                _net_time = DateTime.Now.AddSeconds(delay_sec);
                SetState(State.LS_Connect_Wait);
            }
        }
    }
}
