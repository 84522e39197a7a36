/*
 * Drives the bottom menu of the current game table. Awake registers the menu with GameUIManager,
 * and Start wires each button and toggle to its handler. Refresh reads the current TableInfo, its
 * GameTable and the local seat, derives a set of flags from them, and SetUI turns those flags into
 * visibility and interactable states. The table snap calls Refresh whenever it slides the menu
 * open, so the cached _tableInfo, _gameTable and _gcKey describe the table at that moment. Most
 * click handlers play a click sound, close the snap menu and forward to the cached GameTable or a
 * popup. The sit-out, stand-up and straddle handlers instead send user-option requests through the
 * socket sender, keyed by _gcKey.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameBottomMenu : MonoBehaviour
    {
        /// <summary>
        /// Menu entry roots whose active state SetUI switches. For example, _straddleDisableGo is
        /// shown on top of _straddleGo when straddling is not available.
        /// </summary>
        [SerializeField] private GameObject    _tableInfoGo         = null;
        [SerializeField] private GameObject    _handHistoryGo       = null;
        [SerializeField] private GameObject    _chattingGo          = null;
        [SerializeField] private GameObject    _hostOptionGo        = null;
        [SerializeField] private GameObject    _displayBbGo         = null;
        [SerializeField] private GameObject    _straddleGo          = null;
        [SerializeField] private GameObject    _straddleDisableGo   = null;
        [SerializeField] private GameObject    _gameSettingGo       = null;
        [SerializeField] private GameObject    _counterGo           = null;
        [SerializeField] private GameObject    _counterDisableGo    = null;
        [SerializeField] private GameObject    _exitTableGo         = null;
        [SerializeField] private GameObject    _sitOutGo            = null;
        [SerializeField] private GameObject    _backGo              = null;
        [SerializeField] private GameObject    _standUpGo           = null;
        [SerializeField] private GameObject    _standUpCancelGo     = null;
        [SerializeField] private GameObject    _topUpGo             = null;

        /// <summary>
        /// Buttons wired in Start. SetUI changes the interactable state of the top-up, stand-up,
        /// sit-out and chat buttons from the flags Refresh derives.
        /// </summary>
        [SerializeField] private Button        _tableInfoButton     = null;
        [SerializeField] private Button        _handHistoryButton   = null;
        [SerializeField] private Button        _chattingButton      = null;
        [SerializeField] private Button        _hostOptionButton    = null;
        [SerializeField] private Button        _gameSettingButton   = null;
        [SerializeField] private Button        _counterButton       = null;
        [SerializeField] private Button        _exitTableButton     = null;
        [SerializeField] private Button        _sitOutButton        = null;
        [SerializeField] private Button        _backButton          = null;
        [SerializeField] private Button        _standUpButton       = null;
        [SerializeField] private Button        _standUpCancelButton = null;
        [SerializeField] private Button        _topUpButton         = null;
        [SerializeField] private Button        _straddleGuideButton = null;

        /// <summary>
        /// Toggles whose OnClick events are wired in Start. SetUI sets their selection from the
        /// seat's straddle state and the chips-in-BB setting.
        /// </summary>
        [SerializeField] private ToggleEffect2 _straddleToggle      = null;
        [SerializeField] private ToggleEffect2 _displayBbToggle     = null;
        /// <summary>
        /// Cached by Refresh. Handlers that depend on it or on _gameTable return early while it is
        /// null.
        /// </summary>
        private TableInfo _tableInfo;
        private GameTable _gameTable = null;
        /// <summary>
        /// Key of the current table. It stays -1 until Refresh reaches a table with a GameTable,
        /// and it keeps its previous value when a later Refresh returns early.
        /// </summary>
        private long      _gcKey     = -1;

        /// <summary>
        /// Registration happens before the horizontal-layout check, so GameUIManager holds this
        /// menu even when it is immediately deactivated.
        /// </summary>
        private void Awake() {
            FSMonoSingleton<GameUIManager>.Instance.SetBottomMenu(this);

            if (App.IsHorizontal())
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sit-out and back share one handler through a true or false argument. Stand-up and
        /// stand-up-cancel share OnClickStandUp, which flips the pending request in either
        /// direction.
        /// </summary>
        private void Start()
        {
            _tableInfoButton.onClick.AddListener(OnClickRealTimeRankHistory);
            _handHistoryButton.onClick.AddListener(OnClickHandHistory);
            _chattingButton.onClick.AddListener(OnClickChat);
            _hostOptionButton.onClick.AddListener(OnClickHostSetting);
            _gameSettingButton.onClick.AddListener(OnClickInGameTableSetting);
            _counterButton.onClick.AddListener(OnClickCounter);
            _exitTableButton.onClick.AddListener(OnClickExit);
            _sitOutButton.onClick.AddListener(() => OnClickSitOut(true));
            _backButton.onClick.AddListener(() => OnClickSitOut(false));
            _standUpButton.onClick.AddListener(OnClickStandUp);
            _standUpCancelButton.onClick.AddListener(OnClickStandUp);
            _topUpButton.onClick.AddListener(OnClickTopUp);
            _straddleGuideButton.onClick.AddListener(OnClickStraddleGuide);

            _straddleToggle.OnClick.AddListener(OnClickStraddle);
            _displayBbToggle.OnClick.AddListener(OnClickDisplayBb);
        }

        public void Refresh()
        {
            // Both fields are cleared first, so an early return leaves the handlers with null
            // instead of a previous table's objects.
            _tableInfo = null;
            _gameTable = null;

            _tableInfo = LazySingleton<TableInfoManager>.Instance.GetCurrentTableInfo();
            if (_tableInfo == null)
                return;

            _gameTable = _tableInfo.GetGameTable();
            if (_gameTable == null)
                return;

            _gcKey = _tableInfo.GetGCKey();

            var mySeatInfo = _tableInfo.GetMySeatInfo();

            // Having no seat means the local user is observing the table.
            var isObserve        = mySeatInfo == null;
            // The user counts as sat in only when seated, not in the SD_SITOUT state, and not
            // flagged to sit out at the next big blind.
            var isSitIn          = isObserve == false && mySeatInfo.GetState(_e_seat_state_t.SD_SITOUT) == false && mySeatInfo._sitout_next_bb == false;
            var isDown           = isObserve == false && mySeatInfo.GetState(_e_seat_state_t.SD_SITDOWN);
            var isTour           = _tableInfo.IsTour();
            // Top-up is possible only when at least one big blind still fits under the maximum
            // buy-in. For example, with a max buy-in of 1000, 950 chips and a big blind of 100,
            // 100 <= 50 is false, so top-up is disabled.
            var isTopUp          = isTour == false && isObserve == false && _tableInfo.GetBigBlind() <= _tableInfo.GetMaximumBuyin() - mySeatInfo.GetUserInfo().GetChip();
            // Because && binds tighter than ||, the union-game check stands alone. Either a master
            // or manager of a club with a union value of 0 or less, or any table that reports it
            // can make a union game, gets host options.
            var isHost           = ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_tableInfo.GetClubNo())) && 0 >= LazySingleton<ClubManager>.Instance.get_club_union(_tableInfo.GetClubNo()) || _tableInfo.IsCanMakeUnionGame();
            // True when the table has club data and either the user is not sat in or the club's
            // straddle_yn is false. SetUI uses this flag to show the straddle disable overlay.
            var isStraddle       = _tableInfo != null && _tableInfo._club_data_info != null && (isSitIn == false || _tableInfo._club_data_info.straddle_yn == false);
            var isStraddleMyself = mySeatInfo != null && mySeatInfo.IsStraddle;
            var isPublic         = _tableInfo.Public_game_yn;

            SetUI(isObserve, isSitIn, isDown, isTour, isHost, isTopUp, isStraddle, isStraddleMyself, isPublic);
        }

        /// <summary>
        /// Applies the flags from Refresh. Tournament tables hide top-up, straddle and stand-up
        /// entirely.
        /// </summary>
        private void SetUI(bool isObserve, bool isSitIn, bool isDown, bool isTour, bool isHost, bool isTopUp, bool isStraddle, bool isMyStraddle, bool isPublic)
        {
            // The counter entry is hidden on public games.
            _counterGo.SetActive(isPublic == false);
            _topUpGo.SetActive(isTour == false);
            _topUpButton.interactable = isTopUp;

            _hostOptionGo.SetActive(isHost);
            _straddleGo.SetActive(isTour == false);
            _straddleDisableGo.SetActive(isTour == false && isStraddle);
            _straddleToggle.SetSelect(isMyStraddle);

            // Exactly one of stand-up and stand-up-cancel is visible at a time. An observer sees
            // stand-up but cannot press it, and a seated user with a pending request sees only the
            // cancel entry.
            _standUpButton.interactable = isObserve == false && _tableInfo._stand_up_req_yn == false;
            _standUpGo.SetActive(isTour == false && (isObserve || _tableInfo._stand_up_req_yn == false));
            _standUpCancelGo.SetActive(isTour == false && isObserve == false && _tableInfo._stand_up_req_yn);

            _sitOutButton.interactable = isSitIn;
            // An observer sees the sit-out entry, but _sitOutButton is interactable only when sat
            // in, so observers cannot press it.
            _sitOutGo.SetActive(isObserve ? true : isSitIn);
            _backGo.SetActive(isObserve == false && isSitIn == false);

            // Chat is usable only while the seat has the SD_SITDOWN state.
            _chattingButton.interactable = isDown;
            _displayBbToggle.SetSelect(LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB());
        }

        /// <summary>
        /// The snap registers itself with GameUIManager in its own Start, so it can be null before
        /// that. The flag decides whether CloseMenu notifies SmartFocusManager.
        /// </summary>
        private void CloseScroll(bool checkSmartFocus)
        {
            var tableSnap = FSMonoSingleton<GameUIManager>.Instance.GetTableSnap();
            if(tableSnap != null)
                tableSnap.CloseMenu(checkSmartFocus);
        }

        /// <summary>
        /// CloseScroll runs before the null check, so the menu closes even when no table is cached.
        /// Afterwards the multi-table button is switched to tab 0, 0.
        /// </summary>
        private void OnClickRealTimeRankHistory()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);

            if (_gameTable == null)
                return;

            _gameTable.OnClickDetailInfoPopupButton();
            FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTab(0, 0);
        }

        private void OnClickHandHistory()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);
            if (_gameTable == null)
                return;

            _gameTable.OnClickHandHistoryButton();
        }

        private void OnClickChat()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);
            if (_gameTable == null)
                return;

            // The chat popup is attached to the table's own popup controller and keyed by _gcKey.
            FSMonoSingleton<PopupManager>.Instance.ShowChatEmojiPopup(_gameTable.GetTablePopupController(), _gcKey);
        }

        private void OnClickHostSetting()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);
            if (_gameTable == null)
                return;

            _gameTable.OnClickHostSetting();
        }

        private void OnClickInGameTableSetting()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);
            if (_gameTable == null)
                return;

            _gameTable.OnClickTableGameSetting();
        }

        /// <summary>
        /// Needs only _tableInfo. A club player gets the chip application popup, and any other role
        /// gets the club counter popup for the same club number.
        /// </summary>
        private void OnClickCounter()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);
            if (_tableInfo == null) 
                return;

            var clubNO = _tableInfo.GetClubNo();
            var clubRole = LazySingleton<ClubManager>.Instance.GetRole(clubNO);

            if (ModuleClub.IsPlayer(clubRole))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowClubCounterChipApplication(clubNO);
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowClubCounter(clubNO);
            }
        }

        private void OnClickExit()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);
            if (_gameTable == null)
                return;

            _gameTable.ProcessLeaveTable();
        }

        /// <summary>
        /// The flag is written onto the local seat before the request is sent. That flag also feeds
        /// isSitIn, so a later Refresh treats the seat as not sat in while it is true. This handler
        /// does not close the menu.
        /// </summary>
        private void OnClickSitOut(bool isSitOut)
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            if(_tableInfo == null)
                return;

            var mySeat = _tableInfo.GetMySeatInfo();
            if (mySeat != null)
            {
                mySeat._sitout_next_bb = isSitOut;

                LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(_gcKey, gcd._e_user_option.sitout_next_turn, mySeat._sitout_next_bb);
            }
        }

        private void OnClickStandUp()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            if (_tableInfo == null)
                return;

            // A confirmation box appears only when the table asks for one and no request is
            // pending. Cancelling a pending request, or a table that needs no confirmation, goes
            // straight to the callback with Yes.
            if (_tableInfo.IsMsgPopupStandup() && _tableInfo._stand_up_req_yn == false)
            {
                string title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_info");
                string message = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_ask_stand_up");

                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, title, message, null, null, OnCallbackStandUp);
                CloseScroll(false);
            }
            else
                OnCallbackStandUp(E_BUTTON_TYPE.Yes, null);
        }

        /// <summary>
        /// Flips _stand_up_req_yn and sends the new value, so the first press requests standing up
        /// next hand and the next press withdraws it. Only Yes with an occupied seat has any
        /// effect.
        /// </summary>
        private void OnCallbackStandUp(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes && _tableInfo != null && _tableInfo.GetMySeatInfo() != null)
            {
                _tableInfo._stand_up_req_yn = !_tableInfo._stand_up_req_yn;
                LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(_gcKey, gcd._e_user_option.StandUp_NextHand, _tableInfo._stand_up_req_yn);
            }
        }

        private void OnClickTopUp()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            CloseScroll(false);
            if (_gameTable == null)
                return;

            _gameTable.OnClickTopUpButton();
        }

        private void OnClickStraddle()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            if (_gameTable == null)
                return;

            // Sends the toggle's current IsSelected value as the first_straddler option for this
            // table.
            LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(_gcKey, gcd._e_user_option.first_straddler, _straddleToggle.IsSelected());
        }

        /// <summary>
        /// Returns early when the toggle already matches the stored setting. Otherwise it flips the
        /// setting and reloads game settings.
        /// </summary>
        private void OnClickDisplayBb()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            if (_displayBbToggle.IsSelected() == LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
                return;

            LazySingleton<SystemManager>.Instance.Setting.ChangeChipsInBB();

            if (App.IsMultiProcess())
            {
                // In a multi-process multi-game setup, a reload request goes to the process of
                // App.GcKey. Otherwise, in multi-process mode, this process reloads for all tables
                // (-1) and broadcasts the info to every process.
                if (App.IsMultiGame())
                {
                    MultiProcessHelper.WriteAndSend(App.GcKey, new local_sys.P_Reload_GameSetting_Req(), false);
                }
                else
                {
                    LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting(-1);
                    MultiProcessHelper.SendAll(new local_sys.P_Reload_GameSetting_Info(), false);
                }
            }
            else
            {
                // A single process reloads settings only for this table's key.
                LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting(_gcKey);
            }
        }

        /// <summary>
        /// Closes the snap menu directly, then shows the in-game guide with a title key and four
        /// message keys.
        /// </summary>
        private void OnClickStraddleGuide()
        {
            var tableSnap = FSMonoSingleton<GameUIManager>.Instance.GetTableSnap();
            if (tableSnap != null)
                tableSnap.CloseMenu(false);

            FSMonoSingleton<PopupManager>.Instance.ShowGuideInGame(_gcKey, "title_straddle", new List<string>
            {
                "msg_straddle_guide_1",
                "msg_straddle_guide_2",
                "msg_straddle_guide_3",
                "msg_straddle_guide_4"
            });
        }
    }
}
