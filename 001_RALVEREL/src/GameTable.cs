/*
 * Base MonoBehaviour for one poker table view. It holds inspector references to the seat,
 * dealer-mark, tooltip, chat-emoji and popup controllers, and runs them from a shared TableInfo.
 * Initialize stores the TableInfo and its gc key, lays out seat locations using the DisplayInfo
 * scale, and sizes one showdown tween sequence per seat. After that, RefreshGame, RotateTable and
 * ClearStageEnd redraw or reset the controllers from that state. The gc key is what the socket
 * requests, TableInfoManager lookups and PopupManager calls use to address this table, so
 * Initialize or SetGCKey must run before any of them. Leaving goes through ProcessLeaveTable, an
 * optional confirmation, then CloseTable, which closes popups, sends the close request and removes
 * the table from the page UI.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using static RALVEREL.gcs_play;
using hs_network;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.Splash;
using Localization;
using Util;

namespace RALVEREL
{
    /// <summary>
    /// Subclasses supply per-game behaviour through the virtual members. In this base,
    /// GetCardMoveOriginTf returns null, DisplayChipBB and ClearRoundEnd do nothing, and
    /// Initialize, Start, RefreshGame, RotateTable, ClearStageEnd and SetAppPause carry the shared
    /// steps that overrides are expected to keep.
    /// </summary>
    public abstract class GameTable : MonoBehaviour
    {
        /// <summary>
        /// Toggled by DisplayAutoStartButton, which calls SetActive on it with no null check, so it
        /// has to be assigned in the inspector.
        /// </summary>
        [SerializeField] private GameObject _auto_start_obj = null;
        /// <summary>
        /// Shown or hidden by DisplayAuthorizedBuyinButton; a child named "ExclamationMark", if
        /// present, marks pending buy-in requests.
        /// </summary>
        [SerializeField] protected GameObject _goAuthorizedBuyinButton = null; // 바이인 오소라이즈 버튼
        /// <summary>
        /// Turned on by ShowTounamentButton when it is assigned; nothing in this class turns it
        /// off.
        /// </summary>
        [SerializeField] protected GameObject _detail_info_popup_btn = null;
        /// <summary>
        /// Repositioned in Initialize relative to the local player's seat location, then shown or
        /// hidden by RecommandEmoji and RecommandEmojiClose.
        /// </summary>
        [SerializeField] private PlayerSeat_Recommand_Emoji _recommand_emoji_parent_obj;
        /// <summary>
        /// Sized in Start from DisplayInfo and repainted from TableInfo by SetTableBG.
        /// </summary>
        [SerializeField] protected TableUI _tableUI = null;
        /// <summary>
        /// Receives this table in Initialize and is exposed through the Splash property.
        /// </summary>
        [SerializeField] protected SplashSystemBehaviour _splash = null;

        [Header("Res")]
        [SerializeField] protected GamePrefab _gamePrefab = null;
        /// <summary>
        /// Built in Initialize from the seat ring type, game and table scale; the recommendation
        /// emoji reads the local seat location from it.
        /// </summary>
        [SerializeField] protected LocationContainer _locationContainer = null;

        [Header("Controller")]
        [SerializeField] protected ChatEmojiController _chatEmojiController = null;
        [SerializeField] protected PlayerSeatController _playerSeatController = null;
        [SerializeField] protected DealerMarkController _dealerMarkController = null;
        [SerializeField] protected ToolTipController _toolTipController = null;

        [Header("Popup")]
        [SerializeField] protected TablePopupController _tablePopupController = null;
        /// <summary>
        /// Loading overlay; Start sizes and initializes it, and ShowLoading switches between its
        /// automatic and manual show modes.
        /// </summary>
        [SerializeField] protected GameLoadingController _goLoading = null;

        [Header("Debug")]
        [SerializeField] private Text _textStageNo = null;

        public GamePrefab GetGamePrefab()
        {
            return _gamePrefab;
        }
        public LocationContainer GetLocationContainer()
        {
            return _locationContainer;
        }
        public PlayerSeatController GetPlayerSeatController()
        {
            return _playerSeatController;
        }
        public ToolTipController GetToolTipController()
        {
            return _toolTipController;
        }
        public DealerMarkController GetDealerMarkController()
        {
            return _dealerMarkController;
        }
        /// <summary>
        /// Callers get null unless a subclass overrides this, so they must handle a missing
        /// transform.
        /// </summary>
        public virtual Transform GetCardMoveOriginTf()
        {
            return null;
        }
        /// <summary>
        /// The gc key is the identifier passed to TableInfoManager, SocketManager and PopupManager
        /// for this table.
        /// </summary>
        public long GetGCKey()
        {
            return _gc_key;
        }
        /// <summary>
        /// Initialize calls this with the key from TableInfo, so a value set earlier is replaced
        /// there.
        /// </summary>
        public void SetGCKey(long gc_key_) 
        {
            _gc_key = gc_key_;
        }
        public TablePopupController GetTablePopupController()
        {
            return _tablePopupController;
        }
        public TableInfo GetTableInfo()
        {
            return _tableInfo;
        }
        public void SetTableInfo(TableInfo tableInfo_) 
        {
            _tableInfo = tableInfo_;
        }
        /// <summary>
        /// Null until InitDOTweenSequence has run; each later call to that method returns a
        /// different object here.
        /// </summary>
        public Sequence GetDOTweenSequence()
        {
            return _doTweenSequence;
        }
        public ChatEmojiController GetChatEmoji()
        {
            return _chatEmojiController;
        }
        /// <summary>
        /// Null until InitDOTweenSequence_RabbitHunt has run, and kept apart from the main sequence
        /// so clearing one leaves the other playing.
        /// </summary>
        public Sequence GetDOTweenSequence_RabbitHunt()
        {
            return _doTweenSequence_RabbitHunt;
        }

        /// <summary>
        /// Set in Initialize. Many methods below dereference it directly, so they must not run
        /// before Initialize.
        /// </summary>
        protected TableInfo _tableInfo = null;
        /// <summary>
        /// Stays 0 until Initialize or SetGCKey assigns the table's key.
        /// </summary>
        protected long _gc_key = 0L;

        private Sequence _doTweenSequence = null;
        /// <summary>
        /// One showdown sequence per seat. It is allocated in Initialize with the table's max seat
        /// count and is null before that, which makes InitShowdownDOTweenSequence return null.
        /// </summary>
        private Sequence[] _seqShowdown = null;
        protected float _ping_time_next = 0f;

        private Sequence _doTweenSequence_RabbitHunt = null;

        /// <summary>
        /// Kill stops the tween, and setting the field to null makes the getter report that no
        /// sequence exists. A second clear then does nothing.
        /// </summary>
        private void ClearDOTweenSequence()
        {
            if (_doTweenSequence != null)
            {
                _doTweenSequence.Kill();
                _doTweenSequence = null;
            }
        }
        private void ClearDOTweenSequence_RabbitHunt()
        {
            if (_doTweenSequence_RabbitHunt != null)
            {
                _doTweenSequence_RabbitHunt.Kill();
                _doTweenSequence_RabbitHunt = null;
            }
        }
        /// <summary>
        /// Killing the old sequence before creating a new one keeps two main sequences from
        /// animating the table at the same time.
        /// </summary>
        public void InitDOTweenSequence()
        {
            ClearDOTweenSequence();
            _doTweenSequence = DOTween.Sequence();
        }
        public void InitDOTweenSequence_RabbitHunt()
        {
            ClearDOTweenSequence_RabbitHunt();
            _doTweenSequence_RabbitHunt = DOTween.Sequence();
        }
        /// <summary>
        /// Kills each seat's sequence but keeps the array, so seat indices stay valid for the next
        /// InitShowdownDOTweenSequence; ClearStageEnd calls this at the end of a stage.
        /// </summary>
        private void ClearShowdownDOTweenSequence()
        {
            if (_seqShowdown != null)
            {
                for (int i = 0; i < _seqShowdown.Length; i++)
                {
                    if (_seqShowdown[i] != null)
                    {
                        _seqShowdown[i].Kill();
                        _seqShowdown[i] = null;
                    }
                }
            }
        }
        /// <summary>
        /// Returns a new sequence for seat idx_ after killing any sequence already in that slot. It
        /// returns null when the array is not yet allocated or the index is outside it. For
        /// example, with six seats, indices 0 to 5 get a sequence and 6 or -1 get null.
        /// </summary>
        public Sequence InitShowdownDOTweenSequence(int idx_)
        {
            if (_seqShowdown != null)
            {
                if (idx_ < 0 || idx_ >= _seqShowdown.Length)
                {
                    return null;
                }
                
                if (_seqShowdown[idx_] != null)
                {
                    _seqShowdown[idx_].Kill();
                    _seqShowdown[idx_] = null;
                }
                _seqShowdown[idx_] = DOTween.Sequence();
                return _seqShowdown[idx_];
            }
            return null;
        }

        private bool IsActive()
        {
            return gameObject.activeSelf;
        }

        public SplashSystemBehaviour Splash => _splash;

        /// <summary>
        /// The order of the steps matters. The gc key is taken from TableInfo first, then the
        /// location container is laid out, and only then is the recommendation emoji repositioned,
        /// because it reads the local seat location the container has just built.
        /// </summary>
        public virtual void Initialize(TableInfo tableInfo_)
        {
            _tableInfo = tableInfo_;

            SetGCKey(_tableInfo.GetGCKey());

            // The scale stays 1 when the DataManager has no DisplayInfo table, so the layout falls
            // back to its unscaled size.
            float resize_value = 1f;
            DataManager.DisplayInfo display_info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
            if (display_info != null)
            {
                resize_value = display_info.GetTableScale(App.IsHorizontal());
            }
            _locationContainer.Initialize(_tableInfo.GetSeatRingType(), _tableInfo.GetGame(), resize_value);
            _recommand_emoji_parent_obj.Reposition(_locationContainer.GetMyLocation().transform, GetTableInfo().GetGame());

            SetTableInfo(_tableInfo);
            _splash.Initialize(this);
            // Sized by max seat so InitShowdownDOTweenSequence accepts exactly the indices 0 to
            // max seat minus 1; calling Initialize again replaces the array with empty slots.
            _seqShowdown = new Sequence[_tableInfo.GetMaxSeat()];
            SetTableBG();
        }
        /// <summary>
        /// InitLoading reads _tableInfo, so this Unity callback relies on Initialize having run
        /// before the first frame of this component.
        /// </summary>
        public virtual void Start()
        {
            var display_info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
            _tableUI.UpdateSize(display_info, App.IsHorizontal());
            if (_goLoading.IsAssigned())
            {
                // Only in the vertical layout is the loading background widened to the scaled
                // table width, with a height delta of 0. For example, a scale of 0.9 and a table
                // width of 1000 give a width of 900.
                if (display_info != null && App.IsHorizontal() == false)
                {
                    _goLoading.Bg.GetComponent<RectTransform>().sizeDelta = new Vector2(display_info.GetTableScale(App.IsHorizontal()) * _tableUI.TableWidth, 0);
                }
                _goLoading.InitLoading(_tableInfo);
            }
        }

        private int[] seat_my_pos_idx = new int[8] { 0, 1, 1, 2, 2, 2, 3, 3 };

        [Space]
        protected Reservation<pk_encoder> _packetReservation = new Reservation<pk_encoder> ();

        protected float _ping_time_gab = 1f;

        /// <summary>
        /// While the object is enabled it listens for the DisplayChipBB signal, and disabling it
        /// disconnects the listener, so hidden tables do not redraw chips.
        /// </summary>
        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }
        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// The same callback is passed both times: true connects it and false disconnects it.
        /// </summary>
        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.DisplayChipBB, this.callback_signalDisplayChipBB);
        }

        /// <summary>
        /// The signal parameter is ignored; the signal only triggers the virtual DisplayChipBB,
        /// which does nothing in this base class.
        /// </summary>
        private void callback_signalDisplayChipBB(HSVariant vParam)
        {
            DisplayChipBB();
        }
        public virtual void DisplayChipBB() { }

        /// <summary>
        /// Stops animations on the seat, dealer-mark and tooltip controllers; RefreshGame and
        /// SetAppPause call this before they redraw or pause.
        /// </summary>
        public virtual void ClearAllAni()
        {
            _playerSeatController.ClearAllAni();
            _dealerMarkController.ClearAllAni();
            _toolTipController.ClearAllAni();
        }
        // 테이블 나갈때 (서버통신으로 용도 구분)
        public void ProcessLeaveTable()
        {
            // When the table asks for a confirmation, a Yes/No box is queued whose callback is
            // OnConfirmCloseTableMessageBox. Otherwise the same method is called at once with Yes,
            // so both paths end in CloseTable.
            if(_tableInfo.IsMsgPopupExit())
                _tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_exit_table_popup"), LazySingleton<LocalizationService>.Instance.GetTextByKey("info_exit_table").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_exit"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), new OnCloseMessageBox(OnConfirmCloseTableMessageBox), null, E_MESSAGEBOX_Size.Small);
            else
                OnConfirmCloseTableMessageBox(E_BUTTON_TYPE.Yes);
        }
        
        // 열린 팝업 닫기
        public void CloseAllPopup()
        {
            // Clears the popup queue for this gc key, then closes system popups and this table's
            // own popups for the same tour and table number, so nothing stays open for a table
            // that is leaving.
            FSMonoSingleton<PopupManager>.Instance.Seq.Clear(_tableInfo.GetGCKey());
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups(_tableInfo.get_tour_no(), _tableInfo.GetTableNo());
            GetTablePopupController().ClosePopups(_tableInfo.get_tour_no(), _tableInfo.GetTableNo());
        }

        /// <summary>
        /// Only Yes closes the table; any other button leaves it open, and callback_data_ is not
        /// read.
        /// </summary>
        public void OnConfirmCloseTableMessageBox(E_BUTTON_TYPE returnCode, object callback_data_ = null)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
            {
                CloseTable();
            }
        }

        /// <summary>
        /// Popups are closed synchronously before the coroutine starts, so they are gone before the
        /// close request is sent.
        /// </summary>
        public void CloseTable()
        {
            CloseAllPopup();
            StartCoroutine(DoCloseTable());
        }

        /// <summary>
        /// If TableInfoManager no longer has an entry for this gc key, the coroutine ends without
        /// sending anything. Otherwise it sends the close request, waits 0.2 seconds, and removes
        /// this table from the page UI by gc key.
        /// </summary>
        IEnumerator DoCloseTable()
        {
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableInfo == null)
            {
                yield break;
            }

            LazySingleton<SocketManager>.Instance.Sender.conn_P_Close_REQ(_gc_key);
            yield return new WaitForSeconds(0.2f);
            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().RemoveTableByGCKey(_gc_key);
        }

        public void ShowTounamentButton()
        {
            // on_yn is true for every game type that is not a ring game, so the multi-table
            // tournament button shows for tournament tables.
            bool on_yn = ModuleGameType.IsRing(_tableInfo.GetSINo()) ? false : true;
            MultiTableButtons2 multi_table_btn = FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn();
            if (multi_table_btn != null)
                multi_table_btn.TournamentButtonActive(on_yn);

            if (_detail_info_popup_btn != null)
                _detail_info_popup_btn.SetActive(true);
        }

        /// <summary>
        /// Clearing animations, repainting the background and retrying queued popups happen even
        /// while disconnected. The seat, stage, dealer, buy-in and auto-start displays are
        /// refreshed only when the session check does not return false. A null session yields null
        /// from the ?. call, which is not equal to false, so the refresh continues in that case.
        /// </summary>
        public virtual void RefreshGame()
        {
            ClearAllAni();
            SetTableBG();

            FSMonoSingleton<PopupManager>.Instance.Seq.TryShow_AllDepth(_tableInfo.GetGCKey());

            // 연결이 끊어져 있으면 return
            if (_tableInfo.GetSession()?.IsConnected(true) == false)
            {
                return;
            }

            _playerSeatController.UpdateSeatInfoAll();

            DisplayStageNo();
            DisplayDealerButton();
            DisplayAuthorizedBuyinButton(); // 바이인 승인
            DisplayAutoStartButton();
        }

        /// <summary>
        /// The dealer button is redrawn because its display index depends on the seat arrangement,
        /// and chat emojis are moved from the previous arrangement prev_arrange_ to the current
        /// one.
        /// </summary>
        public virtual void RotateTable(int prev_arrange_)
        {
            DisplayDealerButton();
            _chatEmojiController.ConvertSeat(prev_arrange_, _tableInfo.GetArrangeSeat());
        }

        /// <summary>
        /// Queued popups are retried only when this table's gc index is the active one in the page
        /// UI; the base version does not read next_yn_.
        /// </summary>
        public virtual void RefreshByTabChange(bool next_yn_) 
        {
            if (FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex == _tableInfo.GetGCIndex())
            {
                FSMonoSingleton<PopupManager>.Instance.Seq.TryShow_AllDepth(_tableInfo.GetGCKey());
            }
        }

        public virtual void ClearRoundEnd()
        {
        }
        /// <summary>
        /// Resets the seat, dealer-mark and tooltip controllers for the next stage, then kills the
        /// per-seat showdown sequences while keeping their array.
        /// </summary>
        public virtual void ClearStageEnd()
        {
            _playerSeatController.ClearStageEnd();

            _dealerMarkController.ClearStageEnd();

            _toolTipController.ClearStageEnd();

            ClearShowdownDOTweenSequence();
        }

        public void SetTableBG()
        {
            _tableUI.UpdateView(_tableInfo);
        }

        /// <summary>
        /// Turns the async flag off for this gc key in the socket manager's command layer.
        /// </summary>
        public void CallbackDOTweenSequenceEnd()
        {
            LazySingleton<SocketManager>.Instance.Command.SetAsync(_gc_key, false);
        }

        /// <summary>
        /// Stage 0 leaves the label as it was. Otherwise it reads tour/table(#stage), gc_key = key;
        /// for example tour 3, table 12, stage 45 and key 999 give "3/12(#45), gc_key = 999".
        /// </summary>
        public void DisplayStageNo()
        {
            if (_tableInfo.GetStageNo() == 0 )
                return;

            if (_textStageNo != null)
            {
                _textStageNo.text = $"{_tableInfo.get_tour_no()}/{_tableInfo.GetTableNo()}(#{_tableInfo.GetStageNo()}), gc_key = {_tableInfo.GetGCKey()}";
            }
        }
        // 바이인 승인 버튼 처리
        public void DisplayAuthorizedBuyinButton()
        {
            //탭이 아닌 뷰모드에서는 버튼이 없다.
            if (!App.IsHorizontal())
            {
                //바이인 오소라이즈 버튼 색상 업데이트
                FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().UpdateAuthorizationBtn(GetTableInfo().GetGCIndex());
            }

            // show_yn starts false, so any case the branches below do not handle hides the button.
            bool show_yn = false;
            // Without club data the method returns before touching the button, so the button keeps
            // whatever state it had before.
            if(_tableInfo._club_data_info == null)
            {
                return;
            }
            // 자동승인 상태일 경우에는 버튼을 보여주지 않고, 핸드히스토리의 기록만으로 남겨둡니다.
            if (_tableInfo._club_data_info.authorized_buyin_on)
            {
                // A club union value of 0 means the club role decides: ring tables show the button
                // to a master or manager. Otherwise ring tables show it when IsCanMakeUnionGame
                // allows.
                if (LazySingleton<ClubManager>.Instance.get_club_union(_tableInfo.GetClubNo()) == 0)
                    show_yn = ModuleGameType.IsRing(_tableInfo.GetSINo()) && ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_tableInfo.GetClubNo()));
                else
                    show_yn = ModuleGameType.IsRing(_tableInfo.GetSINo()) && _tableInfo.IsCanMakeUnionGame();
            }
            else
            {
                // With authorized buy-in off, the pending flag is cleared, so the exclamation mark
                // below is hidden.
                _tableInfo._buyin_authorization_exist = false;
            }

            if (_goAuthorizedBuyinButton.IsAssigned())
            {
                _goAuthorizedBuyinButton.SetActive(show_yn);
                // The mark is found by child name and follows _buyin_authorization_exist on its
                // own, even while the button itself is hidden.
                Transform exclamation_tf = _goAuthorizedBuyinButton.transform.Find("ExclamationMark");
                if (null != exclamation_tf)
                {
                    exclamation_tf.gameObject.SetActive(_tableInfo._buyin_authorization_exist ? true : false);
                }
            }
        }

        // 자동시작 버튼 처리
        public void DisplayAutoStartButton()
        {
            // The button can show only for non-tournament tables that have club data with both
            // auto_start_player_cnt and expire_time at 0. Even then, IsCanMakeClubGame must allow
            // it.
            bool show_yn = false;
            if (_tableInfo.GetTourType() == tour._e_tour_type.none && _tableInfo._club_data_info != null && _tableInfo._club_data_info.auto_start_player_cnt == 0 && _tableInfo._club_data_info.expire_time == 0)
            {
                show_yn = _tableInfo.IsCanMakeClubGame();
            }
            _auto_start_obj.SetActive(show_yn);
        }

        /// <summary>
        /// There are four cases. Show with manual calls show_manual(true), show without manual
        /// calls show(), hide with manual calls show_manual(false), and hide without manual does
        /// nothing. A null _goLoading makes the whole call a no-op.
        /// </summary>
        public void ShowLoading(bool show_yn_, bool manual_yn_ = false)
        {
            if (_goLoading != null)
            {
                if (show_yn_)
                {
                    if (manual_yn_)
                        _goLoading.show_manual(true);
                    else
                        _goLoading.show();
                }
                else
                {
                    if (manual_yn_)
                        _goLoading.show_manual(false);
                }
            }
        }
        /// <summary>
        /// A table counts as selected when its direct parent object is named "RenderTable".
        /// </summary>
        public bool IsSelected()
        {
            if (transform == null)
                return false;

            if (transform.parent != null && transform.parent.name == "RenderTable")
                return true;
            else
                return false;
        }

        public void DisplayDealerButton()
        {
            // A dealer seat of -1 maps to -1, which matches no mark index, so every mark is
            // hidden. Any other seat is converted to its display position. For example, if
            // ToDisplaySeatIndex returns 2, only mark 2 is turned on.
            int dealer_seat = -1 == _tableInfo.GetDealerSeat() ? -1 : _tableInfo.ToDisplaySeatIndex(_tableInfo.GetDealerSeat());
            List<GameObject> dealer_references = _dealerMarkController.GetDealerMarks();
            for (int i = 0, cnt = dealer_references.Count; i < cnt; i++)
            {
                dealer_references[i].SetActive(dealer_seat == i);
            }
        }

        // 바이인 별도의 팝업으로만 동작
        public void DisplayBuyinAuthorizationRequest()
        {
            // Reads _club_data_info without a null check, so callers need club data present. The
            // popup opens while approval is pending and is closed otherwise.
            TablePopupController table_popup_controller = GetTablePopupController();
            if (table_popup_controller == null)
                return;
            if (_tableInfo._club_data_info.authorized_buyin_waiting_approve == true)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowInGameBuyInAuthRequestPopup(table_popup_controller);
            }
            else
                table_popup_controller.ClosePopup(PopupController.PopupType.InGameBuyInAuthRequestPopup);
        }

        public void StopAllTimeBank()
        {
            // Returns early when the seat controller is unassigned, when TableInfoManager has no
            // entry for the gc key, or when the seat list is null.
            if (!_playerSeatController.IsAssigned()) 
                return;

            TableInfo info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (info == null)
                return;

            List<PlayerSeat> seats = _playerSeatController.GetPlayerSeatList();
            if (seats == null)
                return;

            foreach (var item in seats)
            {
                if (item == null)
                    continue;
                if (item.GetTimeBank() == null)
                    continue;

                // For Holdem and SixPlusHo a seat's time bank is stopped only when the seat has
                // seat info. For other games it is stopped first, and the timer is reset only when
                // seat info exists.
                if (info.GetGame() == _e_game.Holdem || info.GetGame() == _e_game.SixPlusHo)
                {
                    SeatInfo seat = item.GetSeatInfo();
                    if (seat != null)
                    {
                        item.GetTimeBank().Stop();
                        seat.SetTimer(RALVEREL._e_time.none);
                    }
                }
                else
                {
                    item.GetTimeBank().Stop();
                    SeatInfo seat = item.GetSeatInfo();
                    if (seat != null)
                        seat.SetTimer(RALVEREL._e_time.none);
                }
            }

        }

        /// <summary>
        /// Collects the user number of every seat that has seat info and sends them in one label
        /// request. When no seat is occupied, nothing is sent.
        /// </summary>
        public void GetUserLabelInfo()
        {
            List<long> user_no_list = new List<long>();
            List<PlayerSeat> seats = _playerSeatController.GetPlayerSeatList();
            if (seats != null)
            {
                foreach (var item in seats)
                {
                    if (item == null)
                        continue;
                    SeatInfo seat = item.GetSeatInfo();
                    if (seat != null)
                        user_no_list.Add(seat.GetUserInfo().GetUserNo());
                }
            }

            if (user_no_list.Count > 0)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Player_Label_REQ(_gc_key, user_no_list);
            }

        }

        /// <summary>
        /// Redraws user info on every assigned seat whose user number matches, so more than one
        /// matching seat would each be refreshed.
        /// </summary>
        public void UpdatePlayerAvatar(long user_no_)
        {
            foreach (var seat in _playerSeatController.GetPlayerSeatList())
            {
                if (seat.IsAssigned())
                {
                    SeatInfo info = seat.GetSeatInfo();
                    if (info != null && info.GetUserInfo().GetUserNo() == user_no_)
                        seat.DisplayUserInfo();
                }
            }
        }

        /// <summary>
        /// Sends a label request for a single user number, with no check on the value.
        /// </summary>
        public void GetUserLabelInfo(long userNo_)
        {
            List<long> user_no_list = new List<long>();
            user_no_list.Add(userNo_);

            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Player_Label_REQ(_gc_key, user_no_list);
        }

        /// <summary>
        /// The pause state is passed to TableInfo. On pause, animations are cleared and the
        /// non-manual loading overlay is shown; resuming does not hide it here.
        /// </summary>
        public virtual void SetAppPause(bool pause_)
        {
            _tableInfo.SetAppPause(pause_);
            if (pause_ == true)
            {
                ClearAllAni();
                ShowLoading(true);
            }
        }

        /// <summary>
        /// A recommendation arriving while the emoji panel is already shown is dropped rather than
        /// replacing the one on screen.
        /// </summary>
        public void RecommandEmoji(P_Chat_Reco_Emoji_INFO pk_)
        {
            if (_recommand_emoji_parent_obj.gameObject.activeSelf == false)
                _recommand_emoji_parent_obj.Show(_tableInfo.GetGCKey(), pk_);
        }

        /// <summary>
        /// Hides the panel only when it is active, so repeated calls do nothing.
        /// </summary>
        public void RecommandEmojiClose()
        {
            if (_recommand_emoji_parent_obj.gameObject.activeSelf == true)
                _recommand_emoji_parent_obj.Hide();
        }

        #region OnClick Table Bottom Left Button
        // 오른쪽 하단 첫번째
        public virtual bool OnClickMenuButton(Transform transform_)
        {
            // Returns false, with no menu shown, when the table info or popup controller is
            // missing.
            TableInfo info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (info == null)
                return false;      

            TablePopupController popup_ctrl = GetTablePopupController();
            if (popup_ctrl == null)
                return false;

            // A second click on the menu button closes the menu opened for this gc key and returns
            // false, so the button toggles.
            TableMenuPopup menu_popup = (TableMenuPopup)popup_ctrl.GetPopup(PopupController.PopupType.TableMenu);
            if (menu_popup != null)
            {
                if (menu_popup.onGetGCKey() == _gc_key)
                {
                    menu_popup.OnClickClose();
                    return false;
                }
            }

            // With no popups counted for this table the menu opens. With exactly one open, it
            // opens only when the top-most popup is hand history, real-time result or buy-in
            // authorization request, or when no top-most popup is found. With two or more, the
            // click is ignored.
            int cnt = FSMonoSingleton<PopupManager>.Instance.GetTotalPopupCount(info.GetGCIndex());
            if (cnt != 0)
            {
                if (cnt == 1)
                {
                    // 핸드이력보기가 열려있다면 조건 완화
                    BasePopupMonoBehaviour popup = GetTablePopupController().GetTopMostPopup();
                    if (popup.IsAssigned())
                    {
                        PopupController.PopupType type = popup.GetPopupType();
                        if (type != PopupController.PopupType.InGameHandHistoryPopup
                            && type != PopupController.PopupType.InGameRealTimeResultPopup
                            && type != PopupController.PopupType.InGameBuyInAuthRequestPopup)
                            return false;
                    }
                }
                else
                    return false;
            }

            // Returns true only after the click sound plays and the menu popup is requested at
            // transform_.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            FSMonoSingleton<PopupManager>.Instance.ShowTableMenuPopup(popup_ctrl,_gc_key,transform_);

            return true;
        }
        /// <summary>
        /// Toggles the hand history popup: an open one is closed. Otherwise the multi-table and
        /// buy-in authorization system popups and the listed table popups are closed first, and
        /// history opens at the stored stage number.
        /// </summary>
        public void OnClickHandHistoryButton()
        {
            if(null == GetTablePopupController())
            {
                return;
            }
            BasePopupMonoBehaviour popup = GetTablePopupController().GetPopup(PopupController.PopupType.InGameHandHistoryPopup);
            if (popup != null)
            {
                popup.OnClickClose();
                return;
            }
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.AuthoBuyIn_Popup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableHostSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameRealTimeResultPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTopUp);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Tournament_Infomation);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Satellite_Information_Popup);
            FSMonoSingleton<PopupManager>.Instance.ShowHandHistoryPopup(_gc_key, _tableInfo._hand_hst_stage_no);
        }
        /// <summary>
        /// Opens the lobby shop after the click sound; no other popups are closed here.
        /// </summary>
        public void OnClickIngameShopButton()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            FSMonoSingleton<PopupManager>.Instance.ShowLobbyShopPopup();
        }
        /// <summary>
        /// Unlike the other toggles, the open authorization popup is looked up through PopupManager
        /// rather than this table's popup controller. A new one is opened with the gc key, club
        /// number and table number.
        /// </summary>
        public void OnClickAuthorizationButton()
        {
            if (null == GetTablePopupController())
                return;
            BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.AuthoBuyIn_Popup);
            if (popup != null)
            {
                popup.OnClickClose();
                return;
            }
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableHostSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameRealTimeResultPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameHandHistoryPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTopUp);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Tournament_Infomation);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Satellite_Information_Popup);
            FSMonoSingleton<PopupManager>.Instance.ShowRingBuyInAuthPopup(_gc_key, _tableInfo.GetClubNo(), _tableInfo.GetTableNo());
        }
        /// <summary>
        /// No toggle here: the other popups are closed and the top-up popup is requested on every
        /// click.
        /// </summary>
        public void OnClickTopUpButton()
        {
            TablePopupController popup_ctrl = GetTablePopupController();
            if (popup_ctrl == null)
                return;

            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.AuthoBuyIn_Popup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameRealTimeResultPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameHandHistoryPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableHostSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Tournament_Infomation);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Satellite_Information_Popup);
            FSMonoSingleton<PopupManager>.Instance.ShowTopUpPopup(popup_ctrl, _gc_key);
        }
        /// <summary>
        /// A null table info makes this a no-op.
        /// </summary>
        public void OnClickDetailInfoPopupButton()
        {
            if (_tableInfo == null)
            {
                return;
            }

            // For tournaments, the call goes to OnClickTournamentInfomation only when this object
            // is an NHPLOGameTable; other subclasses do nothing.
            if (_tableInfo.IsTour())
            {
                (this as NHPLOGameTable)?.OnClickTournamentInfomation();
            }
            else
            {
                if (null == GetTablePopupController())
                    return;
                // An open real-time result popup is closed and the click ends, so this button
                // toggles that popup.
                BasePopupMonoBehaviour popup = GetTablePopupController().GetPopup(PopupController.PopupType.InGameRealTimeResultPopup);
                if (popup != null)
                {
                    popup.OnClickClose();
                    return;
                }

                // Club data is required, because the popup below reads expire_time and
                // game_length_minute from it.
                if (_tableInfo._club_data_info == null) return;

                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.AuthoBuyIn_Popup);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableHostSetting);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameHandHistoryPopup);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableSetting);
                GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTopUp);
                GetTablePopupController().ClosePopup(PopupController.PopupType.Tournament_Infomation);
                GetTablePopupController().ClosePopup(PopupController.PopupType.Satellite_Information_Popup);

                // SixPlusHo uses the localized ante label filled with the small blind and the
                // ante. Other games use SB/BB with the ante in parentheses when it is not 0. If
                // DisplayGameChip renders 1, 2 and 0.5, the result is "1/2(0.5)", or "1/2" when
                // the ante is 0.
                string ante_blind;
                if (ModuleGameType.ToGame(_tableInfo.GetSINo()) == _e_game.SixPlusHo)
                {
                    ante_blind = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_btb_ante"),
                        GlobalFunction.DisplayGameChip(_tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetSmallBlind()),
                        GlobalFunction.DisplayGameChip(_tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetAnte()));
                }
                else
                {
                    ante_blind = string.Format("{0}/{1}{2}",
                        GlobalFunction.DisplayGameChip(_tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetSmallBlind()),
                        GlobalFunction.DisplayGameChip(_tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind()),
                        _tableInfo.GetAnte() == 0 ? "" : string.Format("({0})", GlobalFunction.DisplayGameChip(_tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetAnte()))
                        );
                }

                FSMonoSingleton<PopupManager>.Instance.ShowRealTimeResultPopup(
                    GetTablePopupController(),
                    _gc_key,
                    _tableInfo.GetClubNo(),
                    _tableInfo.IsTour(),
                    _tableInfo.GetName(),
                    ante_blind,
                    _tableInfo.GetSINo(),
                    GlobalFunction.GetRestrictionString(_tableInfo),
                    _tableInfo._club_data_info.expire_time,
                    _tableInfo._club_data_info.game_length_minute);
            }
        }

        /// <summary>
        /// Sends the club game start request for this gc key; the button's visibility comes from
        /// DisplayAutoStartButton.
        /// </summary>
        public void OnclickAutoStartButton()
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Club_Game_Start_REQ(_gc_key);
        }
        #endregion

        #region EVENT TOUR ARROW
        public void OnPointerEnterTourSemiInfo()
        {
        }
        public void OnPointerExitTourSemiInfo()
        {
        }
        #endregion

        #region Table Setting

        /// <summary>
        /// In multi-process mode the other popups are left open; the table setting popup is
        /// requested in both modes.
        /// </summary>
        public void OnClickTableGameSetting()
        {
            if(!App.IsMultiProcess())
            {
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.AuthoBuyIn_Popup);
                // 자신을 제외한 모든 팝업을 지워준다
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableHostSetting);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameRealTimeResultPopup);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameHandHistoryPopup);
                GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTopUp);
                GetTablePopupController().ClosePopup(PopupController.PopupType.Tournament_Infomation);
                GetTablePopupController().ClosePopup(PopupController.PopupType.Satellite_Information_Popup);

            }
            FSMonoSingleton<PopupManager>.Instance.ShowTableSettingPopup(_gc_key);
        }

        public void OnClickHostSetting()
        {
            // Nothing happens when TableInfoManager has no entry for the gc key. Game types that
            // are neither ring, MTT nor SNG close the other popups but show no host setting popup.
            TableInfo tableinfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableinfo != null)
            {
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.AuthoBuyIn_Popup);
                // 자신을 제외한 모든 팝업을 지워준다
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameRealTimeResultPopup);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameHandHistoryPopup);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableSetting);
                GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
                GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTopUp);
                GetTablePopupController().ClosePopup(PopupController.PopupType.Tournament_Infomation);
                GetTablePopupController().ClosePopup(PopupController.PopupType.Satellite_Information_Popup);

                // Ring and MTT null-check _club_data_info and GetTourDataInfo before reading
                // their fields.
                if (ModuleGameType.IsRing(tableinfo.GetSINo()))
                    FSMonoSingleton<PopupManager>.Instance.ShowTableHostSettingPopup(TableCommonFuction.GetTablePopupControllerByGCKey(_gc_key), _gc_key, tableinfo._club_data_info == null ? 0 : tableinfo._club_data_info.expire_time);
                else if (ModuleGameType.IsMtt(tableinfo.GetSINo()))
                {
                    // Missing club data leaves authorization off, and missing tour data gives a
                    // pin flag of false and a multiday day of 0.
                    bool authorization_use_mtt = false;
                    if (tableinfo._club_data_info != null)
                        authorization_use_mtt = tableinfo._club_data_info.authorized_buyin_on;
                    bool pin_of_top_yn = false;
                    var info = tableinfo.GetTourDataInfo();
                    if (info != null)
                        pin_of_top_yn = info.pin_of_top;
                    // When the game-start notification is absent, both the start time and the
                    // registration start time are passed as 0.
                    FSMonoSingleton<PopupManager>.Instance.ShowHostSettingPopup_Mtt(false, tableinfo.get_tour_no(), _gc_key, tableinfo.GetClubNo(), tableinfo._tour_gamestart_noti == null ? 0 : tableinfo._tour_gamestart_noti.time_start,
                        tableinfo._tour_gamestart_noti == null ? 0 : tableinfo._tour_gamestart_noti.time_reg_start, tableinfo.GetTourState(),
                        authorization_use_mtt,
                        info == null ? 0 : info.multiday_step.GetDay(),
                        pin_of_top_yn);
                }
                else if (ModuleGameType.IsSng(tableinfo.GetSINo()))
                {
                    // SNG passes the buy-in authorization flag and the tour's auto-create flag,
                    // each false when its data is missing.
                    bool authorization_use_sng = false;
                    bool auto_start = false;

                    if (tableinfo._club_data_info != null)
                        authorization_use_sng = tableinfo._club_data_info.authorized_buyin_on;
                    var tour_info = tableinfo.GetTourDataInfo();
                    if (tour_info != null)
                        auto_start = tour_info.sng_auto_create_yn;
                    FSMonoSingleton<PopupManager>.Instance.ShowHostSettingPopup_Sng(false, tableinfo.get_tour_no(), _gc_key, tableinfo.GetClubNo(), tableinfo.GetTourState(), authorization_use_sng, auto_start);
                }
            }
        }
        #endregion
    }
}
