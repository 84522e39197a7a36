/*
 * Drives the display of one poker table: server packets reach the Draw_P_* handlers, which update
 * the shared table data in _tableInfo and pass the visual work to the seat, chips, card, input,
 * notice and popup controllers. Handlers that animate usually call InitDOTweenSequence, append
 * their steps to that one DOTween sequence, close it with CallbackDOTweenSequenceEnd and then call
 * Command.SetAsync with this table's key. Initialize must run before any handler, because it binds
 * every controller to this table. RefreshGame rebuilds the whole view from _tableInfo once table
 * data arrives. RemainResultPots precomputes how much each pot still holds while
 * Draw_P_Result_INFO pays it out board by board and pot by pot.
 */
using DG.Tweening;
using RALVEREL.gcd;
using RALVEREL.tour;
using hs_network;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace RALVEREL
{
    using Localization;
    using Util;

    /// <summary>
    /// Table view that extends GameTable. The inherited members _tableInfo, _playerSeatController,
    /// _gc_key, _packetReservation, _splash and the base lifecycle hooks are used throughout, and
    /// the overrides below add the controllers declared here to each hook.
    /// </summary>
    public class NHPLOGameTable : GameTable
    {
        /// <summary>
        /// Only one of the two information panels is filled at a time. DisplayInfo deactivates
        /// both, then fills the one that matches whether the table's SINo marks a ring game.
        /// </summary>
        [Header("Info")]
        [SerializeField] private TournamentInfomationPanel _tournamentInfomationPanel;
        [SerializeField] private RingInformationPanel _ringInformationPanel;
        /// <summary>
        /// Used only in vertical layout; DisplayInfo deactivates it whenever App.IsHorizontal() is
        /// true.
        /// </summary>
        [SerializeField] private CenterInfo _centerInfo;


        //RIT
        [Header("DOAnimation")]
        [SerializeField] private RITDotweenAnimation _rit;
        /// <summary>
        /// _rit, above, animates live results in Draw_P_RIT_Result_INFO, and while it holds result
        /// info the main pot stays hidden. _aii receives the club number, this table, the seat
        /// group and the seat count in Initialize, is cleared at round and stage ends, and plays
        /// payout effects.
        /// </summary>
        [SerializeField] private AIIDotweenAnimation _aii;

        /// <summary>
        /// Receives blind, table state, time bank and timer packets through ResDataInfo after Init
        /// has given it the table info.
        /// </summary>
        [Header("Controller")]
        [SerializeField] private StraddleControls _straddleControls;
        [SerializeField] private CardDealingController _cardDealingController;
        [SerializeField] private CommunityCardController _communityCardController;
        [SerializeField] private ChipsController _chipsController;
        /// <summary>
        /// Serialized, but Initialize replaces it with the NHPLOInputController found among this
        /// object's children, so the component in the hierarchy is the one used.
        /// </summary>
        [SerializeField] private NHPLOInputController _inputController;
        /// <summary>
        /// Played from Draw_P_Ante_INFO when the hand is flagged as a bomb pot, and cleared at
        /// every stage end.
        /// </summary>
        [SerializeField] private BombPotController _bombPotController;


        /// <summary>
        /// Optional. Initialize toggles it only when it is assigned, so it is visible exactly on
        /// tournament tables.
        /// </summary>
        [SerializeField] private GameObject _tournament_info_obj = null;
        /// <summary>
        /// Activated by Draw_P_Table_Data_INFO only when the table's game option is allin.
        /// </summary>
        [SerializeField] private GameObject _allin_tour_msg;
        /// <summary>
        /// Shows the break, hand-for-hand, stand-by, multi-day and blind level notices.
        /// FormerlySerializedAs keeps values that were saved under the older field name.
        /// </summary>
        [FormerlySerializedAs("_messageNotice")]
        [SerializeField] private TableNoticeController _tableNotice;



        /// <summary>
        /// Throttles FixedUpdate. DisplayInfo(true) runs only when this timer reports ready on its
        /// 0.5 second interval, and SetNow then restarts the wait.
        /// </summary>
        private DateTimer _infoUpdateTime = new DateTimer(0.5f, true, true);
        /// <summary>
        /// Kept and reused across hands. Draw_P_Result_INFO refills it before it queues the
        /// payouts, so each pot label can be set to what remains after a given payout.
        /// </summary>
        private RemainResultPots _remainResultPots = new RemainResultPots();
        #region Getter / Setter
        public ChipsController GetChipsController() { return _chipsController; }

        public NHPLOInputController GetNHPLOInputController() { return _inputController; }

        /// <summary>
        /// The squeeze popup is owned by the community card controller, so this only forwards the
        /// question.
        /// </summary>
        public bool IsOpenSqueezePopup() => _communityCardController.IsOpenSqueezePopup();
        #endregion

        #region Override
        /// <summary>
        /// The base class asks for the point that cards fly from; the dealing controller owns that
        /// transform.
        /// </summary>
        public override Transform GetCardMoveOriginTf()
        {
            return _cardDealingController.GetCardMoveOriginTf();
        }

        /// <summary>
        /// The loading overlay shown here stays up until Draw_P_Table_Data_INFO calls
        /// ShowLoading(false, true) once table data has arrived.
        /// </summary>
        public override void Start()
        {
            base.Start();

            ShowLoading(true, true);

            DisplaySwipeGuide();
        }

        /// <summary>
        /// The base initialization runs first. Each controller then receives this table as its
        /// owner, so packet handlers that reach these controllers depend on this method having run.
        /// </summary>
        public override void Initialize(TableInfo tableInfo_)
        {
            base.Initialize(tableInfo_);

            //
            _inputController = GetComponentInChildren<NHPLOInputController>();
            // The GC key and Parent have to be set before any handler drives the input controller,
            // since its buttons act for the table identified by that key.
            _inputController.SetGCKey(tableInfo_.GetGCKey());
            _inputController.Parent = this;

            //
            DataManager.SeatRingType ringTy = tableInfo_.GetSeatRingType();
            int holeCardCount = CardDefine.GetHoleCardCount(tableInfo_.GetGame());
            // The seat count comes from the table's seat ring type and goes to _aii together with
            // the seat group from the location container.
            int seatCount = TableCommonFuction.GetSeatCount(ringTy);

            //
            _cardDealingController.Initialize(this);
            _communityCardController.Initialize(this);
            //
            _chipsController.Initialize(this);
            _dealerMarkController.Initialize(this);
            _playerSeatController.Initialize(this);
            _toolTipController.Initialize(this);
            _chatEmojiController.Initialize(this);

            // Reads the club number from the inherited _tableInfo, while the other calls in this
            // method use tableInfo_ directly.
            _aii.Initialized(_tableInfo.GetClubNo(), this, _locationContainer.SeatGroup, seatCount);

            ShowTounamentButton();
            // The tournament info object is optional; when assigned it is shown only for
            // tournament tables.
            if (_tournament_info_obj.IsAssigned())
            {
                _tournament_info_obj.SetActive(tableInfo_.IsTour());
            }

            _straddleControls.Init(tableInfo_);
        }

        /// <summary>
        /// Full redraw from _tableInfo. Chat bubbles, _aii effects, dealing state and the info
        /// panels are reset first. Everything after that runs only when the session has not
        /// reported itself disconnected: pots, board cards, input mode, seats, win marks, labels,
        /// the main pot, comeback buttons, tournament popups, VPIP and the break notice.
        /// </summary>
        public override void RefreshGame()
        {
            base.RefreshGame();

            _chatEmojiController.HideAll();

            _aii.OnStageClear();

            _cardDealingController.Refresh();

            DisplayInfo(true);

            // The null-conditional chain yields null when _tableInfo or its session is null, and
            // false == null is false. The method therefore returns only when a session exists and
            // IsConnected() returns false; a missing session carries on with the redraw.
            if (false == _tableInfo?.GetSession()?.IsConnected())
            {
                return;
            }

            _chipsController.DisplayMainPot();
            _chipsController.Refresh();

            if (null != _communityCardController)
            {
                _communityCardController.Refresh();
            }

            // The input controller's sit-down or stand-up mode follows whether my player is at the
            // table. After sit-down its state is refreshed from the table.
            if (null != _inputController)
            {
                if (_tableInfo.IsMyPlayerInTable())
                {
                    _inputController.OnSitDown(_tableInfo.IsTour());
                    _inputController.Refresh(_tableInfo);
                }
                else
                {
                    _inputController.OnStandUp();
                }

                // In horizontal layout the sit-out and straddle buttons are reinitialised, but
                // only when my seat info exists.
                if (App.IsHorizontal())
                {
                    if (_tableInfo?.GetMySeatInfo() != null)
                    {
                        _inputController.GetBtnSitout().InitData(_gc_key, _tableInfo);
                        _inputController.GetBtnStraddle().InitData(_gc_key, _tableInfo);
                    }
                }
            }

            _playerSeatController.Refresh();
            // by_refresh_ true redraws the winner highlights without playing the win sound.
            DisplayWinImageAll(true);

            GetUserLabelInfo();

            #region Main Pot
            // The main pot shows only when the state is neither CO_STATE_NONE nor
            // CO_STATE_START_TIME and _rit holds no result info. With two boards it moves to the
            // two-board position. Draw_P_RIT_Result_INFO and Draw_P_Table_State_INFO apply the
            // same test.
            bool isActiveMainPot = (_tableInfo.GetState() != _e_table_state_t.CO_STATE_NONE) && (_tableInfo.GetState() != _e_table_state_t.CO_STATE_START_TIME) && (null == _rit.GetRITResultInfo());
            if (isActiveMainPot)
            {
                _chipsController.ShowMainPot();
                _chipsController.UpdatePosMainPot(_tableInfo.BoardCount == 2);
            }
            else
            {
                _chipsController.HideMainPot();
            }
            #endregion

            #region // Imback Button
            // Restores each occupied seat's comeback button from its SD_SITOUT flag. The real seat
            // index is passed because ShowIamBackBtn converts it to a display index.
            foreach (PlayerSeat item in _playerSeatController.GetPlayerSeatList())
            {
                if (null != item.GetSeatInfo())
                {
                    ShowIamBackBtn(item.GetSeatInfo().GetRealSeatIndex(), item.GetSeatInfo().GetState(_e_seat_state_t.SD_SITOUT));
                }
            }
            #endregion

            RefreshTournamentPopup();

            DisplayVPIPAll();

            // During a break, the notice counts down to the deadline that GlobalTimeManager
            // derives from the break end time.
            if (_tableInfo.IsBreakTime())
            {
                _tableNotice.SetNoticeType(TableNoticeController.MessageNoticeType.BreakTime, GlobalTimeManager.GetSVDeadLine(_tableInfo.GetBreakEndTime()));
            }
        }

        /// <summary>
        /// Seat views keep their screen positions. Before the base rotation runs, each one is given
        /// the SeatInfo that now maps to its display index. Seats, chips and VPIP are then redrawn
        /// for the new mapping.
        /// </summary>
        public override void RotateTable(int prev_arrange_)
        {
            foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
            {
                if (null == playerSeat) continue;

                playerSeat.SetSeatInfo(_tableInfo.GetSeatInfoDisplaySeatIndex(playerSeat.GetDisplayIndex()));
            }

            base.RotateTable(prev_arrange_);

            _playerSeatController.Refresh();
            _chipsController.Refresh();

            DisplayVPIPAll();
        }

        /// <summary>
        /// Brings tournament popups in line with the current table state after a refresh.
        /// </summary>
        private void RefreshTournamentPopup()
        {
            if (_tableInfo.IsTournamentStart())
            {
                GetTablePopupController().ClosePopup(PopupController.PopupType.MessageNotice_PreStart);
            }

            // Looks up the buy-in authorization popups registered under GC key -1. Only the first
            // one whose tournament number matches this table is closed, and the loop stops there.
            List<BasePopupMonoBehaviour> popupList = FSMonoSingleton<PopupManager>.Instance.GetPopupsByGCKey(PopupController.PopupType.Tournament_BuyInAuthorizationAccept, -1);
            for (int i = 0; i < popupList.Count; i++)
            {
                if (((BuyInAuthorizationAcceptPopup)popupList[i]).GetTourNo() == _tableInfo.get_tour_no())
                {
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(popupList[i]);
                    break;
                }
            }

            // The pre-start notice is reopened only when a start notification exists, says the
            // game has not started, and carries a positive time_start.
            if (_tableInfo._tour_gamestart_noti != null && !_tableInfo._tour_gamestart_noti.isStart &&
                _tableInfo._tour_gamestart_noti.time_start > 0)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMessageNoticePreStart(GetTablePopupController(), _gc_key, _tableInfo._tour_gamestart_noti.time_start);
            }
        }

        public override void RefreshByTabChange(bool next_yn_)
        {
            base.RefreshByTabChange(next_yn_);

            _communityCardController.RefreshByTabChange(next_yn_);
        }

        /// <summary>
        /// Draw_P_Table_State_INFO calls this for every state below CO_STATE_END, so round-level
        /// chip, input and _aii state is reset between betting rounds.
        /// </summary>
        public override void ClearRoundEnd()
        {
            base.ClearRoundEnd();

            _chipsController.ClearRoundEnd();

            _inputController.ClearRoundEnd();

            _aii.ClearRoundEnd();
        }

        /// <summary>
        /// Draw_P_Stage_No_INFO calls this first. It resets board cards, chips, input and the bomb
        /// pot, clears _rit data and clears _aii effects before the next stage.
        /// </summary>
        public override void ClearStageEnd()
        {
            base.ClearStageEnd();

            _communityCardController.ClearStageEnd();

            _chipsController.ClearStageEnd();

            _inputController.ClearStageEnd();

            _bombPotController.ClearStageEnd();
            _rit.ClearData();

            _aii.OnStageClear();
        }

        public void RefleshSidePot()
        {
            _chipsController.DisplaySidePot();
        }
        #endregion

        #region _P_EVENT
        /// <summary>
        /// Deals hole cards on the main sequence.
        /// </summary>
        public void Draw_P_PCard_INFO(gcs_co.P_PCard_INFO pk_)
        {
            InitDOTweenSequence();

            // The count defaults to 2 when no seat card list arrived. Otherwise the first seat's
            // card count is passed to the dealing controller; a first entry holding 4 cards, for
            // example, gives a count of 4.
            int card_count = 2;
            if (0 != pk_.seatPCardList.Count)
            {
                card_count = pk_.seatPCardList[0].rPCards.cards.Count;
            }

            float wait = 0f;
            // PlayHoleCardDealing appends the dealing tweens and returns whether anything was
            // queued. OnEndDealing, the end callback and SetAsync are added only when it returns
            // true; when it returns false the handler does nothing further.
            if (_cardDealingController.PlayHoleCardDealing(card_count, _tableInfo, GetDOTweenSequence(), ref wait))
            {
                GetDOTweenSequence().AppendCallback(() =>
                {
                    _cardDealingController.OnEndDealing(card_count, _tableInfo);
                });
                GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

                LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
            }
        }

        /// <summary>
        /// The main pot is first repositioned for the board count.
        /// </summary>
        public void Draw_P_BCard_INFO(gcs_co.P_BCard_INFO pk_)
        {
            if(_chipsController.IsAssigned())
            {
                _chipsController.UpdatePosMainPot(_tableInfo.BoardCount == 2);
            }

            if (_communityCardController.IsAssigned())
            {
                // The table state at arrival picks the street. CO_STATE_BET_SECOND deals the flop,
                // CO_STATE_BET_THIRD the turn and CO_STATE_BET_LAST the river. Any other state
                // deals nothing, and each branch closes the sequence only when its dealing call
                // queued tweens.
                if (_e_table_state_t.CO_STATE_BET_SECOND == _tableInfo.GetState())
                {
                    InitDOTweenSequence();
                    if (_communityCardController.FlopCardDealing(GetDOTweenSequence()))
                    {
                        GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

                        LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                    }
                }
                else if (_e_table_state_t.CO_STATE_BET_THIRD == _tableInfo.GetState())
                {
                    InitDOTweenSequence();
                    if (_communityCardController.TurnCardDealing(GetDOTweenSequence()))
                    {
                        GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

                        LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                    }
                }
                else if (_e_table_state_t.CO_STATE_BET_LAST == _tableInfo.GetState())
                {
                    // When a squeeze command is pending, the river is not dealt by animation; the
                    // squeeze is ended instead.
                    if (!_communityCardController.ExistSqueezeCmd())
                    {
                        InitDOTweenSequence();
                        if (_communityCardController.RiverCardDealing(GetDOTweenSequence()))
                        {
                            GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

                            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                        }
                    }
                    else
                    {
                        _communityCardController.EndSqueeze();
                    }
                }
            }
        }

        /// <summary>
        /// RES (서버 로직으로 인해 RES에 해당되지만 INFO 형태로 처리)
        /// </summary>
        public void Draw_P_Show_Rabbit_Card_RES(gcs_co.P_Show_Rabbit_Card_CMD pk_)
        {
            // The packet is handled here in the way an INFO packet would be, as its summary notes.
            if (null == _communityCardController)
            {
                return;
            }

            // The card count of the first rabbit entry picks the street: 3 cards set up the flop,
            // 2 the turn, 1 the river. Other counts are ignored.
            int card_count = pk_.rabbitCardList[0].cardList.Count;

            switch (card_count)
            {
                case 3: _communityCardController.FlopCardRabbitHunt_Set(this, card_count); break;
                case 2: _communityCardController.TurnCardRabbitHunt_Set(this, card_count); break;
                case 1: _communityCardController.RiverCardRabbitHunt_Set(this, card_count); break;
            }
        }

        /// <summary>
        /// Sends the show request, then plays the same 3, 2 and 1 card mapping on the rabbit-hunt
        /// sequence rather than the main one. The end callback and SetAsync follow only when the
        /// controller queued tweens.
        /// </summary>
        public void Show_Rabbit_Card_Play(int card_count_)
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Show_Rabbit_Card_REQ(_tableInfo.GetGCKey(), 0);

            if (null != _communityCardController)
            {
                if (3 == card_count_)
                {
                    InitDOTweenSequence_RabbitHunt();
                    if (_communityCardController.FlopCardRabbitHunt_Play(GetDOTweenSequence_RabbitHunt()))
                    {
                        GetDOTweenSequence_RabbitHunt().AppendCallback(CallbackDOTweenSequenceEnd);

                        LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                    }
                }
                else if (2 == card_count_)
                {
                    InitDOTweenSequence_RabbitHunt();
                    if (_communityCardController.TurnCardRabbitHunt_Play(GetDOTweenSequence_RabbitHunt()))
                    {
                        GetDOTweenSequence_RabbitHunt().AppendCallback(CallbackDOTweenSequenceEnd);

                        LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                    }
                }
                else if (1 == card_count_)
                {
                    InitDOTweenSequence_RabbitHunt();
                    if (_communityCardController.RiverCardRabbitHunt_Play(GetDOTweenSequence_RabbitHunt()))
                    {
                        GetDOTweenSequence_RabbitHunt().AppendCallback(CallbackDOTweenSequenceEnd);

                        LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds my own hand description for my status panel. Without my seat info nothing is
        /// shown.
        /// </summary>
        public void Draw_P_CardHand_INFO(gcs_co.P_CardHand_INFO pk)
        {
            var seatInfo = _tableInfo?.GetMySeatInfo();
            if (null == seatInfo)
            {
                return;
            }

            int handCount = 0;
            string handName = string.Empty;

            _e_game gameType = _tableInfo.GetGame();
            // Hi-Lo games always report two hands, built from board 0 with MakeHandString_HiLo.
            if (ModuleGameType.IsHiLo(gameType))
            {
                handCount = 2;

                handName = ModuleHand.MakeHandString_HiLo(seatInfo.GetHoleCards(), _tableInfo.GetCommunityCards(0), pk.roundCardHands[0].cardHands);
            }
            else if (pk.handCnt == 1)
            {
                // With a single hand, a hand that IsWeekHand accepts leaves the name empty, so the
                // panel gets an empty label with count 1.
                handCount = 1;

                if (false == ModuleHand.IsWeekHand(pk.roundCardHands[0].cardHands[0].handResult, gameType))
                {
                    handName = ModuleHand.MakeHandString(seatInfo.GetHoleCards(), _tableInfo.GetCommunityCards(0), pk.roundCardHands[0].cardHands);
                }
            }
            else if (pk.handCnt > 1)
            {
                // With several boards there is one line per board, tagged by ToNBoard with a
                // 1-based board number; two boards give two lines, trimmed of the final newline. A
                // blank string for any board clears the builder and stops the loop, so the result
                // is either every board or nothing.
                handCount = pk.handCnt;

                var handBuilder = new StringBuilder();

                foreach (var p in pk.roundCardHands)
                {
                    string hand = ModuleHand.MakeHandString(seatInfo.GetHoleCards(), _tableInfo.GetCommunityCards(p.handIdx), pk.roundCardHands[p.handIdx].cardHands);

                    if (string.IsNullOrWhiteSpace(hand))
                    {
                        handBuilder.Clear();
                        break;
                    }

                    handBuilder.AppendLine(ModuleHand.ToNBoard(hand, p.handIdx + 1));
                }

                handName = handBuilder.ToString().Trim();
            }

            // When handCnt is 0 and the game is not Hi-Lo, an empty name with count 0 is sent.
            _playerSeatController.GetPlayerSeat(seatInfo.GetDisplaySeatIndex())?.GetPlayerStatusPanel()?.DisplayHand(handName, handCount);
        }

        /// <summary>
        /// Plays the showdown sound and, when the seat view and its hole cards exist, opens them on
        /// the main sequence. The end callback and SetAsync are added even when nothing was opened.
        /// </summary>
        public void Draw_P_PCard_Show_INFO(gcs_co.P_PCard_Show_INFO pk_)
        {
            InitDOTweenSequence();

            var displaySeatIdx = _tableInfo.ToDisplaySeatIndex(pk_.seatIdx);
            var playerSeat = _playerSeatController.GetPlayerSeat(displaySeatIdx);

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Showdown, _tableInfo.GetGCIndex());

            if (playerSeat != null)
            {
                var holeCards = playerSeat.GetHoleCards();
                if (holeCards != null)
                {
                    var seatInfo = playerSeat.GetSeatInfo();

                    holeCards.PlayOpenAll(false, GetDOTweenSequence());
                }
            }

            GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
        }

        public void Draw_P_Blind_CMD(gcs_co.P_Blind_CMD pk_)
        {
            _straddleControls.ResDataInfo(pk_, _gc_key);
        }

        /// <summary>
        /// Looks up the seat by real index and shows the straddle bubble kind with its value on
        /// that seat's view.
        /// </summary>
        public void Draw_P_Straddle_Bubble_INFO(gcs_play.P_Straddle_Bubble_INFO pk_)
        {
            var seat_info = _tableInfo.GetSeatInfoByRealSeatIndex(pk_.seat);
            var disp_seat_idx = seat_info.GetDisplaySeatIndex();
            var player_seat = _playerSeatController.GetPlayerSeat(disp_seat_idx);

            player_seat.SetStraddleBubble(pk_.bubble_ty, pk_.value_1);
        }

        /// <summary>
        /// already_done_ skips the whole handler. Otherwise reserve buttons are cleared, the input
        /// switches to Action mode, and the allowed actions are loaded from the packet.
        /// </summary>
        public void Draw_P_Select_CMD(gcs_co.P_Select_CMD pk_, bool already_done_)
        {
            if (already_done_) return;

            _inputController.ShowReserveBtn(RevBtn_t.none);
            _inputController.SetControls(InputController.Action, true);
            _inputController.GetActionControls().Set(_tableInfo.GetGCKey(), pk_);

            // The time bank button is handled only on tables with time_bank_yn. When my timer is
            // already the time bank, the button is set as in use, with the seconds left on the
            // running timer. Otherwise the packet's show, must-use and remaining values set it up.
            if (_tableInfo._table_data_info.time_bank_yn)
            {
                PlayerSeat my_player_seat = _playerSeatController.GetMyPlayerSeat();
                if (null != my_player_seat)
                {
                    PlayerSeatTimeBank time_bank = my_player_seat.GetTimeBankBtn();
                    SeatInfo info = my_player_seat.GetSeatInfo();

                    if (_e_time.turn_time_bank == info.GetTimerType())
                    {
                        time_bank.InitData(true, true, (byte)GlobalTimeManager.GetSVRemainSecsByTimer(info.GetTimer()), info.GetTimer(), true);
                    }
                    else
                    {
                        time_bank.InitData(pk_.time_bank_show_now, pk_.time_bank_must_use, pk_.time_bank_remain_time, info.GetTimer());
                    }
                }
            }
        }

        /// <summary>
        /// Announces any player's chosen action. Input switches to None first, so my action buttons
        /// close as soon as an action is announced.
        /// </summary>
        public void Draw_P_Select_INFO(gcs_co.P_Select_INFO pk_)
        {
            InitDOTweenSequence();
            _inputController?.SetControls(InputController.None, true);

            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seatIdx);
            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);

            if (null != player_seat)
            {
                player_seat.GetPlayerStatusPanel().SetDisconnectInfo(player_seat.GetSeatInfo());

                if (player_seat.IsMySeat())
                {
                    // My fold, or an action that leaves me with zero chips, clears any reserve
                    // button.
                    if (_e_select_flag.CO_BTN_FOLD == pk_.btnFlags || 0 == pk_.userChip)
                    {
                        _inputController.ShowReserveBtn(RevBtn_t.none);
                    }
                }

                // PlaySelectAction reports whether it queued tweens; only then is the sequence
                // closed and SetAsync called.
                if (player_seat.PlaySelectAction(
                    GetDOTweenSequence(),
                    pk_.btnFlags,
                    pk_.betChips,
                    DataManager.MoneyType.Gold
                ))
                {
                    GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

                    LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                }
            }
        }

        /// <summary>
        /// The packet's fields are not read here; every present seat re-shows its win
        /// probabilities.
        /// </summary>
        public void Draw_P_Win_Prob_INFO(gcs_co.P_Win_Prob_INFO pk_)
        {
            foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
            {
                if (null != playerSeat)
                {
                    playerSeat.DisplayWinProbAll(true);
                }
            }
        }

        /// <summary>
        /// Closes the multi-table, buy-in, history, settings, profile, chat, top-up and tournament
        /// information popups, then opens the proposal. isTurnCard true passes CO_STATE_BET_LAST as
        /// the state, and false passes CO_STATE_BET_THIRD.
        /// </summary>
        public void Draw_P_AII_Propose_CMD(gcs_co.P_AII_Propose_CMD pk_)
        {
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.AuthoBuyIn_Popup);

            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameHandHistoryPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableHostSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameRealTimeResultPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTopUp);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Tournament_Infomation);
            GetTablePopupController().ClosePopup(PopupController.PopupType.Satellite_Information_Popup);

            FSMonoSingleton<PopupManager>.Instance.ShowAllinInsurancePopup(GetTablePopupController(), _gc_key, _tableInfo.GetClubNo(), _tableInfo.GetStageNo(),
                pk_.isTurnCard ? _e_table_state_t.CO_STATE_BET_LAST : _e_table_state_t.CO_STATE_BET_THIRD, _tableInfo.GetGame(), pk_);
        }

        /// <summary>
        /// For each deciding seat that is not mine, an opponent popup is shown with that player's
        /// nickname and the timer. The input is refreshed immediately and again from the popup's
        /// close callback, so my controls follow the popup.
        /// </summary>
        public void Draw_P_AII_Propose_CMD_INFO(gcs_co.P_AII_Propose_CMD_INFO pk_)
        {
            foreach (sbyte item in pk_.selectingSeatList)
            {
                SeatInfo info = _tableInfo.GetSeatInfoByRealSeatIndex(item);
                if (info != null && !info.IsMySeat())
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowAllinInsuranceOpponentPopup(GetTablePopupController(), info.GetUserInfo().GetNickName(), pk_.timer);
                    _inputController.Refresh(_tableInfo);
                    GetTablePopupController().GetPopup(PopupController.PopupType.AllinInsuranceOpponentPopup).close_callback = () =>
                    {
                        _inputController.Refresh(_tableInfo);
                    };
                }
            }
        }

        /// <summary>
        /// Closes the opponent popup and shows a bubble on the deciding seat: 1 when isBuy is true,
        /// 2 otherwise.
        /// </summary>
        public void Draw_P_AII_Propose_INFO(gcs_co.P_AII_Propose_INFO pk_)
        {
            GetTablePopupController().ClosePopup(PopupController.PopupType.AllinInsuranceOpponentPopup);

            _chatEmojiController.ShowAIIMsg(pk_.seatIdx, pk_.isBuy ? 1 : 2);
        }

        /// <summary>
        /// Only entries with a positive changeChip update the stored chip count and play a payout
        /// effect, which is given the big blind. DOWaitShow runs afterwards with the turn flag
        /// whether or not any entry qualified.
        /// </summary>
        public void Draw_P_AII_Payout_INFO(gcs_co.P_AII_Payout_INFO pk_)
        {
            foreach (var item in pk_.payoutsDataList)
            {
                if (0 < item.changeChip)
                {
                    var info = _tableInfo.GetSeatInfoByRealSeatIndex(item.seatIdx);
                    if (info != null)
                    {
                        var uInfo = info.GetUserInfo();
                        if (uInfo != null)
                        {
                            uInfo.SetChip(item.userChip);
                        }
                    }

                    _aii.DOShow(item.seatIdx, item.changeChip, _tableInfo.GetBigBlind());
                }
            }

            _aii.DOWaitShow(pk_.isTurnCard);
        }

        /// <summary>
        /// Refreshes the time bank of the seat that started it, and redraws its disconnect info.
        /// </summary>
        public void Draw_P_Time_Bank_Start_INFO(gcs_co.P_Time_Bank_Start_INFO pk_)
        {
            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seat);
            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);

            if (null != player_seat)
            {
                TimeBank timer = player_seat.GetTimeBank();
                SeatInfo seat_info = player_seat.GetSeatInfo();
                if (null != timer && null != seat_info)
                {
                    timer.Refresh(seat_info);
                }

                player_seat.GetPlayerStatusPanel().SetDisconnectInfo(seat_info);
            }
        }

        public void Draw_P_Card_Squeeze_Start_CMD(gcs_co.P_Card_Squeeze_Start_CMD pk_)
        {
            _communityCardController.StartSqueeze(pk_);
        }

        public void Draw_P_Wait_for_BB_INFO(gcs_co.P_Wait_for_BB_INFO pk_)
        {
            if (_inputController != null)
                _inputController.DisplayWaitForBB();
        }

        /// <summary>
        /// The ante chips animate on the sequence, which is closed and passed to SetAsync before
        /// the bomb pot effect starts. The bomb pot therefore plays outside the sequence.
        /// </summary>
        public void Draw_P_Ante_INFO(gcs_co.P_Ante_INFO pk_)
        {
            InitDOTweenSequence();
            GetChipsController().PlayAnteAnimation(GetDOTweenSequence(), _playerSeatController, pk_);
            GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);

            if (pk_.is_bomb_pot_active_hand)
            {
                _bombPotController.Play(_tableInfo.GetGCIndex());
            }
        }

        /// <summary>
        /// The dead blind animation, when deadChip is non-zero, is queued before the seat's blind
        /// action, so both play in that order on one sequence.
        /// </summary>
        public void Draw_P_Blind_INFO(gcs_co.P_Blind_INFO pk_)
        {
            InitDOTweenSequence();

            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seatIdx);

            //데드블라인드
            if (pk_.rBlind.deadChip != 0)
            {
                GetChipsController().PlayDeadBlindAnimation(GetDOTweenSequence(), pk_);
            }

            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
            if (null != player_seat)
            {
                player_seat.PlayBlindAction(
                    GetDOTweenSequence(),
                    (_e_select_flag)pk_.rBlind.btnFlags,
                    pk_.rBlind.raiseChip,
                    pk_.curTotalPot,
                    DataManager.MoneyType.Gold
                );

                #region Timebank 비활성화
                // The turn notice is hidden when the blind flag is all-in, post straddle or do not
                // post straddle. Every other flag leaves it as it is.
                TimeBank timerBank = player_seat.GetTimeBank();
                switch ((_e_select_flag)pk_.rBlind.btnFlags)
                {
                    case _e_select_flag.CO_BTN_ALLIN:
                    case _e_select_flag.CO_BTN_POST_STRADDLE:
                    case _e_select_flag.CO_BTN_DONOT_POST_STRADDLE:
                        {
                            timerBank.HideTurnNotice();
                        }
                        break;
                }
                #endregion
            }

            GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
        }

        /// <summary>
        /// sitout_next_turn with flag true marks my own seat's _sitout_next_bb whichever seat the
        /// packet names, and shows the sit-out button in horizontal layout. first_straddler sets
        /// the straddle flag on both the seat data and the seat view of pk_.seat. Other option
        /// types are ignored.
        /// </summary>
        public void Draw_P_Change_User_Option_Data_INFO(gcs_play.P_Change_User_Option_Data_INFO pk_)
        {
            for (int i = 0; i < pk_.optionDataList.Count; i++)
            {
                if (gcd._e_user_option.sitout_next_turn == pk_.optionDataList[i].changeTy && pk_.optionDataList[i].flag)
                {
                    var seatInfo = _tableInfo?.GetMySeatInfo();
                    if (seatInfo != null)
                    {
                        seatInfo._sitout_next_bb = true;
                    }

                    if (App.IsHorizontal())
                    {
                        _inputController.GetBtnSitout().DispBtn(true);
                    }
                }
                else if (gcd._e_user_option.first_straddler == pk_.optionDataList[i].changeTy)
                {
                    var seatInfo = _tableInfo.GetSeatInfoByRealSeatIndex(pk_.seat);
                    if (seatInfo != null)
                    {
                        seatInfo.SetStraddle(pk_.optionDataList[i].flag);
                        _playerSeatController.GetPlayerSeat(seatInfo.GetDisplaySeatIndex()).SetStraddle(pk_.optionDataList[i].flag);
                    }
                }
            }
        }

        /// <summary>
        /// Returns chips to seats and then gathers the remaining bets into the pot, all on one
        /// sequence.
        /// </summary>
        public void Draw_P_ChipTable_INFO(gcs_co.P_ChipTable_INFO pk_)
        {
            InitDOTweenSequence();

            List<int> aniSeats = new List<int>();

            foreach (gcs_co.P_ChipTable_INFO.ReturnData returnData in pk_.returnDataList)
            {
                // Only seats with a positive returnChip are processed. A seat's current bet chips
                // are replaced by its table_chip_list from the pot's bet list, or by an empty list
                // when the seat is absent, before the return animation reads them.
                if (0 < returnData.returnChip)
                {
                    int display_seat_idx = _tableInfo.ToDisplaySeatIndex(returnData.returnSeatIdx);

                    var seat = _tableInfo.GetSeatInfoByRealSeatIndex(returnData.returnSeatIdx);
                    if (seat != null)
                    {
                        seat.SetCurBetChips(pk_.rPot.playerBetChipList.FindIndex(x => x.seatIdx == returnData.returnSeatIdx) == -1 ? new List<long>() : pk_.rPot.playerBetChipList[pk_.rPot.playerBetChipList.FindIndex(x => x.seatIdx == returnData.returnSeatIdx)].table_chip_list);
                        
                        if (seat.GetUserInfo() != null)
                            seat.GetUserInfo().SetChip(returnData.returnSeatUserChip);

                        // Seats whose return animation started are remembered, so their moving
                        // chips can be hidden after a 0.5 second pause.
                        if (_chipsController.PlayReturnChipAnimation(display_seat_idx, returnData.returnChip, seat.GetCurBetChips()))
                        {
                            aniSeats.Add(display_seat_idx);
                        }
                    }

                    DisplayPlayerChip(display_seat_idx);
                    _chipsController.DisplayMainPot();
                }
            }


            if (aniSeats.Count > 0)
            {
                GetDOTweenSequence().AppendInterval(0.5f);
                GetDOTweenSequence().AppendCallback(() =>
                {
                    foreach (var seatidx in aniSeats)
                    {
                        _chipsController.HideAniChip(seatidx);
                    }
                });
            }

            // When the packet lists player bets, the to-pot animation is queued and the pot data
            // is committed only in a later callback. Total pot, dead chips, side pots and current
            // bets therefore change on screen after the chips reach the pot.
            if (pk_.rPot.playerBetChipList.Count > 0)
            {
                if(_chipsController.IsAssigned())
                {
                    _chipsController.PlayToPotAnimation(GetDOTweenSequence());
                }


                GetDOTweenSequence().AppendCallback(() =>
                {
                    _tableInfo.SetTotalPot(pk_.rPot.totalPot);
                    _tableInfo.ClearDeadChip();
                    _tableInfo.SetSidePotList(pk_.rPot.curPotList);

                    RefleshSidePot();

                    _tableInfo.ResetPlayerCurBetting();

                    _chipsController.DisplayMainPot();
                });
            }

            GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
        }

        public void DisplayPlayerChip(int display_seat_idx_)
        {
            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx_);
            if (null != player_seat)
            {
                player_seat.DisplayChips();
            }
        }

        /// <summary>
        /// Ignored unless the flag is CO_BTN_SHOWCARDS. It uses the per-seat sequence from
        /// InitShowdownDOTweenSequence instead of the main one, and tells the hole cards whether
        /// the game is Omaha.
        /// </summary>
        public void Draw_P_Show_PCard_Open_INFO(gcs_co.P_Show_PCard_Open_INFO pk_)
        {
            if (pk_.btnFlag != (uint)_e_select_flag.CO_BTN_SHOWCARDS)
            {
                return;
            }

            var displaySeatIdx = _tableInfo.ToDisplaySeatIndex(pk_.seatIdx);
            var playerSeat = _playerSeatController.GetPlayerSeat(displaySeatIdx);
            if (null != playerSeat)
            {
                var holeCards = playerSeat.GetHoleCards();
                if (holeCards != null)
                {
                    var seq = InitShowdownDOTweenSequence(displaySeatIdx);

                    LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Showdown, _tableInfo.GetGCIndex());

                    holeCards.PlayOpenAll_ShowCard(_tableInfo.GetGCIndex(), seq, ModuleGameType.IsOmaha(_tableInfo.GetGame()));
                }
            }
        }


        /// <summary>
        /// Draw_P_Result_INFO에서 사용하는 핸드(Hi or Low)가 승리했다는 내부구조체
        /// </summary>
        private struct Winner
        {
            /// <summary>
            /// Index is a position in the list given to FindWinners, not a seat index; callers read
            /// resultList[Index].seatIdx.
            /// </summary>
            public int Index;

            public bool IsHigh;
            public bool IsLow;

            public long ReturnHiChip;
            public long ReturnLoChip;

            /// <summary>
            /// A side counts as won only when its returned chips are above zero: high 300 with low
            /// 0 gives IsHigh true and IsLow false.
            /// </summary>
            public Winner(int index, long returnHiChip, long returnLoChip)
            {
                Index = index;
                IsHigh = returnHiChip > 0;
                IsLow = returnLoChip > 0;
                ReturnHiChip = returnHiChip;
                ReturnLoChip = returnLoChip;
            }
        }

        /// <summary>
        /// Grid of board by pot pairs. First is what a pot still holds after that board's high
        /// share is paid; Second is what it holds after that board's low share is paid too. Boards
        /// are paid in list order, so the shares of later boards stay counted in earlier cells.
        /// </summary>
        public class RemainResultPots
        {
            private int _boardCount;
            private int _potCount;
            private Pair<long, long>[,] _pairs;

            public RemainResultPots()
            {
                // Starts as a 3 by 9 grid. Larger results grow it; results of the same size reuse
                // it after Clear.
                Resize(3, 9);
            }

            /// <summary>
            /// Each dimension only grows, taking the larger of the current size and the packet's,
            /// so cells the packet does not reach stay 0. Max over handList needs at least one hand
            /// entry, and each later board needs at least as many pot entries as the board being
            /// summed.
            /// </summary>
            public void Update(gcs_co.P_Result_INFO pk_)
            {
                int boardCount = Math.Max(_boardCount, pk_.handList.Count);
                int potCount = Math.Max(_potCount, pk_.handList.Max(x => x.potReturnList.Count));

                if (boardCount != _boardCount || potCount != _potCount)
                {
                    Resize(boardCount, potCount);
                }
                else
                {
                    Clear();
                }

                // Worked example with two boards and one pot: board 0 pays high 100 and low 40,
                // board 1 pays high 80 and low 20. Cell [0,0] has currentLow 40, nextHigh 80 and
                // nextLow 20, so First is 140 and Second 100. Cell [1,0] has no later board, so
                // First is 20 and Second 0. From 240 the pot goes to 140, 100, 20, then 0.
                for (int boardIdx = 0, boardMax = pk_.handList.Count; boardIdx < boardMax; boardIdx++)
                {
                    for (int potIdx = 0, potMax = pk_.handList[boardIdx].potReturnList.Count; potIdx < potMax; potIdx++)
                    {
                        long currentLow = pk_.handList[boardIdx].potReturnList[potIdx].returnChipList.Sum(x => x.chip_lo);

                        long nextHigh = 0;
                        long nextLow = 0;
                        for (int nextBoard = boardIdx + 1; nextBoard < boardMax; nextBoard++)
                        {
                            nextHigh += pk_.handList[nextBoard].potReturnList[potIdx].returnChipList.Sum(x => x.chip_hi);
                            nextLow += pk_.handList[nextBoard].potReturnList[potIdx].returnChipList.Sum(x => x.chip_lo);
                        }

                        _pairs[boardIdx, potIdx].First = nextHigh + nextLow + currentLow;
                        _pairs[boardIdx, potIdx].Second = nextHigh + nextLow;
                    }
                }
            }

            /// <summary>
            /// One text row per pot, with one [First, Second] entry per board; each row is ended
            /// with StringBuilderUtils.Enter.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                for (int potIdx = 0; potIdx < _potCount; potIdx++)
                {
                    for (int boardIdx = 0; boardIdx < _boardCount; boardIdx++)
                    {
                        builder.Append(string.Format("[{0}, {1}] ", _pairs[boardIdx, potIdx].First, _pairs[boardIdx, potIdx].Second));
                    }
                    StringBuilderUtils.Enter(builder);
                }
                return builder.ToString();
            }

            /// <summary>
            /// A board or pot index at or beyond the grid size gives 0 instead of throwing.
            /// </summary>
            public long GetRemainHigh(int boardIdx, int potIdx)
            {
                if (_boardCount <= boardIdx || _potCount <= potIdx)
                {
                    return 0;
                }
                return _pairs[boardIdx, potIdx].First;
            }

            public long GetRemainLow(int boardIdx, int potIdx)
            {
                if (_boardCount <= boardIdx || _potCount <= potIdx)
                {
                    return 0;
                }
                return _pairs[boardIdx, potIdx].Second;
            }

            /// <summary>
            /// Allocates a new grid and puts a fresh (0, 0) pair in every cell, so Update can
            /// assign First and Second in place.
            /// </summary>
            private void Resize(int boardCount, int potCount)
            {
                _boardCount = boardCount;
                _potCount = potCount;
                _pairs = new Pair<long, long>[boardCount, potCount];
                for (int boardIdx = 0; boardIdx < _boardCount; boardIdx++)
                {
                    for (int potIdx = 0; potIdx < _potCount; potIdx++)
                    {
                        _pairs[boardIdx, potIdx] = new Pair<long, long>(0, 0);
                    }
                }
            }

            /// <summary>
            /// When the size is unchanged, the existing pairs are zeroed in place instead of
            /// allocating a new grid for every hand.
            /// </summary>
            private void Clear()
            {
                for (int boardIdx = 0; boardIdx < _boardCount; boardIdx++)
                {
                    for (int potIdx = 0; potIdx < _potCount; potIdx++)
                    {
                        _pairs[boardIdx, potIdx].First = 0;
                        _pairs[boardIdx, potIdx].Second = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Adds an entry for every result with a positive high or low return, in result-list order.
        /// An empty result list gives no winners.
        /// </summary>
        private List<Winner> FindWinners(List<gcs.P_ResultSeatInfo> resultList_)
        {
            List<Winner> winnerList = new List<Winner>();

            for (int i = 0; i < resultList_.Count; i++)
            {
                var result = resultList_[i];
                if (result.returnHiChip > 0 || result.returnLoChip > 0)
                {
                    winnerList.Add(new Winner(i, result.returnHiChip, result.returnLoChip));
                }
            }

            return winnerList;
        }

        /// <summary>
        /// Converts the real seat index and shows the given win type on that seat's panel, skipping
        /// missing seats or panels.
        /// </summary>
        private void DisplayWin(int seatIdx, _e_win_type winType)
        {
            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(seatIdx);
            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);

            if (null != player_seat)
            {
                PlayerStatusPanel panel = player_seat.GetPlayerStatusPanel();
                if (null != panel)
                {
                    panel.DisplayWin(winType);
                }
            }
        }

        public void HideWinAll()
        {
            foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
            {
                playerSeat.GetPlayerStatusPanel()?.HideWin();
            }
        }

        /// <summary>
        /// 승리 PlayerSeat들을 찾아 하이라이트 효과를 킨다
        /// </summary>
        private void DisplayWinImageAll(bool by_refresh_ = false)
        {
            // Highlights winners from the stored results, and plays the win sound unless this is a
            // refresh.
            bool isMyWin = false;
            long winChip = 0;

            // With no results stored there is nothing to highlight.
            var resultList = _tableInfo.GetResults();
            if (resultList == null)
            {
                return;
            }

            var winnerList = FindWinners(resultList);

            // Every winner that has a seat view and status panel gets the normal win mark, and its
            // high and low returns are added to winChip.
            foreach (var winner in winnerList)
            {
                int display_seat_idx = _tableInfo.ToDisplaySeatIndex(resultList[winner.Index].seatIdx);
                PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);

                if (null != player_seat)
                {
                    PlayerStatusPanel panel = player_seat.GetPlayerStatusPanel();
                    if (null != panel)
                    {
                        panel.DisplayWin(_e_win_type.normal);

                        isMyWin = player_seat.IsMySeat();
                        winChip += winner.ReturnHiChip + winner.ReturnLoChip;
                    }
                }
            }

            // The sound is played only for live results with at least one winner, never on
            // refresh.
            if (!by_refresh_ && winnerList.Count > 0 && isMyWin)
            {
                long testChip = _tableInfo.GetBigBlind();

                // Win_Bigwin needs a positive big blind and winChip of at least 50 big blinds.
                // With a big blind of 100, 5000 chips gives Win_Bigwin and 4999 gives Win_Chip; a
                // big blind of 0 always gives Win_Chip.
                LazySingleton<SystemManager>.Instance.Sound.PlayOneShot((testChip > 0 && winChip >= 50 * testChip) ? SoundService._e_effect.Win_Bigwin : SoundService._e_effect.Win_Chip, _tableInfo.GetGCIndex());
            }
        }


        public void Draw_P_RIT_PROPOSE_CMD(gcs_co.P_RIT_PROPOSE_CMD pk_)
        {
            PlayerSeat proposeSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.proposeSeatIdx));
            PlayerSeat confirmSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.confirmSeatIdx));

            if (null == proposeSeat || null == confirmSeat)
            {
                return;
            }

            // An empty nickname is used when the proposing seat has no seat info.
            string propose_nick = proposeSeat.GetSeatInfo() == null ? "" : proposeSeat.GetSeatInfo().GetUserInfo().GetNickName();

            foreach (PlayerSeat player_seat in _playerSeatController.GetPlayerSeatList())
            {
                if (null != player_seat)
                {
                    player_seat.DisplayWinProbAll(true);
                }
            }

            if (proposeSeat.IsMySeat())
            {
                FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(
                    GetTablePopupController(),
                    _gc_key,
                    RunItMultiTimePopup._e_type.propose_decide,
                    propose_nick,
                    0,
                    pk_.proposeSeatIdx,
                    pk_.timer
                );
            }
            else if (confirmSeat.IsMySeat())
            {
                FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(
                    GetTablePopupController(),
                    _gc_key,
                    RunItMultiTimePopup._e_type.confirm_wait,
                    propose_nick
                );
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(
                    GetTablePopupController(),
                    _gc_key,
                    RunItMultiTimePopup._e_type.other_propose_wait,
                    propose_nick
                );
            }

            // The input is refreshed now and again when the popup closes, so my action controls
            // match whether the popup covers the table.
            _inputController.Refresh(_tableInfo);
            GetTablePopupController().GetPopup(PopupController.PopupType.RunItMultiTime).close_callback = () =>
            {
                _inputController.Refresh(_tableInfo);
            };
        }

        public void Draw_P_RIT_PROPOSE_RES(gcs_co.P_RIT_PROPOSE_RES pk_)
        {
            GetTablePopupController().ClosePopup(PopupController.PopupType.RunItMultiTime);
        }

        /// <summary>
        /// Any open popup of this type is closed first, and a ritTy of 0 leaves it closed.
        /// Otherwise the proposer waits on propose_wait, the confirmer's popup stays closed, and
        /// everyone else sees other_confirm_wait. SetAsync is called only for the proposer and the
        /// others.
        /// </summary>
        public void Draw_P_RIT_PROPOSE_INFO(gcs_co.P_RIT_PROPOSE_INFO pk_)
        {
            PlayerSeat proposeSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.proposeSeatIdx));
            PlayerSeat confirmSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.confirmSeatIdx));

            if (null == proposeSeat || null == confirmSeat)
            {
                return;
            }

            string confirm_nick = confirmSeat.GetSeatInfo() == null ? "" : confirmSeat.GetSeatInfo().GetUserInfo().GetNickName();

            GetTablePopupController().ClosePopup(PopupController.PopupType.RunItMultiTime);

            if (pk_.ritTy != 0)
            {
                if (proposeSeat.IsMySeat())
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, RunItMultiTimePopup._e_type.propose_wait, confirm_nick, (byte)pk_.ritTy, pk_.proposeSeatIdx, null);

                    LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                }
                else if (confirmSeat.IsMySeat())
                {
                    GetTablePopupController().ClosePopup(PopupController.PopupType.RunItMultiTime);
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, RunItMultiTimePopup._e_type.other_confirm_wait, confirm_nick, (byte)pk_.ritTy, pk_.proposeSeatIdx);

                    LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
                }

                // The input refresh and close callback are set only when a popup of this type is
                // open after the branches above.
                BasePopupMonoBehaviour popup = GetTablePopupController().GetPopup(PopupController.PopupType.RunItMultiTime);
                if (null != popup)
                {
                    _inputController.Refresh(_tableInfo);
                    popup.close_callback = () =>
                    {
                        _inputController.Refresh(_tableInfo);
                    };
                }
            }
        }

        /// <summary>
        /// ritTy 0 ignores the packet. Win probabilities are shown on every seat before the popup
        /// opens.
        /// </summary>
        public void Draw_P_RIT_CONFIRM_CMD(gcs_co.P_RIT_CONFIRM_CMD pk_)
        {
            if (pk_.ritTy == 0)
            {
                return;
            }

            PlayerSeat proposeSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.proposeSeatIdx));
            PlayerSeat confirmSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.confirmSeatIdx));

            if (null == proposeSeat || null == confirmSeat)
            {
                return;
            }

            foreach (PlayerSeat player_seat in _playerSeatController.GetPlayerSeatList())
            {
                if (null != player_seat)
                {
                    player_seat.DisplayWinProbAll(true);
                }
            }

            if (confirmSeat.IsMySeat())
            {
                // The confirmer gets confirm_decide, named after the proposer and carrying the
                // timer. The proposer gets propose_wait and everyone else other_confirm_wait, both
                // named after the confirmer.
                string propose_nick = proposeSeat.GetSeatInfo() == null ? "" : proposeSeat.GetSeatInfo().GetUserInfo().GetNickName();

                //대기
                FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, RunItMultiTimePopup._e_type.confirm_decide, propose_nick, (byte)pk_.ritTy, pk_.proposeSeatIdx, pk_.timer);
            }
            else
            {
                string confirm_nick = confirmSeat.GetSeatInfo() == null ? "" : confirmSeat.GetSeatInfo().GetUserInfo().GetNickName();

                if (proposeSeat.IsMySeat())
                {
                    //confirm 대기
                    FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, RunItMultiTimePopup._e_type.propose_wait, confirm_nick, (byte)pk_.ritTy, pk_.proposeSeatIdx, null);
                }
                else
                {
                    //대기
                    FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, RunItMultiTimePopup._e_type.other_confirm_wait, confirm_nick, (byte)pk_.ritTy, pk_.proposeSeatIdx);
                }
            }

            _inputController.Refresh(_tableInfo);

            GetTablePopupController().GetPopup(PopupController.PopupType.RunItMultiTime).close_callback = () =>
            {
                _inputController.Refresh(_tableInfo);
            };
        }

        /// <summary>
        /// Outcome of the confirm step. Any open popup is closed first, and a ritTy of 0 ends the
        /// handling there.
        /// </summary>
        public void Draw_P_RIT_CONFIRM_INFO(gcs_co.P_RIT_CONFIRM_INFO pk_)
        {
            PlayerSeat proposeSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.proposeSeatIdx));
            PlayerSeat confirmSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.confirmSeatIdx));

            if (null == proposeSeat || null == confirmSeat)
            {
                return;
            }

            string confirm_nick = confirmSeat.GetSeatInfo() == null ? "" : confirmSeat.GetSeatInfo().GetUserInfo().GetNickName();

            GetTablePopupController().ClosePopup(PopupController.PopupType.RunItMultiTime);

            if (pk_.ritTy != 0)
            {
                if (proposeSeat.IsMySeat())
                {
                    // is_approve picks the agree or disagree variant for my role. The variant is
                    // always labelled with the confirmer's name and seat index.
                    FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, pk_.is_approve ? RunItMultiTimePopup._e_type.propose_agree : RunItMultiTimePopup._e_type.propose_dis_agree, confirm_nick, (byte)pk_.ritTy, pk_.confirmSeatIdx, null);
                }
                else if (confirmSeat.IsMySeat())
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, pk_.is_approve ? RunItMultiTimePopup._e_type.confirm_agree : RunItMultiTimePopup._e_type.confirm_dis_agree, confirm_nick, (byte)pk_.ritTy, pk_.confirmSeatIdx, null);
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowRunItMultiPopup(GetTablePopupController(), _gc_key, pk_.is_approve ? RunItMultiTimePopup._e_type.other_agree : RunItMultiTimePopup._e_type.other_dis_agree, confirm_nick, (byte)pk_.ritTy, pk_.confirmSeatIdx, null);
                }

                LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);

                _inputController.Refresh(_tableInfo);
                GetTablePopupController().GetPopup(PopupController.PopupType.RunItMultiTime).close_callback = () =>
                {
                    _inputController.Refresh(_tableInfo);
                };
            }
        }

        /// <summary>
        /// A live result is handed to _rit to animate. With refresh_yn_ true, the boards and chip
        /// counts are rebuilt directly from the packet with no animation.
        /// </summary>
        public void Draw_P_RIT_Result_INFO(gcs_co.P_RIT_Result_INFO pk_, bool refresh_yn_ = false)
        {
            if (false == refresh_yn_)
            {
                _rit.Play(this, pk_);
                DisplayVPIPAll();
            }
            else
            {
                // Each extra board first gets a copy of board one's cards, then every board gets
                // its own cards from the packet. If board one holds 3 cards and each of two
                // entries carries 2, board one ends with 5 cards and board two with 3 copied plus
                // 2, also 5.
                int boardCount = pk_.handDataList.Count;

                var firstBoard = _tableInfo.GetCommunityCards(DataManager.BoardOrder.First);
                for (int boardIndex = 1; boardIndex < boardCount; boardIndex++)
                {
                    foreach (var card in firstBoard)
                    {
                        _tableInfo.AddCommunityCard(boardIndex, card.GetValue());
                    }
                }

                for (int handIdx = 0; handIdx < boardCount; handIdx++)
                {
                    foreach (var card in pk_.handDataList[handIdx].bCardList)
                    {
                        _tableInfo.AddCommunityCard(handIdx, card.cardVal);
                    }
                }


                _communityCardController.Refresh();

                // Sets the chip count from the packet and redraws it for each seat that still has
                // seat and user info.
                foreach (var userData in pk_.userDataList)
                {
                    var seatInfo = _tableInfo.GetSeatInfoByRealSeatIndex(userData.seatIdx);
                    if (seatInfo != null)
                    {
                        var userInfo = seatInfo.GetUserInfo();
                        if (userInfo != null)
                        {
                            userInfo.SetChip(userData.userChip);
                            _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(userData.seatIdx))?.DisplayChips();
                        }
                    }
                }
            }

            #region Main Pot
            bool isActiveMainPot = (_tableInfo.GetState() != _e_table_state_t.CO_STATE_NONE) && (_tableInfo.GetState() != _e_table_state_t.CO_STATE_START_TIME) && (null == _rit.GetRITResultInfo());
            if (isActiveMainPot)
            {
                _chipsController.ShowMainPot();
                _chipsController.UpdatePosMainPot(_tableInfo.BoardCount == 2);
            }
            else
            {
                _chipsController.HideMainPot();
            }
            #endregion
        }

        /// <summary>
        /// Returns the chip-move tween for one seat's share of a pot, or null without a chips
        /// controller. Callers attach the delay and start actions to it.
        /// </summary>
        private DG.Tweening.Tweener PlayResultChip(int displaySeatIndex, long chip, int potIdx)
        {
            if (null == _chipsController)
            {
                return null;
            }

            return _chipsController.PlayResultAnimation(potIdx, displaySeatIndex, chip, _tableInfo.GetMoneyType());
        }

        /// <summary>
        /// The packet is stored rather than drawn. Draw_P_Result_INFO pops it to add bounty
        /// effects, so it is used only when it was reserved before the result it belongs to was
        /// handled.
        /// </summary>
        public void Draw_P_TGM_Bounty_Result_INFO(gcs_tco.P_TGM_Bounty_Result_INFO pk_)
        {
            _packetReservation.Reserve(pk_);
        }

        /// <summary>
        /// Builds the showdown payout on one sequence. Chips fly to the pot, my hand text appears,
        /// each board and pot pays its high share and any low share, winners play their acquired
        /// chips, the stage-end request is sent, and bounty effects follow when a bounty packet was
        /// reserved.
        /// </summary>
        public void Draw_P_Result_INFO(gcs_co.P_Result_INFO pk_)
        {
            DisplayVPIPAll();

            InitDOTweenSequence();

            bool is_bounty = _tableInfo.IsBounty();

            if(_chipsController.IsAssigned())
            {
                _chipsController.PlayToPotAnimation(GetDOTweenSequence());
            }

            // Maps seat index to result. ToDictionary throws if a seat appears twice.
            Dictionary<int/*seatIdx*/, gcs.P_ResultSeatInfo> resultDict = pk_.resultList.ToDictionary(x => (int)x.seatIdx);

            GetDOTweenSequence().AppendCallback(() =>
            {
                RefleshSidePot();

                #region 핸드 표시처리(DisplayVPIPAll)
                // Applies the same rules as Draw_P_CardHand_INFO, but the hands come from each
                // board's topCardHands entry whose seat matches my real seat index.
                var seatInfo = _tableInfo?.GetMySeatInfo();
                if (seatInfo != null)
                {
                    int handCount = 0;
                    string handName = string.Empty;

                    var gameType = _tableInfo.GetGame();
                    if (ModuleGameType.IsHiLo(gameType))
                    {
                        handCount = 2;

                        foreach (var hand in pk_.handList[0].topCardHands)
                        {
                            if (seatInfo.GetRealSeatIndex() == hand.seat)
                            {
                                handName = ModuleHand.MakeHandString_HiLo(seatInfo.GetHoleCards(), _tableInfo.GetCommunityCards(0), hand.cardHands);
                            }
                        }
                    }
                    else if (pk_.handCnt > 1)
                    {
                        handCount = pk_.handCnt;

                        var handBuilder = new StringBuilder();

                        for (int i = 0, len = pk_.handList.Count; i < len; i++)
                        {
                            foreach (var hand in pk_.handList[i].topCardHands)
                            {
                                if (seatInfo.GetRealSeatIndex() == hand.seat)
                                {
                                    string h = ModuleHand.MakeHandString(seatInfo.GetHoleCards(), _tableInfo.GetCommunityCards(i), hand.cardHands);

                                    if (string.IsNullOrWhiteSpace(h))
                                    {
                                        handBuilder.Clear();
                                        break;
                                    }

                                    handBuilder.AppendLine(ModuleHand.ToNBoard(h, i + 1));
                                }
                            }
                        }
                        handName = handBuilder.ToString().Trim();
                    }
                    else
                    {
                        handCount = 1;

                        foreach (var hand in pk_.handList[0].topCardHands)
                        {
                            if (seatInfo.GetRealSeatIndex() == hand.seat)
                            {
                                //하이 카드만 처리
                                if (false == ModuleHand.IsWeekHand(hand.cardHands[0].handResult, _tableInfo.GetGame()))
                                {
                                    handName = ModuleHand.MakeHandString(seatInfo.GetHoleCards(), _tableInfo.GetCommunityCards(0), hand.cardHands);
                                }
                            }
                        }
                    }

                    _playerSeatController.GetPlayerSeat(seatInfo.GetDisplaySeatIndex())?.GetPlayerStatusPanel()?.DisplayHand(handName, handCount);
                }
                #endregion
                // Win probabilities are hidden, and any squeeze card is replaced by the normal
                // river card, before payouts start.
                HideWinProb();

                _communityCardController.ReplaceSqueezeToRiverCard();
            });

            // The gap is 1 second, then the stored win or loss emoji, then 0.05 seconds before the
            // first pot pays.
            GetDOTweenSequence().AppendInterval(1f); //승패텍스트 생성전 딜레이
            GetDOTweenSequence().AppendCallback(Draw_P_Chat_Reco_Emoji_INFO_Win_Loss);
            GetDOTweenSequence().AppendInterval(0.05f); //승패텍스트 생성전 딜레이

            // The remaining amounts have to exist before the loop, because the start actions on
            // the payout tweens read them later.
            _remainResultPots.Update(pk_);

            // Timing of the fixed intervals for one board, two pots and no low share: 1.05
            // seconds, plus 2 seconds for each pot, plus 2.3 seconds before the stage-end request,
            // 7.35 seconds in total. A pot with a low share adds 1.5 seconds.
            for (int boardIndex = 0, iMax = pk_.handList.Count; boardIndex < iMax; boardIndex++)
            {
                var handData = pk_.handList[boardIndex];
                int potReturnCount = handData.potReturnList.Count;
                // Keyed by seat, so a board's hands must name each seat only once.
                var seatCardHands = handData.topCardHands.ToDictionary(x => (int)x.seat);

                for (int k = 0; k < potReturnCount; k++)
                {
                    var potInfo = handData.potReturnList[k];
                    // potIdx and boardIdx copy the loop variables, because the callbacks run after
                    // both for loops have finished. Capturing k or boardIndex directly would give
                    // every callback the final values.
                    int potIdx = k;
                    int boardIdx = boardIndex;

                    long lowGain = potInfo.returnChipList.Sum(x => x.chip_lo);
                    bool haveLow = lowGain > 0;

                    // On the last board, when there is no low share, the pot is hidden as its high
                    // payout starts; when there is a low share, PlayWinLow hides it.
                    GetDOTweenSequence().AppendCallback(() =>
                    {
                        // 팟 스케일링 처리
                        if (!haveLow && (boardIdx == iMax - 1))
                        {
                            _chipsController.HidePot(potIdx);
                        }
                        PlayWinHigh(potIdx, boardIdx, resultDict, seatCardHands, potInfo, handData.win_ty, handData.winner_seat_at_fold_win);
                    });

                    if (haveLow)
                    {
                        GetDOTweenSequence().AppendInterval(1.5f); // 저 승 처 리 전 딜 레 이
                        GetDOTweenSequence().AppendCallback(() =>
                        {
                            PlayWinLow(potIdx, boardIdx, resultDict, seatCardHands, potInfo, handData.win_ty);
                        });
                    }

                    GetDOTweenSequence().AppendInterval(2f); // 승 패 텍 스 트 이 후 팟 에 서 칩 사 라 질 때 까 지 딜 레 이

                    // After each pot, moving chips are cleared for every seat index below
                    // GetMaxSeat.
                    GetDOTweenSequence().AppendCallback(() =>
                    {
                        if (null == _chipsController)
                        {
                            return;
                        }

                        for (int i = 0; i < _tableInfo.GetMaxSeat(); i++)
                        {
                            _chipsController.HideAniChip(i);
                        }
                    });
                }
            }


            // After all pots, every seat with a positive high or low return plays the
            // acquired-chips effect with the combined amount, and its chip count is then redrawn.
            GetDOTweenSequence().AppendCallback(() =>
            {
                foreach (var result in pk_.resultList)
                {
                    if (result.returnHiChip > 0 || result.returnLoChip > 0)
                    {
                        int displaySeatIdx = _tableInfo.ToDisplaySeatIndex(result.seatIdx);
                        PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(displaySeatIdx);
                        if (playerSeat != null)
                        {
                            playerSeat.GetAcquiredChipsFX().PlayAcquiredChips(GetDOTweenSequence(), result.returnHiChip + result.returnLoChip, _tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(), _tableInfo.IsBounty());
                        }
                    }
                }
                foreach (var result in pk_.resultList)
                {
                    if (result.returnHiChip > 0 || result.returnLoChip > 0)
                    {
                        int displaySeatIdx = _tableInfo.ToDisplaySeatIndex(result.seatIdx);
                        DisplayPlayerChip(displaySeatIdx);
                    }
                }
            });

            // Only a player in SD_SITDOWN state sends game_P_Stage_End_Complete_REQ with this
            // stage number. The recommended emoji closes either way.
            GetDOTweenSequence().AppendInterval(2.3f);
            GetDOTweenSequence().AppendCallback(() =>
            {
                var seatInfo = _tableInfo?.GetMySeatInfo();
                if (seatInfo != null && seatInfo.GetState(_e_seat_state_t.SD_SITDOWN))
                {
                    LazySingleton<SocketManager>.Instance.Sender.game_P_Stage_End_Complete_REQ(_gc_key, _tableInfo.GetStageNo());
                }
                Chat_Recommand_Emoji_Close();
            });

            gcs_tco.P_TGM_Bounty_Result_INFO pk;
            // TryPop runs before the is_bounty check, so a reserved bounty packet is removed even
            // on a non-bounty table but is played only on a bounty table.
            if (_packetReservation.TryPop<gcs_tco.P_TGM_Bounty_Result_INFO>(out pk) && is_bounty)
            {
                // Acquired-chip effects of winners are cleared first, so the bounty effects play
                // on clean seats.
                GetDOTweenSequence().AppendCallback(() =>
                {
                    foreach (gcs.P_ResultSeatInfo result in pk_.resultList)
                    {
                        if (result.returnHiChip > 0 || result.returnLoChip > 0)
                        {
                            int displaySeatIdx = _tableInfo.ToDisplaySeatIndex(result.seatIdx);
                            PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(displaySeatIdx);
                            if (playerSeat != null)
                            {
                                playerSeat.GetAcquiredChipsFX().Clear();
                            }
                        }
                    }

                    // Busted seats play the gunshot and hide their hole cards. Seats with a
                    // positive bounty_prize then play the prize gain.
                    foreach (sbyte item in pk.bust_out_list)
                    {
                        int disp_seat_idx = _tableInfo.ToDisplaySeatIndex(item);

                        PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(disp_seat_idx);
                        if (player_seat.IsAssigned())
                        {
                            player_seat.GetBounty().PlayGunShot();
                            player_seat.HideHoleCards(); // 버스트아웃 플레이어 패 숨기기
                        }
                    }

                    foreach (gcs.P_Bounty_Result_Data bounty in pk.datas)
                    {
                        int disp_seat_idx = _tableInfo.ToDisplaySeatIndex(bounty.seat);

                        PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(disp_seat_idx);

                        if (player_seat.IsAssigned() && bounty.bounty_prize > 0)
                        {
                            player_seat.GetBounty().PlayGainPrize(bounty.bounty_prize);
                        }
                    }
                });

                GetDOTweenSequence().AppendInterval(1f);

                // One second later, each seat's stored bounty is set from bounty_chip and its
                // display updated, followed by another second before the sequence ends.
                GetDOTweenSequence().AppendCallback(() =>
                {
                    foreach (var data in pk.datas)
                    {
                        int disp_seat_idx = _tableInfo.ToDisplaySeatIndex(data.seat);

                        PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(disp_seat_idx);

                        if (player_seat.IsAssigned())
                        {
                            SeatInfo seat_info = player_seat.GetSeatInfo();

                            if (seat_info != null)
                            {
                                seat_info.SetBountyPrize(data.bounty_chip);

                                player_seat.UpdateBountyPrize();
                            }
                        }
                    }
                });

                GetDOTweenSequence().AppendInterval(1f);
            }

            GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

            
            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
        }

        /// <summary>
        /// High share of one pot on one board. winList starts with every result seat set to false,
        /// and each return entry sets its seat to whether chip_hi is positive, adding the seat if
        /// it was missing.
        /// </summary>
        private void PlayWinHigh(int potIdx, int boardIndex, Dictionary<int, gcs.P_ResultSeatInfo> resultDict, Dictionary<int, gcs.P_SeatCardHand> seatCardHands, gcs.P_ResultPotReturn potReturn, _e_co_win winType, sbyte foldWinSeat)
        {
            if (null == _chipsController)
            {
                return;
            }

            DG.Tweening.Tweener tweener = null;
            Dictionary<sbyte, bool> winList = resultDict.ToDictionary(
                x => x.Value.seatIdx,
                _ => false
            );

            long highGain = 0;
            // Every positive share's tween gets a 0.7 second delay and adds to highGain. Only the
            // last one, kept in tweener, receives the start action that plays the sound and sets
            // the pot label to GetRemainHigh for this board and pot.
            foreach (gcs.P_ResultPotReturn.ReturnChip returnChip in potReturn.returnChipList)
            {
                winList[returnChip.seatIdx] = (returnChip.chip_hi > 0);

                var tmpTween = PlayResultChip(_tableInfo.ToDisplaySeatIndex(returnChip.seatIdx), returnChip.chip_hi, potIdx);
                if (returnChip.chip_hi > 0 && null != tmpTween)
                {
                    highGain += returnChip.chip_hi;
                    tweener = tmpTween;
                    tweener.SetDelay(0.7f);
                }
            }

            // A fold win with no return entries still marks foldWinSeat as the winner, so its
            // label shows.
            if (winType == _e_co_win.fold_win && potReturn.returnChipList.Count == 0)
            {
                winList[foldWinSeat] = true;
            }

            if (null != tweener)
            {
                tweener.OnStart(() =>
                {
                    PlayWinChipMoveSound();
                    _chipsController.UpdatePot(potIdx, _remainResultPots.GetRemainHigh(boardIndex, potIdx));
                });
            }

            // 승리 유저의 패 표시, 승리유저 글자 표시, 승리 유저의 win prob 표시
            HideWinAll();
            bool isHiLo = ModuleGameType.IsHiLo(_tableInfo.GetGame());
            // For each seat that did not fold, showdowns highlight or dim the hole cards using the
            // first hand's card positions. Winners are labelled by win type: fold_win normal,
            // normal_win high in Hi-Lo games and normal otherwise, scoop_win scoop. Each seat
            // listed here needs a result entry and, on a showdown, a hand entry.
            foreach (var winPair in winList)
            {
                if (!resultDict[winPair.Key].isFold)
                {
                    if (winType != _e_co_win.fold_win)
                    {
                        PlayWinHoldCards(winPair.Key, boardIndex, winPair.Value, seatCardHands[winPair.Key].cardHands[0].CardPos);
                    }

                    if (winPair.Value)
                    {
                        switch (winType)
                        {
                            case _e_co_win.fold_win:
                                DisplayWin(winPair.Key, _e_win_type.normal);
                                break;
                            case _e_co_win.normal_win:
                                DisplayWin(winPair.Key, isHiLo ? _e_win_type.high : _e_win_type.normal);
                                break;
                            case _e_co_win.scoop_win:
                                DisplayWin(winPair.Key, _e_win_type.scoop);
                                break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Low share of a pot. The pot is hidden first, then the tween pattern of PlayWinHigh runs
        /// with chip_lo and GetRemainLow. The start action is attached only when some seat has a
        /// positive low share.
        /// </summary>
        private void PlayWinLow(int potIdx, int boardIndex, Dictionary<int, gcs.P_ResultSeatInfo> resultDict, Dictionary<int, gcs.P_SeatCardHand> seatCardHands,
            gcs.P_ResultPotReturn potReturn, _e_co_win winType)
        {
            if (null == _chipsController)
            {
                return;
            }

            // 스케일링 포함 애니메이션 끝내자.
            _chipsController.HidePot(potIdx);

            DG.Tweening.Tweener tweener = null;
            Dictionary<sbyte, bool> winList = resultDict.ToDictionary(
                x => x.Value.seatIdx,
                _ => false
            );
            foreach (gcs.P_ResultPotReturn.ReturnChip returnChip in potReturn.returnChipList)
            {
                winList[returnChip.seatIdx] = (returnChip.chip_lo > 0);

                var tmpTween = PlayResultChip(_tableInfo.ToDisplaySeatIndex(returnChip.seatIdx), returnChip.chip_lo, potIdx);
                if (returnChip.chip_lo > 0 && null != tmpTween)
                {
                    tweener = tmpTween;
                    tweener.SetDelay(0.7f);
                }
            }

            if (winList.Any(x => x.Value) && null != tweener)
            {
                tweener.OnStart(() =>
                {
                    PlayWinChipMoveSound();
                    _chipsController.UpdatePot(potIdx, _remainResultPots.GetRemainLow(boardIndex, potIdx));
                });
            }

            // normal_win resets labels, highlights cards from the second hand and marks low
            // winners. scoop_win only highlights cards from the second hand and keeps the labels
            // set by PlayWinHigh. Other win types change no cards or labels.
            switch (winType)
            {
                case _e_co_win.normal_win:
                    // 승리 유저의 패 표시, 승리유저 글자 표시
                    HideWinAll();
                    foreach (var winPair in winList)
                    {
                        if (!resultDict[winPair.Key].isFold)
                        {
                            PlayWinHoldCards(winPair.Key, boardIndex, winPair.Value, seatCardHands[winPair.Key].cardHands[1].CardPos);
                            if (winPair.Value)
                            {
                                DisplayWin(winPair.Key, _e_win_type.low);
                            }
                        }
                    }
                    break;
                case _e_co_win.scoop_win:
                    foreach (var winPair in winList)
                    {
                        if (!resultDict[winPair.Key].isFold)
                        {
                            PlayWinHoldCards(winPair.Key, boardIndex, winPair.Value, seatCardHands[winPair.Key].cardHands[1].CardPos);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A loser, or a winner with no card positions, gets DoLoseHand. Otherwise the given
        /// positions are highlighted on the hole cards and on the matching cards of board
        /// boardIndex.
        /// </summary>
        public void PlayWinHoldCards(int seatIndex, int boardIndex, bool isWin, List<byte> cardPos)
        {
            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(seatIndex);
            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);

            if (null == player_seat)
            {
                return;
            }

            PlayerHoleCards player_holecard = player_seat.GetHoleCards();
            if (null == player_holecard)
            {
                return;
            }

            if (!isWin || cardPos.Count == 0)
            {
                player_holecard.DoLoseHand();
                return;
            }

            player_holecard.DoHighlight(cardPos);
            _communityCardController.DoHighlight(boardIndex, player_holecard.CardCount, cardPos);
        }

        private void PlayWinChipMoveSound()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Chip_Move_To_Winner, _tableInfo.GetGCIndex());
        }

        /// <summary>
        /// Applies the side effects of a table state change.
        /// </summary>
        public void Draw_P_Table_State_INFO(gcs_co.P_Table_State_INFO pk_)
        {
            #region Main Pot
            if ((_tableInfo.GetState() != _e_table_state_t.CO_STATE_NONE) && (_tableInfo.GetState() != _e_table_state_t.CO_STATE_START_TIME) && (null == _rit.GetRITResultInfo()))
            {
                _chipsController.ShowMainPot();
                _chipsController.UpdatePosMainPot(_tableInfo.BoardCount == 2);
            }
            else
            {
                _chipsController.HideMainPot();
            }
            #endregion

            #region 쉬는시간
            // Any state packet received during a break closes the hand-for-hand notice and clears
            // the break flag.
            if (_tableInfo.IsBreakTime())
            {
                TablePopupController tablePopupController = GetTablePopupController();
                if (null != tablePopupController)
                {
                    tablePopupController.ClosePopup(PopupController.PopupType.MessageNotice_HandForHand);
                }

                _tableInfo.SetBreakTime(false);
            }
            #endregion

            #region 턴패널 초기화
            // CO_STATE_BET_FIRST hides the turn notice on occupied seats. CO_STATE_BET_SECOND
            // hides straddle bubbles with false, and CO_STATE_END with true.
            switch (_tableInfo.GetState())
            {
                case _e_table_state_t.CO_STATE_BET_FIRST:
                    {
                        foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
                        {
                            if (playerSeat.IsAssigned())
                            {
                                SeatInfo seatInfo = playerSeat.GetSeatInfo();

                                if (seatInfo != null && !seatInfo.IsEmpty())
                                {
                                    playerSeat.GetTimeBank().HideTurnNotice();
                                }
                            }
                        }
                    }
                    break;
                case _e_table_state_t.CO_STATE_BET_SECOND:
                    {
                        foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
                        {
                            if (playerSeat.IsAssigned())
                            {
                                playerSeat.HideStraddleBubble(false);
                            }
                        }
                    }
                    break;
                case _e_table_state_t.CO_STATE_END:
                    {
                        foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
                        {
                            if (playerSeat.IsAssigned())
                            {
                                playerSeat.HideStraddleBubble(true);
                            }
                        }
                    }
                    break;
            }
            #endregion

            #region 패초기화
            // A START_TIME state clears stored final-table info and closes its popup. A SHOW state
            // switches the input to showdown. An END state stops every time bank.
            if ((_tableInfo.GetState() == _e_table_state_t.CO_STATE_NONE) || (_tableInfo.GetState() == _e_table_state_t.CO_STATE_START_TIME))
            {
                if (_tableInfo.GetState() == _e_table_state_t.CO_STATE_START_TIME)
                {
                    if (_tableInfo._final_table_info != null)
                    {
                        _tableInfo._final_table_info = null;

                        GetTablePopupController().ClosePopup(PopupController.PopupType.InGameFinalTable);
                    }
                }
            }
            else if (_tableInfo.GetState(_e_table_state_t.CO_STATE_SHOW))
            {
                if (_inputController != null)
                {
                    _inputController.OnEnterShowDown();
                }
            }
            #endregion
            else
            {
                if (_tableInfo.GetState(_e_table_state_t.CO_STATE_END))
                {
                    StopAllTimeBank();
                }
            }

            #region 최종 턴패널
            // Relies on the enum order: any state numerically at or past CO_STATE_END hides
            // reserve buttons, and earlier states run ClearRoundEnd.
            if ((int)_e_table_state_t.CO_STATE_END <= (int)_tableInfo.GetState())
            {
                _inputController.ShowReserveBtn(RevBtn_t.none);
            }
            else
            {
                ClearRoundEnd();
            }
            #endregion

            _straddleControls.ResDataInfo(pk_, _gc_key);
        }

        public void Draw_P_Time_Bank_Select_RES(gcs_co.P_Time_Bank_Select_RES pk_)
        {
            _straddleControls.ResDataInfo(pk_, _gc_key);
        }

        /// <summary>
        /// Every stage number packet clears stage data first. Hand start closes the hand-for-hand
        /// notice; hand end notifies the splash and, during a break, restarts the break notice.
        /// </summary>
        public void Draw_P_Stage_No_INFO(gcs_play.P_Stage_No_INFO pk_)
        {
            ClearStageEnd();

            switch (pk_.stageNoTy)
            {
                case gcs_play.P_Stage_No_INFO.StageNo_t.StageNo_HandStart:
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.MessageNotice_HandForHand);
                    break;
                case gcs_play.P_Stage_No_INFO.StageNo_t.StageNo_HandEnd:
                    _splash.OnHandEnd();

                    if (_tableInfo.IsBreakTime())
                    {
                        _tableNotice.SetNoticeType(TableNoticeController.MessageNoticeType.BreakTime, GlobalTimeManager.GetSVDeadLine(_tableInfo.GetBreakEndTime()));
                    }

                    break;
            }

            DisplayStageNo();
        }

        public void Draw_P_Select_Reserve_INFO(RevBtn_t type_, bool check_)
        {
            if (null != _inputController)
            {
                _inputController.ShowReserveBtn(type_, check_);
            }
        }

        /// <summary>
        /// Turn timers refresh the one named seat. The straddle raise wait refreshes each listed
        /// seat. Both also redraw disconnect info.
        /// </summary>
        public void Draw_P_Time_INFO(gcs_play.P_Time_INFO pk_)
        {
            switch (pk_.rTTD.timeTy)
            {
                case _e_time.turnWaitTime:
                case _e_time.turn_time_bank:
                case _e_time.turnLockWaitTime:
                    {
                        int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.rTTD.seatIdx);
                        PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                        if (null != player_seat)
                        {
                            TimeBank timer = player_seat.GetTimeBank();
                            SeatInfo seat_info = player_seat.GetSeatInfo();
                            if (null != timer && null != seat_info)
                            {
                                timer.Refresh(seat_info);
                            }

                            player_seat.GetPlayerStatusPanel().SetDisconnectInfo(seat_info);
                        }
                    }
                    break;
                case _e_time.straddle_raise_wait_time:
                    {
                        foreach (var item in pk_.rTTD.seat_list)
                        {
                            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(item);
                            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                            if (null != player_seat)
                            {
                                TimeBank timer = player_seat.GetTimeBank();
                                SeatInfo seat_info = player_seat.GetSeatInfo();
                                if (null != timer && null != seat_info)
                                {
                                    timer.Refresh(seat_info);
                                }

                                player_seat.GetPlayerStatusPanel().SetDisconnectInfo(seat_info);
                            }
                        }
                    }
                    break;
            }

            if (_tableInfo.GetState() == _e_table_state_t.CO_STATE_BLIND)
            {
                SeatInfo seat_info = _tableInfo.GetMySeatInfo();
                if (seat_info != null && seat_info.IsInPlay())
                {
                    _straddleControls.ResDataInfo(pk_, _gc_key);
                }
            }
        }

        /// <summary>
        /// Batch form of the turn-timer case in Draw_P_Time_INFO. Each listed seat's time bank is
        /// refreshed; other timer types only reach the blind-state forward below.
        /// </summary>
        public void Draw_P_Time_List_INFO(gcs_play.P_Time_List_INFO pk_)
        {
            switch (pk_.timeTy)
            {
                case _e_time.turnWaitTime:
                case _e_time.turn_time_bank:
                case _e_time.turnLockWaitTime:
                    {
                        foreach (var data in pk_.datas)
                        {
                            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(data.seatIdx);
                            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                            if (null != player_seat)
                            {
                                TimeBank timer = player_seat.GetTimeBank();
                                SeatInfo seat_info = player_seat.GetSeatInfo();
                                if (null != timer && null != seat_info)
                                {
                                    timer.Refresh(seat_info);
                                }

                                player_seat.GetPlayerStatusPanel().SetDisconnectInfo(seat_info);
                            }
                        }
                    }
                    break;
            }

            if (_tableInfo.GetState() == _e_table_state_t.CO_STATE_BLIND)
            {
                SeatInfo seat_info = _tableInfo.GetMySeatInfo();
                if (seat_info != null && seat_info.IsInPlay())
                {
                    _straddleControls.ResDataInfo(pk_, _gc_key);
                }
            }
        }

        /// <summary>
        /// After the base version, redraws the main pot and every seat's chip display.
        /// </summary>
        public override void DisplayChipBB()
        {
            base.DisplayChipBB();
            _chipsController.DisplayMainPot();
            // PlayerSeatChips
            foreach (PlayerSeat player_seat in _playerSeatController.GetPlayerSeatList())
            {
                player_seat.DisplayChips();
            }
        }

        /// <summary>
        /// Stops coroutines on this object, then chip and board animations where those controllers
        /// exist, and clears _aii effects.
        /// </summary>
        public override void ClearAllAni()
        {
            base.ClearAllAni();

            StopAllCoroutines();

            if (_chipsController.IsAssigned())
            {
                _chipsController.ClearAllAni();
            }

            if (null != _communityCardController)
            {
                _communityCardController.ClearAllAni();
            }

            _aii.OnStageClear();
        }

        /// <summary>
        /// With no table info nothing is drawn.
        /// </summary>
        public void DisplayInfo(bool update = false)
        {
            if (_tableInfo == null)
            {
                return;
            }

            if (_centerInfo.IsAssigned())
            {
                if (false == App.IsHorizontal())
                {
                    _centerInfo.SetDisp(_tableInfo, update);
                }
                else
                {
                    _centerInfo.SetActive(false);
                }
            }

            // Both panels are deactivated first; then SetDisp is called only on the one that
            // matches the game type.
            if (_tournamentInfomationPanel.IsAssigned())
            {
                _tournamentInfomationPanel.SetActive(false);

                if (!ModuleGameType.IsRing(_tableInfo.GetSINo()))
                {
                    _tournamentInfomationPanel.SetDisp(_tableInfo);
                }
            }

            if (_ringInformationPanel.IsAssigned())
            {
                _ringInformationPanel.SetActive(false);

                if (ModuleGameType.IsRing(_tableInfo.GetSINo()))
                {
                    _ringInformationPanel.SetDisp(_tableInfo);
                }
            }
        }

        /// <summary>
        /// Shown only in vertical layout, and only while the SwipeGuide preference is 0 or unset,
        /// since GetInt returns the default 0 when the key is absent.
        /// </summary>
        private void DisplaySwipeGuide()
        {
            if (App.IsHorizontal())
            {
                return;
            }

            if (PlayerPrefs.GetInt("SwipeGuide", 0) == 0)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowSwipeGuide(_gc_key);
            }
        }



        #endregion

        #region 토너먼트
        public void draw_P_TGM_Addon_CMD(gcs_tco.P_TGM_Addon_CMD pk_)
        {
        }

        /// <summary>
        /// Sets each seat's bounty and resets the gained amount to 0. Seats without a view are
        /// skipped.
        /// </summary>
        public void Draw_P_TGM_Bounty_INFO(gcs_tco.P_TGM_Bounty_INFO pk_)
        {
            foreach (gcs.P_Bounty_Data bounty in pk_.datas)
            {
                int disp_seat_idx = _tableInfo.ToDisplaySeatIndex(bounty.seat);

                PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(disp_seat_idx);
                if (null == player_seat) continue;

                SeatInfo seat_info = player_seat.GetSeatInfo();

                if (seat_info != null)
                {
                    seat_info.SetBountyPrize(bounty.bounty_chip);
                    seat_info.SetBountyPrizeGain(0);
                    player_seat.UpdateBountyPrize();
                }
            }
        }

        /// <summary>
        /// Hides the comeback button once my tournament play is over.
        /// </summary>
        public void ProcessTournamentMyPlayEnd()
        {
            if (null != _inputController)
            {
                _inputController.ShowComebackButton(false);
            }
        }

        /// <summary>
        /// Records the end with the current local time converted to server time, redraws the main
        /// pot and hides every dealer mark.
        /// </summary>
        public void ProcessTournamentEnd()
        {
            _tableInfo.SetTournamentEnd(true);
            _tableInfo.SetTounamentEndTime(GlobalTimeManager.ToSVTime(System.DateTime.Now, false));

            _chipsController.DisplayMainPot();

            foreach (var dealerMarkGroup in _dealerMarkController.GetDealerMarks())
            {
                dealerMarkGroup.SetActive(false);
            }
        }

        public void HideWinProb()
        {
            foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
            {
                if (playerSeat != null)
                {
                    playerSeat.DisplayWinProbAll(false);
                }
            }
        }

        /// <summary>
        /// Runs on Unity's fixed step but redraws the info panels only when the half-second timer
        /// is ready, so DisplayInfo does not run on every step.
        /// </summary>
        private void FixedUpdate()
        {
            if(_infoUpdateTime.IsReady())
            {
                _infoUpdateTime.SetNow();
                DisplayInfo(true);
            }
        }

        /// <summary>
        /// Example: a total pot of 1000 with 250 in current bets gives 1250.
        /// </summary>
        public long GetTotalPot()
        {
            return _tableInfo.GetTotalPot() + _tableInfo.get_cur_betting();
        }
        #endregion

        #region 수신 시 가공으로 인한 테이블 사라짐

        /// <summary>
        /// Hides the message only on the transition into SD_SITPLAY: the bit must be clear in
        /// prevState_ and set now. A seat already playing leaves it alone.
        /// </summary>
        public void Draw_P_Sit_Play_INFO(gcs_play.P_Sit_Play_INFO pk_, uint prevState_)
        {
            SeatInfo seatInfo = _tableInfo.GetSeatInfoByRealSeatIndex(pk_.seatIdx);
            if(seatInfo != null && 
                (prevState_ & (uint)_e_seat_state_t.SD_SITPLAY) == 0 && 
                seatInfo.GetState(_e_seat_state_t.SD_SITPLAY))
            {
                ShowMsgInfo(false);
            }
        }

        /// <summary>
        /// Lobby에서 좌석을 선택해 들어온 경우 처리
        /// </summary>
        /// <param name="pk_"></param>
        /// <param name="is_my_seat_"></param>
        /// <param name="prev_arrange_"></param>
        public void Draw_P_Seat_INFO(gcs_play.P_Seat_INFO pk_, bool is_my_seat_, int prev_arrange_)
        {
            // With is_add the packet describes a seat state being entered; otherwise it describes
            // one being left. The seat info is looked up by real index.
            SeatInfo seatInfo = _tableInfo.GetSeatInfoByRealSeatIndex(pk_.seatIdx);

            if (pk_.is_add)
            { //추가
                switch ((_e_seat_state_t)pk_.actSeatState)
                {
                    case _e_seat_state_t.SD_SITDOWN: //착석
                        {
                            //자리 재배치
                            if (prev_arrange_ != _tableInfo.GetArrangeSeat())
                            {
                                // When the seat arrangement changed, the table rotates and break
                                // leaves the switch. The per-seat refresh, my-seat handling and
                                // user label request below are then skipped for this packet.
                                RotateTable(prev_arrange_);
                                break;
                            }
                            else
                            {
                                PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(seatInfo.GetDisplaySeatIndex());
                                if (playerSeat.IsAssigned())
                                {
                                    playerSeat.SetSeatInfo(seatInfo);
                                    playerSeat.Refresh();

                                    DisplayVPIP(seatInfo.GetDisplaySeatIndex());
                                }
                            }

                            if (seatInfo.IsMySeat())
                            {
                                //빈 좌석 오픈 처리
                                foreach (var playerSeat in _playerSeatController.GetPlayerSeatList())
                                {
                                    if (playerSeat.GetSeatInfo() == null)
                                    {
                                        playerSeat.DisplaySeatType(false);
                                    }
                                }

                                _inputController.OnSitDown(_tableInfo.IsTour());
                                _inputController.Refresh(_tableInfo);
                            }

                            GetUserLabelInfo(pk_.userData.user_no);
                        }
                        break;
                    case _e_seat_state_t.SD_SITOUT: //쉼
                        {
                            ShowIamBackBtn(pk_.seatIdx, true);
                        }
                        break;
                }

            }
            else
            { //종료
                switch ((_e_seat_state_t)pk_.actSeatState)
                {
                    case _e_seat_state_t.SD_SITDOWN: //퇴장
                        {
                            // Leaving the SD_SITDOWN state is a stand-up.
                            ProcessStandUp(pk_.seatIdx, is_my_seat_);
                        }
                        break;
                    case _e_seat_state_t.SD_SITReserve: //재예약
                        {
                            PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(seatInfo.GetDisplaySeatIndex());
                            if (null != playerSeat)
                            {
                                playerSeat.DisplayUserInfo();
                            }
                        }
                        break;
                    case _e_seat_state_t.SD_SITOUT:
                        {
                            ShowIamBackBtn(pk_.seatIdx, false);
                        }
                        break;
                    default:
                        break;
                }
            }


            // In horizontal layout my sit-out and straddle buttons are reinitialised after any
            // change to my seat.
            if (App.IsHorizontal())
            {
                if (is_my_seat_)
                {
                    _inputController.GetBtnSitout().InitData(_gc_key, _tableInfo);
                    _inputController.GetBtnStraddle().InitData(_gc_key, _tableInfo);
                }
            }
        }

        /// <summary>
        /// Opens, on the main sequence, the hands of seats that chose to show cards.
        /// </summary>
        public void Draw_P_Show_INFO(gcs_co.P_Show_INFO pk_)
        {
            InitDOTweenSequence();
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Showdown, _tableInfo.GetGCIndex());

            foreach (gcs_co.P_Show_INFO.Show_Data show_data in pk_.showDataList)
            {
                int display_seat_idx = _tableInfo.ToDisplaySeatIndex(show_data.seatIdx);
                PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);

                if (null == player_seat)
                {
                    continue;
                }

                if (_e_select_flag.CO_BTN_SHOWCARDS == show_data.btnFlags)
                {
                    PlayerHoleCards player_holecards = player_seat.GetHoleCards();

                    if (player_holecards != null)
                    {
                        player_holecards.PlayOpenAll(false, GetDOTweenSequence());
                    }
                }
            }
            

            // After the chosen hands open, Callback_P_Show_INFO opens the rest.
            GetDOTweenSequence().AppendCallback(Callback_P_Show_INFO);

            GetDOTweenSequence().AppendCallback(CallbackDOTweenSequenceEnd);

            LazySingleton<SocketManager>.Instance.Command.SetAsync(_tableInfo.GetGCKey(), true);
        }

        /// <summary>
        /// Opens every seat that still holds hole cards, whose last action was not a fold and whose
        /// cards are not yet open, by calling PlayOpenAll(true) outside the sequence.
        /// </summary>
        private void Callback_P_Show_INFO()
        {
            foreach (PlayerSeat playerSeat in _playerSeatController.GetPlayerSeatList())
            {
                var seatInfo = playerSeat.GetSeatInfo();
                if (seatInfo != null)
                {
                    if (seatInfo.GetHoleCardCount() != 0 && 
                        _e_select_flag.CO_BTN_FOLD != seatInfo.GetLastAction() && 
                        !seatInfo.IsHoleCardsOpen())
                    {
                        PlayerHoleCards player_holecards = playerSeat.GetHoleCards();
                        if (player_holecards != null)
                        {
                            player_holecards.PlayOpenAll(true);
                        }
                    }
                }
            }
        }

        public void Draw_P_TGM_BreakTime_NOTI(gcs_tco.P_TGM_BreakTime_NOTI pk_)
        {
            _tableNotice.SetNoticeType(TableNoticeController.MessageNoticeType.BreakTime, GlobalTimeManager.GetSVDeadLine(_tableInfo.GetBreakEndTime()));
        }

        public void Draw_P_Table_Enter_Start_INFO(gcs_play.P_Table_Enter_Start_INFO pk_)
        {
            _tableNotice.Clear();
        }

        /// <summary>
        /// Routes tournament notice codes. Some codes are deliberately left without an effect here.
        /// </summary>
        public void Draw_P_TGM_Notice_NOTI(gcs_tco.P_TGM_Notice_NOTI pk_)
        {
            if (pk_.code == tour.e_notice_type.game_end)
            {
                ProcessTournamentEnd();

                // For public games the table also stops using its session, asks for a relay
                // disconnect, and queues a message box whose confirm calls
                // OnConfirmCloseTableMessageBox.
                if (_tableInfo != null && _tableInfo.Public_game_yn)
                {
                    _tableInfo.GetSession()?.SetNoUse(true);
                    LazySingleton<SocketManager>.Instance.req_relay_disconnect(_tableInfo.GetGCKey());
                    _tableInfo.AddMessageBox(
                        E_MESSAGEBOX_TYPE.OK,
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_empry_table_watching").ParceNewLine(),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                        null,
                        OnConfirmCloseTableMessageBox,
                        null,
                        E_MESSAGEBOX_Size.Small
                    );
                }
            }
            else if (pk_.code == tour.e_notice_type.HFH_start)
            {
                // param1 gives the start day kind. For First, a param2 of 1 shows the multi-day
                // end notice with the tour's day, or 0 without tour data; other values show the
                // hand-for-hand start notice. StandByStart treats param2 as seconds from now, and
                // StandByStop treats it as a server time.
                var day = (_e_tour_Hand_for_Hand_Start_Day)pk_.param1;
                switch (day)
                {
                    case _e_tour_Hand_for_Hand_Start_Day.First:
                        {
                            if (pk_.param2 == 1L)
                            {
                                gcs_tco.P_TGM_Tour_Data_Info info = _tableInfo.GetTourDataInfo();
                                _tableNotice.SetMultiDayEnd(info != null ? _tableInfo.GetTourDataInfo().multiday_step.GetDay() : 0);
                            }
                            else
                            {
                                _tableNotice.SetNoticeType(TableNoticeController.MessageNoticeType.HandForHandStart, DateTime.MinValue);
                            }
                        }
                        break;
                    case _e_tour_Hand_for_Hand_Start_Day.AfterLevelChange:
                        _tableNotice.SetNoticeType(TableNoticeController.MessageNoticeType.HandForHandStart, DateTime.MinValue);
                        break;
                    case _e_tour_Hand_for_Hand_Start_Day.StandByStart:
                        {
                            long endTime = GlobalTimeManager.ToSVTime(DateTime.Now.AddSeconds(pk_.param2), false);
                            _tableNotice.SetNoticeType(TableNoticeController.MessageNoticeType.StandByStart, GlobalTimeManager.ToLocalTime(endTime));
                        }
                        break;
                    case _e_tour_Hand_for_Hand_Start_Day.StandByStop:
                        {
                            long endTime = pk_.param2;
                            _tableNotice.SetNoticeType(TableNoticeController.MessageNoticeType.StandByStop, GlobalTimeManager.ToLocalTime(endTime));
                        }
                        break;
                }
            }
            else if (pk_.code == tour.e_notice_type.HFH_end)
            {
                _tableNotice.SetHandForHandEnd();
            }
            else if ((pk_.code == tour.e_notice_type.pause_invoke_start)
                || (pk_.code == tour.e_notice_type.pause_invoke_end)
                || (pk_.code == tour.e_notice_type.LR_end)
                || (pk_.code == tour.e_notice_type.Rebuy_end))
            {
            }
            else if (pk_.code == tour.e_notice_type.table_move)
            {
                ShowLoading(true, true);
            }
            else if ((pk_.code == tour.e_notice_type.final_table_shuffle)
                || (pk_.code == tour.e_notice_type.final_table_game_start)
                || (pk_.code == tour.e_notice_type.wait_already_started)
                || (pk_.code == tour.e_notice_type.setting_modified)
            )
            {
                if (pk_.code == tour.e_notice_type.final_table_game_start)
                {
                    GetTablePopupController().ClosePopup(PopupController.PopupType.InGameFinalTable);
                }
            }
        }

        /// <summary>
        /// Opens the final table popup only when it is not already open, then updates the table
        /// background.
        /// </summary>
        public void Draw_P_TGM_Enter_Final_Table_INFO(gcs_tco.P_TGM_Enter_Final_Table_INFO pk_)
        {
            var pop = GetTablePopupController().GetPopup(PopupController.PopupType.InGameFinalTable);
            if (pop == null)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowInGamesFinalTable(GetTablePopupController(), _gc_key, _tableInfo.GetClubNo(), _tableInfo.GetTourDataInfo().name, pk_);
            }

            SetTableBG();
        }

        public void Draw_P_TGM_Tour_Data_Info(gcs_tco.P_TGM_Tour_Data_Info pk_)
        {
            DisplayInfo();
            SetTableBG();

            foreach (var item in _playerSeatController.GetPlayerSeatList())
            {
                item.Draw_P_TGM_Tour_Data_Info(pk_);
            }
        }
        #endregion

        #region CLUB이벤트
        /// <summary>
        /// Arrival of table data ends the loading state begun in Start, runs a full RefreshGame,
        /// and shows the allin message only for that game option.
        /// </summary>
        public void Draw_P_Table_Data_INFO(gcs_co.P_Table_Data_INFO pk_)
        {
            ShowLoading(false, true);

            RefreshGame();

            _allin_tour_msg.SetActive(_e_game_option.allin == _tableInfo.GetGameOptionTy());
        }
        #endregion

        /// <summary>
        /// Shows my own chat bubble at my real seat index.
        /// </summary>
        public void ShowChatEmoji(gcd._e_chat type_, string msg_)
        {
            var mySeatInfo = _tableInfo.GetMySeatInfo();
            if (mySeatInfo != null)
            {
                _chatEmojiController.ShowMsg((sbyte)mySeatInfo.GetRealSeatIndex(), type_, msg_);
            }
        }

        /// <summary>
        /// Messages from blocked senders are dropped. The bubble shows only when the seat at that
        /// index still belongs to the sender's user number, so a message from a seat that has since
        /// changed hands does not appear.
        /// </summary>
        public void Draw_P_Chat_INFO(gcs_play.P_Chat_INFO pk_)
        {
            if (!LazySingleton<SystemManager>.Instance.Setting.get_block_chat(pk_.user_no))
            {
                int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seat_idx);
                PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                if (null != player_seat)
                {
                    SeatInfo seatInfo = player_seat.GetSeatInfo();
                    if (seatInfo != null && seatInfo.GetUserInfo().GetUserNo() == pk_.user_no)
                    {
                        _chatEmojiController.ShowMsg(pk_.seat_idx, pk_.type, pk_.msg);
                    }
                }

                // 보낸 사람 기준 추천 이모지 닫기
                if (pk_.user_no == FSMonoSingleton<AccountManager>.Instance.GetUserNo())
                {
                    Chat_Recommand_Emoji_Close();
                }

            }
        }

        /// <summary>
        /// A hello notice follows the same sender checks but uses SeatInShowMsg. Other notice types
        /// fall back to the plain chat handler.
        /// </summary>
        public void Draw_P_Chat_INFO(gcs_play.P_Chat_INFO pk_, _e_notice type_)
        {
            switch (type_)
            {
                case _e_notice.hello:
                    {
                        if (!LazySingleton<SystemManager>.Instance.Setting.get_block_chat(pk_.user_no))
                        {
                            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seat_idx);
                            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                            if (null != player_seat)
                            {
                                SeatInfo seatInfo = player_seat.GetSeatInfo();
                                if (seatInfo != null && seatInfo.GetUserInfo().GetUserNo() == pk_.user_no)
                                {
                                    _chatEmojiController.SeatInShowMsg(pk_);
                                }
                            }

                            // 보낸 사람 기준 추천 이모지 닫기
                            if (pk_.user_no == FSMonoSingleton<AccountManager>.Instance.GetUserNo())
                            {
                                Chat_Recommand_Emoji_Close();
                            }

                        }

                        TablePopupController tablePopupController = GetTablePopupController();
                        if (null != tablePopupController)
                        {
                            // Forwards the hello packet to every open in-game chat emoji popup
                            // through Publish.
                            tablePopupController.Publish<PopupController.PopupType>(
                                delegate (BasePopupMonoBehaviour popup, PopupController.PopupType type)
                                {
                                    popup.ResDataInfo(pk_, _gc_key);
                                }, PopupController.PopupType.InGameChatEmoji
                            );
                        }
                    }
                    break;
                default:
                    Draw_P_Chat_INFO(pk_);
                    break;
            }
        }

        /// <summary>
        /// After club data arrives, refreshes the background, the auto start and authorized buy-in
        /// buttons, the authorization request and the info panels.
        /// </summary>
        public void Draw_P_Club_Data_INFO(gcs_play.P_Club_Data_INFO pk_)
        {
            SetTableBG();

            DisplayAutoStartButton();

            DisplayAuthorizedBuyinButton();
            DisplayBuyinAuthorizationRequest();
            DisplayInfo();
        }

        /// <summary>
        /// Only a packet with authorized_buyin_update changes the stored setting and redraws the
        /// button.
        /// </summary>
        public void Draw_P_Club_Option_Change_RES(gcs_play.P_Club_Option_Change_RES pk_)
        {
            if (pk_.authorized_buyin_update)
            {
                _tableInfo._club_data_info.authorized_buyin_on = pk_.authorized_buyin;
                DisplayAuthorizedBuyinButton();
            }
        }

        public void Draw_P_Club_Auth_Buyin_Register_INFO(gcs_play.P_Club_Auth_Buyin_Register_INFO pk_)
        {
            DisplayAuthorizedBuyinButton();
        }

        public void Draw_P_Club_Auth_Buyin_Process_RES(gcs_play.P_Club_Auth_Buyin_Process_RES pk_)
        {
            DisplayAuthorizedBuyinButton();

            // Success shows a toast for approve or reject. Any error code goes to ErrorCodeHelper
            // with this method's name.
            if (pk_.err_cd == gs._e_err_t.no_error &&
                pk_.is_approve)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_acceptance_complete"), false);
            }
            else if (pk_.err_cd == gs._e_err_t.no_error &&
                !pk_.is_approve)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_reject_complete"), false);
            }
            else
            {
                ErrorCodeHelper.HandleLocalize(pk_.err_cd, MethodInfo.GetCurrentMethod().Name, _tableInfo.GetClubNo(), _tableInfo.GetGCKey());
            }
        }

        public void Draw_P_Club_Auth_Buyin_Process_INFO(gcs_play.P_Club_Auth_Buyin_Process_INFO pk_)
        {
            DisplayBuyinAuthorizationRequest();

            if (pk_.is_approve)
            {
                bool have_empty_seat = false;

                // On approval, the seats are searched around the table starting at reserve_seat.
                // With 9 seats and reserve_seat 7 the order is 7, 8, 0, 1 and so on, and the first
                // seat view without seat info is clicked as an empty seat.
                for (int i = 0; i < _tableInfo.GetMaxSeat(); i++)
                {
                    int seat_idx = (pk_.reserve_seat + i) % _tableInfo.GetMaxSeat();
                    int display_seat_idx = _tableInfo.ToDisplaySeatIndex(seat_idx);

                    PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                    if (playerSeat == null) continue;
                    if (playerSeat.GetSeatInfo() == null)
                    {
                        have_empty_seat = true;
                        playerSeat.OnClickEmptySeat();
                        break;
                    }
                }

                // If no free seat was found, a toast from the localization key is shown instead.
                if (!have_empty_seat)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-1123").ParceNewLine(), false);
                }
            }
        }

        /// <summary>
        /// Redraws VPIP only for seat views that have seat info.
        /// </summary>
        public void DisplayVPIPAll()
        {
            foreach (PlayerSeat item in _playerSeatController.GetPlayerSeatList())
            {
                if (null != item.GetSeatInfo())
                {
                    DisplayVPIP(item.GetDisplayIndex());
                }
            }
        }

        public void DisplayVPIP(int display_seat_idx_)
        {
            PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(display_seat_idx_);
            if (null == playerSeat) return;

            var seatInfo = playerSeat.GetSeatInfo();
            if (seatInfo == null) return;

            bool is_me = seatInfo.IsMySeat();
            PlayerStatusPanel status_panel = playerSeat.GetPlayerStatusPanel();
            status_panel.UpdateUI_RunInfo(seatInfo.RunIcon);

            var vpip = _tableInfo.GetRestrictVpipBps();
            var hand = _tableInfo.GetRestrictVpipHand();

            // My seat shows the table restriction against my own value and the table's joined hand
            // count. Other seats show their own value, with zero for the hand requirement.
            if (is_me)
            {
                status_panel.UpdateUI_VpipBps(true, vpip, seatInfo._vpip_bps, _tableInfo._join_hand_cnt);
                status_panel.UpdateUI_VpipHand(true, hand, _tableInfo._join_hand_cnt, vpip);
            }
            else
            {
                status_panel.UpdateUI_VpipBps(false, vpip, seatInfo._vpip_bps, _tableInfo._join_hand_cnt);
                status_panel.UpdateUI_VpipHand(false, 0, 0, seatInfo._vpip_bps);
            }
        }

        public void Draw_P_Buyin_CMD(gcs_play.P_Buyin_CMD pk_)
        {
            // The required amount is the larger of the table minimum and ratholingChip. With a
            // minimum of 1000, ratholingChip 1500 and an account of 1200, 1500 exceeds 1200, so a
            // cancel request is sent and the insufficient balance popup shown. With an account of
            // 1500 or more, the buy-in popup opens along with the turn notice.
            long minimumBuyIn = _tableInfo.GetMinimumBuyin();
            if (minimumBuyIn < pk_.ratholingChip)
            {
                minimumBuyIn = pk_.ratholingChip;
            }

            if (minimumBuyIn <= pk_.account)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowBuyinPopup(GetTablePopupController(), pk_.sead_cmd, _tableInfo.GetGCKey());

                // 바이인 알림
                LazySingleton<SmartFocusManager>.Instance.OnTurnNotice(_tableInfo.GetGCIndex());
            }
            else
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_Buyin_REQ(_gc_key, _e_buyin_t.cancel, 0);

                FSMonoSingleton<PopupManager>.Instance.ShowInsufficientBalancePopup(GetTablePopupController(), _tableInfo.GetGCKey());
            }
        }

        /// <summary>
        /// Shows the insufficient balance popup in its wait-list form, with the balance and minimum
        /// buy-in from the reply.
        /// </summary>
        public void Draw_P_Wait_List_Add_Wait_RES(gcs_play.P_Wait_List_Add_Wait_RES pk_)
        {
            FSMonoSingleton<PopupManager>.Instance.ShowInsufficientBalancePopup(
                GetTablePopupController(),
                _tableInfo.GetGCKey(),
                true,
                _tableInfo.GetClubNo(),
                pk_.balance,
                pk_.min_buyin
            );
        }

        /// <summary>
        /// Unknown user numbers are skipped. Each found seat redraws its label info from its seat
        /// data.
        /// </summary>
        public void DisplayLabelInfo(List<long> user_nos_)
        {
            foreach (long user_no in user_nos_)
            {
                PlayerSeat playerSeat = _playerSeatController.GetPlayerSeatByUserNo(user_no);
                if (null == playerSeat) continue;
                playerSeat.GetPlayerStatusPanel().ShowLabelInfo(playerSeat.GetSeatInfo(), _tableInfo);
            }
        }

        /// <summary>
        /// After a completed buy-in, every seat's display index is recomputed from its real index.
        /// If GetArrangeSeat now differs from the value read before, RotateTable runs with the old
        /// value.
        /// </summary>
        public void Draw_P_Buyin_RES(gcs_play.P_Buyin_RES pk_)
        {
            if (_e_buyin_t.buyin == pk_.buyinTy)
            {
                int prev_arrange = _tableInfo.GetArrangeSeat();

                var seat_list = _tableInfo.GetSeatInfoList();
                foreach (SeatInfo item in seat_list)
                {
                    item.SetDisplaySeatIndex(TableCommonFuction.ConvertSeatIndexRealToDisplay(item.GetRealSeatIndex(), _tableInfo));
                }

                if (prev_arrange != _tableInfo.GetArrangeSeat())
                {
                    RotateTable(prev_arrange);
                }
            }
        }

        /// <summary>
        /// Redraws the comeback button and state only while the seat is in SD_SITOUT.
        /// </summary>
        public void Draw_P_Sitout_Time_INFO(gcs_play.P_Sitout_Time_INFO pk_)
        {
            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seat);
            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
            if (null != player_seat)
            {
                if (player_seat.GetSeatInfo() == null)
                {
                    return;
                }

                if (player_seat.GetSeatInfo().GetState(_e_seat_state_t.SD_SITOUT))
                {
                    ShowIamBackBtn(player_seat.GetSeatInfo().GetRealSeatIndex(), player_seat.GetSeatInfo().GetState(_e_seat_state_t.SD_SITOUT));
                }
            }
        }

        /// <summary>
        /// Only one recommended emoji is held at a time; while one is stored, new ones are ignored.
        /// Type 0 is ignored.
        /// </summary>
        public void Draw_P_Chat_Reco_Emoji_INFO(gcs_play.P_Chat_Reco_Emoji_INFO pk_)
        {
            if (_tableInfo.GetChatRecommandEmoji() != null)
            {
                return;
            }

            // Types below 15 are stored and shown by Draw_P_Chat_Reco_Emoji_INFO_Win_Loss during
            // the result sequence; higher types are shown at once.
            if (0 != pk_.reco_emoji_ty)
            {
                if (15 > (byte)pk_.reco_emoji_ty)
                {
                    _tableInfo.SetChatRecommandEmoji(pk_);
                }
                else
                {
                    RecommandEmoji(pk_);
                }
            }
        }

        /// <summary>
        /// Shows the stored emoji and clears it, so it appears at most once per stored packet.
        /// </summary>
        public void Draw_P_Chat_Reco_Emoji_INFO_Win_Loss()
        {
            if (_tableInfo.GetChatRecommandEmoji() != null)
            {
                RecommandEmoji(_tableInfo.GetChatRecommandEmoji());
                _tableInfo.SetChatRecommandEmoji(null);
            }
        }

        /// <summary>
        /// 추천 이모지 숨기기
        /// </summary>
        public void Chat_Recommand_Emoji_Close()
        {
            RecommandEmojiClose();
        }

        /// <summary>
        /// For my seat, showing the comeback button hides the reserve buttons, and hiding it
        /// restores the reserve type and check stored for this table in ReserveInfoManager. The
        /// comeback button receives the sit-out keep time and my expiry time. Every seat's state
        /// text is redrawn afterwards.
        /// </summary>
        public void ShowIamBackBtn(int seatIdx_, bool show_)
        {
            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(seatIdx_);
            PlayerSeat player_seat = _playerSeatController.GetPlayerSeat(display_seat_idx);
            if (null != player_seat)
            {
                if (player_seat.IsMySeat())
                {
                    if (show_)
                    {
                        _inputController.HideReserveBtn();
                    }
                    else
                    {
                        _inputController.ShowReserveBtn(FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveType(_tableInfo.GetGCIndex()), FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveCheck(_tableInfo.GetGCIndex()));
                    }
                    _inputController.ShowComebackButton(show_, _tableInfo.IsTour(), GameConfig._sitoutKeepTime, player_seat.GetSeatInfo().GetSitoutExpireTime());
                }

                player_seat.GetPlayerStatusPanel().DisplayState(_tableInfo.IsTour(), _tableInfo.GetClubNo(), player_seat.GetSeatInfo());
            }
        }

        public void Draw_P_TGM_Addon_INFO(gcs_tco.P_TGM_Addon_INFO pk_)
        {
            var playerSeat = _playerSeatController.GetPlayerSeat(_tableInfo.ToDisplaySeatIndex(pk_.seatIdx));
            playerSeat.Refresh();
        }

        public void Draw_P_TGM_CURRENT_INFO(gcs_tco.P_TGM_CURRENT_INFO pk_)
        {

        }

        /// <summary>
        /// Emits the DisplayChipBB signal, redraws the info panels, and shows the blind level
        /// notice with the new blinds, ante and level. Day and end hand step are 0 without tour
        /// data.
        /// </summary>
        public void Draw_P_TGM_Level_NOTI(gcs_tco.P_TGM_Level_NOTI pk_)
        {
            FSSignalService.Emit(FSSignalKeys.DisplayChipBB);
            DisplayInfo();

            int day = 0;
            int endHandStep = 0;
            gcs_tco.P_TGM_Tour_Data_Info tourInfo = _tableInfo.GetTourDataInfo();
            if (tourInfo != null)
            {
                day = tourInfo.multiday_step.GetDay();
                endHandStep = tourInfo.multiday_end_blind_level;
            }

            _tableNotice.SetNoticeTypeBlindLvUp(
                _tableInfo.GetSINo(),
                _tableInfo.GetClubNo(),
                pk_.curSB,
                pk_.curBB,
                pk_.curAnte,
                day,
                endHandStep,
                pk_.curLevel
            );
        }

        /// <summary>
        /// Handles the reply to my own seat request.
        /// </summary>
        public void Draw_P_Seat_RES(gcs_play.P_Seat_RES pk_, int seatIdx_, bool isMySeat_)
        {
            #region 액션 부분 실패결과처리
            // A failed sit-down resets that seat's display type, then shows a message chosen by
            // the error code and returns.
            if (pk_.err_cd != gs._e_err_t.no_error)
            {
                if (pk_.isAdd)
                {
                    if ((uint)_e_seat_state_t.SD_SITDOWN == pk_.actSeatState)
                    { //착석
                        int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seatIdx);
                        PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                        if (null != playerSeat)
                        {
                            playerSeat.DisplaySeatType(false);
                        }

                        // Same IP and same GPS errors show a toast. must_authorized_buyin marks
                        // the table as waiting for approval and shows the request. table_blocked
                        // shows a kick-out box worded for ring or tournament games. restrict_vpip
                        // stores the refusal and shows the required percentage. Any other error
                        // goes to ErrorCodeHelper.
                        if (gs._e_err_t.same_ip_existence == pk_.err_cd)
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_same_ip"), true);

                            return;
                        }
                        else if (gs._e_err_t.same_gps_existence == pk_.err_cd)
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_same_gps"), true);

                            return;
                        }
                        else if (gs._e_err_t.must_authorized_buyin == pk_.err_cd)
                        {
                            _tableInfo._club_data_info.authorized_buyin_waiting_approve = true;
                            DisplayBuyinAuthorizationRequest();

                            return;
                        }
                        else if (gs._e_err_t.table_blocked == pk_.err_cd)
                        {
                            if (ModuleGameType.IsRing(_tableInfo.GetSINo()))
                            {
                                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                                    E_MESSAGEBOX_TYPE.OK,
                                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_notice_kickout_ringgame").ParceNewLine(),
                                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                    null,
                                    OnConfirmCloseTableMessageBox,
                                    null,
                                    E_MESSAGEBOX_Size.Small
                                );
                            }
                            else
                            {
                                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                                    E_MESSAGEBOX_TYPE.OK,
                                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_notice_kickout_mtt").ParceNewLine(),
                                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                    null,
                                    OnConfirmCloseTableMessageBox,
                                    null,
                                    E_MESSAGEBOX_Size.Small
                                );
                            }

                            return;
                        }
                        else if (gs._e_err_t.restrict_vpip == pk_.err_cd)
                        {
                            _tableInfo._club_data_info.not_sitdown_by_vpip = true;
                            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_vpip_required_fail"), GlobalFunction.DisplayPercent((ushort)_tableInfo.GetRestrictVpipBps())), true);

                            return;
                        }

                        ErrorCodeHelper.HandleLocalize(pk_.err_cd, MethodInfo.GetCurrentMethod().Name, _tableInfo.GetClubNo(), _tableInfo.GetGCKey());

                        return;
                    }
                    else if ((uint)_e_seat_state_t.SD_SITOUT == pk_.actSeatState)
                    { //쉼
                        // A sit-out failure caused by an expired sit-out time reinitialises the
                        // sit-out button in horizontal layout and queues a message box.
                        if (pk_.err_cd == gs._e_err_t.expire_sitout_time)
                        {
                            if (App.IsHorizontal())
                            {
                                _tableInfo?.GetMySeatInfo();
                                _inputController.GetBtnSitout().InitData(_gc_key, _tableInfo);
                            }

                            _tableInfo.AddMessageBox(
                                E_MESSAGEBOX_TYPE.OK,
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_expire_sitout_time").ParceNewLine(),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_ok"),
                                ""
                            );

                            return;
                        }
                    }
                }
            }
            #endregion
            else
            {
                if (pk_.isAdd)
                {
                    // On a successful sit-down, every empty seat view switches to the (false,
                    // true) display, then my chosen seat to (true, true).
                    if ((uint)_e_seat_state_t.SD_SITDOWN == pk_.actSeatState)
                    { //착석
                        //빈 좌석 오픈 처리
                        foreach (var seat in _playerSeatController.GetPlayerSeatList())
                        {
                            if (seat.GetSeatInfo() == null)
                            {
                                seat.DisplaySeatType(false, true);
                            }
                        }

                        int display_seat_idx = _tableInfo.ToDisplaySeatIndex(pk_.seatIdx);
                        PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(display_seat_idx);
                        if (null != playerSeat)
                        {
                            playerSeat.DisplaySeatType(true, true);
                        }
                    }
                }
                else
                {
                    // Successfully leaving sit-out hides that seat's comeback button.
                    if ((uint)_e_seat_state_t.SD_SITOUT == pk_.actSeatState)
                    {
                        //쉼
                        ShowIamBackBtn(pk_.seatIdx, false);
                    }
                }
            }

            // Reached only by packets that did not return above. My straddle button is
            // reinitialised when it exists.
            if (isMySeat_)
            {
                if (null != _inputController.GetBtnStraddle())
                {
                    _inputController.GetBtnStraddle().InitData(_gc_key, _tableInfo);
                }
            }
        }

        /// <summary>
        /// Null packets are ignored. Waiting buttons are reset first. A registered player then sees
        /// cancel with their ordinal position; otherwise, when the wait list is on, join is shown,
        /// with the waiting count when it is positive.
        /// </summary>
        public void Draw_P_Wait_List_Update_Wait_INFO(gcs_play.P_Wait_List_Update_Wait_INFO pk_)
        {
            if (pk_ == null) 
                return;

            GetNHPLOInputController().InitWaiting();

            if (pk_.is_reg)
            {
                GetNHPLOInputController().ShowCancelWaiting(string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_my_position"), GlobalFunction.GetRankOrdinalName(pk_.reg_order_num)));
            }
            else
            {
                if(pk_.wait_list_on)
                {
                    if(0 < pk_.wait_user_cnt)
                    {
                        GetNHPLOInputController().ShowJoinWaiting(string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_waiting_players"), pk_.wait_user_cnt));
                    }
                    else
                    {
                        GetNHPLOInputController().ShowJoinWaiting();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the waiting buttons, then sends the server's seat command back as a seat request
        /// with the same add flag, seat, state and command type.
        /// </summary>
        public void Draw_P_Seat_CMD(gcs_play.P_Seat_CMD pk_)
        {
            GetNHPLOInputController().InitWaiting();

            LazySingleton<SocketManager>.Instance.Sender.game_P_Seat_REQ(_gc_key, pk_.isAdd, pk_.seatIdx, pk_.actSeatState, pk_.seat_cmd_ty);
        }

        #region 버튼이벤트
        /// <summary>
        /// 토너먼트 정보
        /// </summary>
        public void OnClickTournamentInfomation()
        {
            gcs_tco.P_TGM_Tour_Data_Info tourInfo = _tableInfo.GetTourDataInfo();

            if (tourInfo == null) return;

            // In multi-game mode the tournament info is sent to the lobby process and no popup
            // opens here.
            if (App.IsMultiGame())
            {
                MultiProcessHelper.SendShowLobby(tourInfo.name_color, tourInfo.buyin_txt, tourInfo.satellite_group, tourInfo.satellite_stage);
                return;
            }

            if (null == GetTablePopupController()) return;

            // Works as a toggle: if the tournament or satellite information popup is open, it is
            // closed and nothing else happens.
            BasePopupMonoBehaviour popup = GetTablePopupController().GetPopup(PopupController.PopupType.Tournament_Infomation);
            if (null != popup)
            {
                popup.OnClickClose();
                return;
            }

            popup = GetTablePopupController().GetPopup(PopupController.PopupType.Satellite_Information_Popup);
            if (null != popup)
            {
                popup.OnClickClose();
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.AuthoBuyIn_Popup);

            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableHostSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameRealTimeResultPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameHandHistoryPopup);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTableSetting);
            GetTablePopupController().ClosePopup(PopupController.PopupType.BuyIn);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameMyProfile);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameChatEmoji);
            GetTablePopupController().ClosePopup(PopupController.PopupType.InGameTopUp);

            // Public games open the public information popup with the tour data fields. Club games
            // open the club one by club and tour number.
            if (GlobalFunction.IsPublicGame(_tableInfo.GetClubNo()))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(_gc_key, _tableInfo.get_tour_no(), tourInfo.name, tourInfo.start_time,
                    _tableInfo.GetSINo(), _tableInfo.GetTourDataInfo().name_color, _tableInfo.GetTourDataInfo().buyin_txt, _tableInfo.GetTourDataInfo().satellite_group,
                    _tableInfo.GetTourDataInfo().satellite_stage, false);
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Club(_gc_key, _tableInfo.GetClubNo(), _tableInfo.get_tour_no(), tourInfo.name, tourInfo.start_time,
                     _tableInfo.GetSINo(), -1, false);
            }
        }

        /// <summary>
        /// 추가룸바이(애드온)
        /// </summary>
        public void OnClickAddOnButton()
        {
            // Without table info for this key nothing is sent. Otherwise a click sound plays and
            // the add-on check goes out with the table's add-on type.
            var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableInfo == null) return;

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            LazySingleton<SocketManager>.Instance.Sender.tgm_P_TGM_AddonCheck_REQ(_gc_key, tableInfo.GetAddOnType());
        }

        /// <summary>
        /// 리바이(다시 사기)
        /// </summary>
        public void OnClickRebuyButton()
        {
            LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
        }

        /// <summary>
        /// 래빗 헌팅 버튼
        /// </summary>
        public void OnClickRabbitHunting()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
        }

        /// <summary>
        /// 핸드맥락 보기 버튼
        /// </summary>
        public void OnClickRankHistory()
        {
        }
        #endregion

        #region 내부 함수
        /// <summary>
        /// Finds the children named MsgText and Text by name; if MsgText is missing nothing
        /// changes. When shown, the text is set and its background resized to fit.
        /// </summary>
        private void ShowMsgInfo(bool show_, string msg_ = "")
        {
            Transform mast_text_tf = this.gameObject.transform.Find("MsgText");
            if (null != mast_text_tf)
            {
                mast_text_tf.gameObject.SetActive(show_);
                if (show_)
                {
                    Transform text_tf = mast_text_tf.Find("Text");
                    if (null != text_tf)
                    {
                        Text text_txt = text_tf.GetComponent<Text>();
                        text_txt.text = msg_;

                        UIUtil.ResizeTextBackground(mast_text_tf.gameObject, text_txt, 290, 60, 50, 6);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the seat view for the leaving seat.
        /// </summary>
        private void ProcessStandUp(int seatIdx_, bool isMySeat_)
        {
            //퇴장 처리
            int display_seat_idx = _tableInfo.ToDisplaySeatIndex(seatIdx_);
            PlayerSeat playerSeat = _playerSeatController.GetPlayerSeat(display_seat_idx);
            if (null != playerSeat)
            {
                playerSeat.SetSeatInfo(null);
                playerSeat.Refresh();
            }

            // When it was my seat, every empty seat switches display type, and the input and
            // splash enter stand-up mode.
            if (isMySeat_)
            {
                //빈 좌석 오픈 처리
                foreach (var playerSeat1 in _playerSeatController.GetPlayerSeatList())
                {
                    if (playerSeat1.GetSeatInfo() == null)
                    {
                        playerSeat1.DisplaySeatType(false);
                    }
                }

                //나 퇴장
                _inputController.OnStandUp();
                _splash.OnStandUp();
            }
        }

        /// <summary>
        /// After the base handling, pausing closes the RunItMultiTime and Allin decision popups.
        /// </summary>
        public override void SetAppPause(bool pause_)
        {
            base.SetAppPause(pause_);

            if (pause_)
            {
                GetTablePopupController().ClosePopup(PopupController.PopupType.RunItMultiTime);

                GetTablePopupController().ClosePopup(PopupController.PopupType.AllinInsurance);
                GetTablePopupController().ClosePopup(PopupController.PopupType.AllinInsuranceOpponentPopup);
            }
        }

        #endregion

    }
}
