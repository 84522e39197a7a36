/*
 * Drives one slot of the multi-table switcher strip. A slot shows either an add-table placeholder
 * or a compact summary of the table at its index: background art by game kind, pot, a status
 * label, the player's hole cards and the turn timer. The container sets the slot index through
 * Initialize, then calls Refresh, DisplayState and DisplayTimer as table events arrive. Every
 * display method re-reads the table and seat from the TableInfoManager singleton rather than
 * keeping a copy. Only the stage number and a reveal flag persist between calls, so a hand's
 * reveal animates once per stage.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MultiTableButton2 : UIMonoBehaviour
    {
        /// <summary>
        /// Index passed to OnClickMainButtonAction on a main-button click. It comes from the
        /// inspector, not from Initialize, and the container treats it as the slot index, so it has
        /// to match the slot's position in the container's array.
        /// </summary>
        [SerializeField]
        private int _idx = 0;
        [Space(10)]
        [SerializeField]
        GameObject _goEmpty = null;
        [SerializeField]
        GameObject _goState = null;
        [SerializeField]
        GameObject _menuGo = null;
        [SerializeField]
        Button _addTableButton = null;
        [SerializeField]
        Button _menuButton = null;
        [SerializeField]
        Button _sitOutButton = null;
        [SerializeField]
        Button _sitInButton = null;
        [SerializeField]
        Button _leaveButton = null;
        [Space(10)]
        [SerializeField]
        Image _bgImage = null;
        [SerializeField]
        Text _potInfoText = null;
        [SerializeField]
        Text _statesText = null;
        [SerializeField]
        MultiTableTimer2 _timer = null;
        [SerializeField]
        HorizontalLayoutGroup _cardLayoutGroup = null;
        [SerializeField]
        Image[] _cardsShapeImage = null;
        [SerializeField]
        Text[] _cardsNumberText = null;
        [Space(10)]
        [SerializeField]
        GameObject _sittingOutGo = null;
        [SerializeField]
        GameObject _playGo = null;
        [SerializeField]
        Image _selectImage = null;
        [SerializeField]
        CanvasGroup _inGroup = null;
        [SerializeField]
        CanvasGroup _handGroup = null;

        /// <summary>
        /// At most one reveal sequence exists at a time; InitDoTweenSequence kills the previous one
        /// before creating a new one.
        /// </summary>
        Sequence _doTweenSequence;

        /// <summary>
        /// Slot index used for every TableInfoManager lookup; it stays -1 until Initialize runs.
        /// </summary>
        private int _btnIdx = -1;
        private bool _showSubBtn = false;
        /// <summary>
        /// Stage number of the last cards shown, with 0 meaning none yet. A different stage resets
        /// _isBackCardOpen so the next face-up hand animates again.
        /// </summary>
        private long _stageNo = 0;
        /// <summary>
        /// Set once the reveal branch of ShowCards has run for the current stage, so later updates
        /// in that stage redraw at once without the delay.
        /// </summary>
        private bool _isBackCardOpen = false;
        private bool _isSelectButton = false;

        public System.Action<int> OnClickMainButtonAction { get; set; }

        #region BASE
        //TableInfoManager에 딸려 있으므로 idx를 넣어줍니다
        public void Initialize(int btnIdx)
        {
            // Must run before Refresh or any click handler, which otherwise look up index -1.
            _btnIdx = btnIdx;
        }

        private void ClearDoTweenSequence()
        {
            if (_doTweenSequence != null)
            {
                // Killing the sequence stops a pending reveal callback from firing after a newer
                // one has been set up.
                _doTweenSequence.Kill();
                _doTweenSequence = null;
            }
        }

        private void InitDoTweenSequence()
        {
            ClearDoTweenSequence();
            _doTweenSequence = DOTween.Sequence();
        }


        void Start()
        {
            // Menu and timer start hidden; ShowSubMenu and DisplayTimer turn them on later.
            _menuGo.SetActive(false);
            _timer.gameObject.SetActive(false);

            _addTableButton.onClick.AddListener(OnClickAddTable);
            _sitOutButton.onClick.AddListener(OnClickSitOut);
            // Sit in and sit out share one handler, which picks the new value from whichever of
            // the two objects is currently visible.
            _sitInButton.onClick.AddListener(OnClickSitOut);
            _leaveButton.onClick.AddListener(OnClickLeave);
            _menuButton.onClick.AddListener(OnClickMenu);
        }

        #endregion
        void OnEmptySeat()
        {
            // Stops any Invoke calls pending on this component once the slot no longer shows a
            // table.
            CancelInvoke();
        }

        /// <summary>
        /// Picks which sit object to show from the seat state. _playGo shows when the seat is
        /// sitting out or marked to sit out at the next big blind, and _sittingOutGo shows
        /// otherwise. With no table or no seat both flags stay false and both objects are hidden.
        /// </summary>
        public void SittingOutButtonActive()
        {
            bool isSitting = false;
            bool isPlaying = false;
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_btnIdx);
            if (null != tableInfo)
            {
                SeatInfo myseat = tableInfo.GetMySeatInfo();
                if (null != myseat)
                {
                    isPlaying = myseat.GetState(_e_seat_state_t.SD_SITOUT) || myseat._sitout_next_bb;
                    isSitting = !isPlaying;
                }
            }

            _sittingOutGo.SetActive(isSitting);
            _playGo.SetActive(isPlaying);
        }

        public void ObserverSettingButton(bool isObserver = false)
        {
            // Observer true hides both objects; the default false shows both at once.
            _sittingOutGo.SetActive(!isObserver);
            _playGo.SetActive(!isObserver);
        }

        /// <summary>
        /// Switches the slot between placeholder and table view, then paints the background through
        /// SetUI. SetUI returns early when there is no TableInfo, leaving the previous background
        /// in place.
        /// </summary>
        public void Refresh(bool isUpdateNotice = false)
        {
            var count = LazySingleton<TableInfoManager>.Instance.GetTableCount();
            if (false == LazySingleton<TableInfoManager>.Instance.IsUsableTable(_btnIdx))
            {
                // Only the first free slot shows the add-table placeholder. With 2 tables open the
                // count is 2, so slot 2 shows _goEmpty and slots 3 and up stay blank.
                bool bEmpty = (count == _btnIdx);

                // Pending invokes are cancelled only when the slot was actually showing a table.
                if (_goState.activeSelf)
                {
                    OnEmptySeat();
                }

                _goEmpty.SetActive(bEmpty);
                _goState.SetActive(false);

                _menuGo.SetActive(false);
            }
            else
            {
                _goEmpty.SetActive(false);
                _goState.SetActive(true);

                // Both calls re-check usability themselves and return early if the table is gone.
                DisplayTimer();
                DisplayState();
            }

            SetUI();
        }

        private void SetUI()
        {
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_btnIdx);
            if (tableInfo == null)
            {
                return;
            }

            // Branch order sets priority: public game (final or not), then final table, bounty,
            // six plus, Omaha, and finally the NLH default. For example, a bounty Omaha table gets
            // the bounty art and color.
            string spriteName = string.Empty;
            if (GlobalFunction.IsPublicGame(tableInfo.GetClubNo()))
            {
                spriteName = tableInfo._public_final_stage ? "ggi_img_MultiTable_Bg_PublicFinal" : "ggi_img_MultiTable_Bg_Public";
                _potInfoText.color = tableInfo._public_final_stage ? Theme.SOColor.GetColor(ColorTableObject.ColorType.MultiButtonPublicFinal) : Theme.SOColor.GetColor(ColorTableObject.ColorType.MultiButtonPublic);
            }
            else if (tableInfo._final_table_yn)
            {
                spriteName = "ggi_img_MultiTable_Bg_Final";
                _potInfoText.color = Theme.SOColor.GetColor(ColorTableObject.ColorType.MultiButtonFinalStage);
            }
            else if (tableInfo.IsBounty())
            {
                spriteName = "ggi_img_MultiTable_Bg_Bounty";
                _potInfoText.color = Theme.SOColor.GetColor(ColorTableObject.ColorType.MultiButtonBounty);
            }
            else if (_e_game.SixPlusHo == tableInfo.GetGame())
            {
                spriteName = "ggi_img_MultiTable_Bg_SHO";
                _potInfoText.color = Theme.SOColor.GetColor(ColorTableObject.ColorType.MultiButtonSixPlus);
            }
            else if (ModuleGameType.IsOmaha(tableInfo.GetGame()))
            {
                spriteName = "ggi_img_MultiTable_Bg_PLO";
                _potInfoText.color = Theme.SOColor.GetColor(ColorTableObject.ColorType.MultiButtonPlo);
            }
            else
            {
                spriteName = "ggi_img_MultiTable_Bg_NLH";
                _potInfoText.color = Theme.SOColor.GetColor(ColorTableObject.ColorType.MultiButtonNlh);
            }

            // If the atlas has no such sprite, the old background stays even though the pot text
            // color has already changed.
            Sprite sp = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", spriteName);
            if (sp != null)
            {
                _bgImage.sprite = sp;
            }
        }

        public void ShowSelect(bool isShow)
        {
            // Unselected slots are dimmed: the content group drops to 0.8 alpha, and the pot text
            // and selection image to 0.6. Only the alpha channels are touched.
            _inGroup.alpha = isShow ? 1.0f : 0.8f;

            Color potTextColor = _potInfoText.color;
            potTextColor.a = isShow ? 1.0f : 0.6f;
            _potInfoText.color = potTextColor;

            Color selectColor = _selectImage.color;
            selectColor.a = isShow ? 1.0f : 0.6f;
            _selectImage.color = selectColor;

            _isSelectButton = isShow;
        }

        /// <summary>
        /// Toggles the popup menu. The container calls this only for the target slot and closes
        /// every other slot with ShowSubMenu(false).
        /// </summary>
        public void ShowChangeSubMenu()
        {
            ShowSubMenu(!_showSubBtn);
        }

        public void ShowSubMenu(bool isShow)
        {
            _showSubBtn = isShow;
            _menuGo.SetActive(isShow);
        }

        /// <summary>
        /// Shows the turn timer for the player's own seat on this table. A missing seat, an
        /// unsupported timer type, or zero or negative remaining seconds hide it.
        /// </summary>
        public void DisplayTimer()
        {
            if (false == LazySingleton<TableInfoManager>.Instance.IsUsableTable(_btnIdx))
            {
                return;
            }

            if (null == _timer)
            {
                return;
            }
            SeatInfo info = null;

            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_btnIdx);
            if (tableInfo != null)
            {
                info = tableInfo.GetMySeatInfo();
            }
            if (null == info)
            {
                _timer.gameObject.SetActive(false);
                return;
            }

            // The straddle raise type hides the timer but does not return like the other
            // unsupported types. It still reaches the remaining-time check, and PlayTimer is
            // called when seconds remain.
            if (_e_time.straddle_raise_wait_time == info.GetTimerType())
            {
                _timer.gameObject.SetActive(false);
            }
            else if (_e_time.turnWaitTime != info.GetTimerType() && _e_time.turn_time_bank != info.GetTimerType())
            {
                _timer.gameObject.SetActive(false);
                return;
            }

            // Checked after the type, so an expired timer is hidden even for the turn-wait and
            // time-bank types.
            if (0 >= info.GetTimerRemainSecs())
            {
                _timer.gameObject.SetActive(false);
                return;
            }
            _timer.PlayTimer(info.GetTimer(), info.GetTimerType());
        }

        /// <summary>
        /// Draws hole cards into the fixed card slots, skipping face-down cards, and hides slots
        /// past cards.Count. The first open, unfolded call of a stage hides all slots and reveals
        /// them after a 0.25 s delay. Every other call redraws immediately.
        /// </summary>
        private void ShowCards(long stageNo, List<Card> cards, bool isOpenCards, bool isFold = false)
        {
            // An empty list leaves whatever cards were drawn before.
            if (0 >= cards.Count)
            {
                return;
            }

            // Two-card hands overlap more: spacing is -60 for exactly 2 cards and -30 for any
            // other count.
            _cardLayoutGroup.spacing = cards.Count == 2 ? -60 : -30;

            // A new stage number restarts reveal tracking. A stage number of 0 resets it on every
            // call.
            if (0 == _stageNo || _stageNo != stageNo)
            {
                _stageNo = stageNo;
                _isBackCardOpen = false;
            }

            if (false == isFold && isOpenCards && false == _isBackCardOpen)
            {
                _isBackCardOpen = true;

                // All slots hide first, so the hand appears in one go when the delayed callback
                // runs.
                for (int i = 0; i < _cardsShapeImage.Length; ++i)
                {
                    _cardsShapeImage[i].transform.parent.gameObject.SetActive(false);
                }

                // If the first card is face down the slots stay hidden and no reveal runs;
                // later calls in the same stage take the else branch and draw them.
                if (true == cards[0].IsBack())
                {
                    return;
                }
                InitDoTweenSequence();

                // Killing the sequence during this 0.25 s interval cancels the reveal.
                _doTweenSequence.AppendInterval(0.25f);

                // The callback reads the captured cards list when it fires, not when it is queued.
                _doTweenSequence.AppendCallback(delegate ()
                {
                    for (int i = 0; i < _cardsShapeImage.Length; ++i)
                    {
                        if (i >= cards.Count || true == cards[i].IsBack())
                        {
                            continue;
                        }

                        _cardsShapeImage[i].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", cards[i].ToHHString_Multitable_Suit(true));
                    }

                    for (int i = 0; i < _cardsNumberText.Length; ++i)
                    {
                        if (i >= cards.Count || true == cards[i].IsBack())
                        {
                            continue;
                        }

                        _cardsNumberText[i].text = CardDefine.ToString(cards[i].GetNumber());
                    }

                    // Unlike the immediate path, this activates every slot below cards.Count,
                    // including face-down ones. Those slots keep their previous sprite and number.
                    for (int i = 0; i < _cardsShapeImage.Length; ++i)
                    {
                        _cardsShapeImage[i].transform.parent.gameObject.SetActive(i < cards.Count);
                    }
                });
            }
            else
            {
                // Immediate path: a slot is visible only for a face-up card. An all-back list, as
                // DisplayState builds outside the play window, hides every slot.
                for (int i = 0; i < _cardsShapeImage.Length; ++i)
                {
                    var bActive = false;
                    if (i < cards.Count)
                    {
                        if (false == cards[i].IsBack()) bActive = true;
                    }

                    _cardsShapeImage[i].transform.parent.gameObject.SetActive(bActive);
                }

                for (int i = 0; i < _cardsShapeImage.Length; ++i)
                {
                    if (i >= cards.Count || true == cards[i].IsBack())
                    {
                        continue;
                    }

                    _cardsShapeImage[i].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", cards[i].ToHHString_Multitable_Suit(true));
                }

                for (int i = 0; i < _cardsNumberText.Length; ++i)
                {
                    if (i >= cards.Count || true == cards[i].IsBack())
                    {
                        continue;
                    }

                    _cardsNumberText[i].text = CardDefine.ToString(cards[i].GetNumber());
                }
            }
        }

        /// <summary>
        /// Pot shown for a slot is the total pot plus bets still out in the current round. For
        /// example, 1000 in the pot and 200 bet gives 1200. It is 0 when the index has no table.
        /// </summary>
        private long GetTotalPot(int gcIdx)
        {
            //칩정보가 없거나 
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(gcIdx);
            if (tableInfo == null)
            {
                return 0;
            }

            return tableInfo.GetTotalPot() + tableInfo.get_cur_betting();
        }

        /// <summary>
        /// Rebuilds the pot text, status label, sit objects and hand for this slot from scratch.
        /// Both texts are cleared first, and their objects are shown only if something was written.
        /// Observers get the observing label. Seated players without cards get sitting out, waiting
        /// for big blind, placeholder cards or the pot. Players holding cards get their hand.
        /// </summary>
        public void DisplayState()
        {
            if (false == LazySingleton<TableInfoManager>.Instance.IsUsableTable(_btnIdx))
            {
                return;
            }

            // Runs first so the observer branch below can override its choice.
            SittingOutButtonActive();

            _potInfoText.text = string.Empty;
            _statesText.text = string.Empty;

            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_btnIdx);
            if (tableInfo != null)
            {
                SeatInfo myseat = tableInfo.GetMySeatInfo();
                long totalPot = GetTotalPot(_btnIdx);

                if (null == myseat)
                {
                    //없어도 상관은 없지만...
                    if (0 < totalPot)
                    {
                        _potInfoText.text = GlobalFunction.DisplayGameChip(tableInfo.IsTour(), tableInfo.GetClubNo(), totalPot);
                    }

                    _statesText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("lable_multi_table_observing");
                    ObserverSettingButton(true);
                    // The hand is hidden for observers.
                    _handGroup.alpha = 0f;
                }
                else
                {
                    // No hole cards: labels win over placeholder cards, and the hand group stays
                    // hidden whatever is drawn.
                    if (0 == myseat.GetHoleCardCount())
                    {
                        if (myseat.GetState(_e_seat_state_t.SD_SITOUT))
                        {
                            if (0 < totalPot)
                            {
                                _potInfoText.text = GlobalFunction.DisplayGameChip(tableInfo.IsTour(), tableInfo.GetClubNo(), totalPot);
                            }
                            _statesText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sitting_out");
                        }
                        else if (null != tableInfo.GetWaitBB() && tableInfo.GetWaitBB().btn_show)
                        {
                            if (0 < totalPot)
                            {
                                _potInfoText.text = GlobalFunction.DisplayGameChip(tableInfo.IsTour(), tableInfo.GetClubNo(), totalPot);
                            }
                            _statesText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("lable_multi_table_waitbb");
                        }
                        else if (_e_table_state_t.CO_STATE_BET_FIRST_CardDeal >= tableInfo.GetState() || _e_table_state_t.CO_STATE_END <= tableInfo.GetState())
                        {
                            //카드가 딜되는 구간 + 블라인드 구간에서 표시되는 카드이미지
                            if (_e_table_state_t.CO_STATE_NONE != tableInfo.GetState())
                            {
                                List<Card> cardList = new List<Card>();
                                byte holeCardCount = CardDefine.GetHoleCardCount(tableInfo.GetGame());
                                // One back card for each hole card the game deals.
                                for (byte i = 0; i < holeCardCount; ++i)
                                {
                                    cardList.Add(new Card(CardDefine.Number.Back, CardDefine.Suit.Back));
                                }
                                ShowCards(tableInfo.GetStageNo(), cardList, false);
                            }
                        }
                        else if (0 < totalPot)
                        {
                            _potInfoText.text = GlobalFunction.DisplayGameChip(tableInfo.IsTour(), tableInfo.GetClubNo(), totalPot);
                        }
                        _handGroup.alpha = 0f;
                    }
                    else
                    {
                        // From ANTE through END the real cards are shown and may use the reveal. A
                        // fold passes isFold and skips the reveal.
                        if (_e_table_state_t.CO_STATE_ANTE <= tableInfo.GetState() && _e_table_state_t.CO_STATE_END >= tableInfo.GetState())
                        {
                            List<Card> cardList = new List<Card>();
                            cardList = myseat.GetHoleCards();
                            ShowCards(tableInfo.GetStageNo(), cardList, true, myseat.IsFoldState());
                        }
                        else
                        {
                            // Outside that window back-card placeholders are passed instead, which
                            // the immediate path of ShowCards hides.
                            List<Card> cardList = new List<Card>();
                            byte holeCardCount = CardDefine.GetHoleCardCount(tableInfo.GetGame());
                            for (byte i = 0; i < holeCardCount; ++i)
                            {
                                cardList.Add(new Card(CardDefine.Number.Back, CardDefine.Suit.Back));
                            }
                            ShowCards(tableInfo.GetStageNo(), cardList, false);
                        }
                        // Folded hands and the END state fade the hand to 0.4; otherwise it is
                        // fully opaque.
                        _handGroup.alpha = myseat.IsFoldState() || tableInfo.GetState() == _e_table_state_t.CO_STATE_END ? 0.4f : 1f;
                    }
                }
            }
            // Blank texts hide their objects so empty labels are not shown.
            _potInfoText.gameObject.SetActive(false == string.IsNullOrWhiteSpace(_potInfoText.text));
            _statesText.gameObject.SetActive(false == string.IsNullOrWhiteSpace(_statesText.text));
        }

        public void SetAppPause(bool pause)
        {
        }

        public void OnGSDisconnect()
        {
            // Hides the timer when the game server connection drops; the next DisplayTimer call
            // with a live timer shows it again.
            _timer.gameObject.SetActive(false);
        }

        #region RequestBtnClick
        private void OnClickMenu()
        {
            // Hands the click to the container, which either switches tables or toggles this
            // slot's menu.
            OnClickMainButtonAction?.Invoke(_idx);
        }

        /// <summary>
        /// Leaving is handed to the table's GameTable. Nothing happens for an unusable slot or a
        /// table without one.
        /// </summary>
        public void OnClickLeave()
        {
            if (false == LazySingleton<TableInfoManager>.Instance.IsUsableTable(_btnIdx))
            {
                return;
            }
            var cInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_btnIdx);
            if (null != cInfo)
            {
                GameTable gTable = cInfo.GetGameTable();
                HSDebug.IsTrue(null != gTable, "GetGameTable", System.Reflection.MethodBase.GetCurrentMethod().Name);
                if (gTable != null)
                {
                    gTable.ProcessLeaveTable();
                }
            }
        }

        /// <summary>
        /// Toggles sitting out at the next turn. The new flag is true when _sittingOutGo is visible
        /// and false when _playGo is visible. The flag is stored on the seat before the request is
        /// sent, then the sit objects and the whole strip are refreshed.
        /// </summary>
        public void OnClickSitOut()
        {
            if (false == LazySingleton<TableInfoManager>.Instance.IsUsableTable(_btnIdx))
            {
                return;
            }
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(_btnIdx);
            if (tableInfo != null)
            {
                SeatInfo seatinfo = tableInfo.GetMySeatInfo();
                if (null != seatinfo)
                {
                    seatinfo._sitout_next_bb = _sittingOutGo.activeSelf;
                    LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(
                        tableInfo.GetGCKey(),
                        gcd._e_user_option.sitout_next_turn,
                        seatinfo._sitout_next_bb);

                    SittingOutButtonActive();
                    // OnChangeTab closes every slot menu and refreshes the strip.
                    FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTab(0, 0);
                }
            }
        }

        /// <summary>
        /// Opens the add-table popup for the club of the currently active table, not of this slot.
        /// It does nothing when no table is active or when the multi-table popup is already open.
        /// </summary>
        public void OnClickAddTable()
        {
            int activeIdx = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex;
            if (-1 == activeIdx)
            {
                return;
            }
            if (null != FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable, -1L))
            {
                return;
            }
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(activeIdx);
            if (tableInfo != null)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowInGamesMultiGame(tableInfo.GetClubNo());
            }

        }

        #endregion
    }
}
