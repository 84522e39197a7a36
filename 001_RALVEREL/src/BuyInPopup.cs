/*
 * Shows a buy-in or rebuy popup for the table identified by the "gc_key" parameter and sends the
 * chosen chip amount to the server. ShowPopup reads the parameters and looks up the table. It
 * takes the limits from the table or, for a first buy-in, from the table's buy-in command, then
 * calls Set to fill the labels. DisplayMinMax turns those limits into the range of chips to add,
 * and InitializeScrollbar places the slider shortly afterwards. Each slider move passes through
 * RefreshAmount, which snaps the amount and stores it in _sendAmount for OnClickConfirm. After a
 * confirm, _type becomes None, so a later ClosePopup no longer sends the cancel request.
 */
using System;
using DG.Tweening;
using MPUIKIT;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class BuyInPopup : CenterHorizonPopupMonoBehaviour
    {
        /// <summary>
        /// None marks a popup whose request has already been sent: ClosePopup, DisplayMinMax and
        /// OnClickConfirm act only on BuyIn or Rebuy.
        /// </summary>
        public enum Type
        {
            None = -1,
            BuyIn,
            Rebuy
        }

        [SerializeField] private Text _textTitle;
        [SerializeField] private Text _textGameType;
        [SerializeField] private MPImage _imageGameTypeLine;
        [SerializeField] private Text _textBlind;
        [SerializeField] private Text _textAvailableBalance;
        [SerializeField] private Text _textMinBuyIn;
        [SerializeField] private Text _textMaxBuyIn;
        [SerializeField] private Text _textAmountValue;
        [SerializeField] private Text _textLeftTime;
        [SerializeField] private GameObject _slider_obj = null;
        [SerializeField] private Slider _sliderBuyIn;
        [SerializeField] private MPImage _sliderImage;
        [SerializeField] private Button _min_btn;
        [SerializeField] private Button _max_btn;
        [SerializeField] private GameObject _left_time_obj = null;
        [SerializeField] private Button _tooltipShowButton;
        [SerializeField] private Button _tooltipHideButton;
        [SerializeField] private GameObject _tooltip_obj;
        [SerializeField] private CanvasGroup _tooltipCanvasGroup;

        /// <summary>
        /// Fade sequence of the tooltip message; while it is non-null, further show requests are
        /// ignored, and its onKill handler resets it to null.
        /// </summary>
        private Sequence _tooltipSeq;
        private Type _type;
        private int _club_no;
        private long _gc_key;
        /// <summary>
        /// Last second count written to the label, so the label is only rewritten when the whole
        /// second changes.
        /// </summary>
        private ushort _remainSecs;
        /// <summary>
        /// Range of chips to add, after subtracting the chips already at the seat; DisplayMinMax
        /// also caps _maximum at the available balance.
        /// </summary>
        private long _minimum;
        private long _maximum;
        private long _bigBlind;
        /// <summary>
        /// Amount that confirm sends; zero makes OnClickConfirm do nothing.
        /// </summary>
        private long _sendAmount;
        private _e_seat_cmd _seat_cmd;
        /// <summary>
        /// Deadline of the buy-in countdown; FixedUpdate reads it through GetRemainSecs.
        /// </summary>
        private DateTime _timer = DateTime.Now;

        public BuyInPopup() : base(PopupController.PopupType.BuyIn)
        {
        }

        /// <summary>
        /// The tooltip buttons are wired here, while the min, max and slider listeners are added in
        /// ShowPopup.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            _tooltipShowButton.onClick.AddListener(() => { TooltipMsgShow(true); });
            _tooltipHideButton.onClick.AddListener(() => { TooltipMsgShow(false); });
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            if (_vParam == null)
            {
                HSDebug.ErrLog(GetType().Name, "ShowPopup - _vParam is null");
                return false;
            }

            _min_btn.onClick.AddListener(OnClickMinimumButton);
            _max_btn.onClick.AddListener(OnClickMaximumButton);
            _sliderBuyIn.onValueChanged.AddListener((f => { OnValueChangedSlider(); }));
            // Zeroing both offsets puts the rect's edges exactly on its anchors.
            transform.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            transform.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            _gc_key = _vParam.GetLong("gc_key");
            // For BuyIn this value is replaced below by the command's isFirstBuyin flag.
            _type = (Type)_vParam.GetInt("type"); // BuyIn, ReBuy.
            _seat_cmd = (_e_seat_cmd)_vParam.GetInt("seat_cmd");
            // An unknown table returns false without logging.
            var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableInfo == null)
            {
                return false;
            }

            _club_no = tableInfo.GetClubNo();
            _bigBlind = tableInfo.GetBigBlind();

            // The tooltip stays hidden unless the ratholing chip count raises the minimum below.
            TooltipShow(false);

            if (_type == Type.BuyIn)
            {
                var buyInCmd = tableInfo.GetBuyinCmd();
                if (buyInCmd == null)
                {
                    return HSDebug.ErrLog(GetType().Name, "P_Buyin_CMD is null");
                }

                // 일반 게임
                _type = buyInCmd.isFirstBuyin ? Type.BuyIn : Type.Rebuy;
                // Deadline = now + server remaining seconds + 400 ms; with 30 s remaining, it
                // falls 30.4 s from now.
                _timer = DateTime.Now;
                _timer = _timer.AddSeconds(GlobalTimeManager.GetSVRemainSecsByTimer(buyInCmd.timer));
                // 딜레이 보정
                _timer = _timer.AddMilliseconds(400);

                var minimum = tableInfo.GetMinimumBuyin();
                var maximum = tableInfo.GetMaximumBuyin();

                // Only a first buy-in uses the command's own min and max; a rebuy keeps the table
                // limits.
                if (_type == Type.BuyIn == true)
                {
                    minimum = buyInCmd.min;
                    maximum = buyInCmd.max;

                    // Example: min 100, max 500, ratholingChip 800 gives 800 for both, and the
                    // tooltip shows because only raising the minimum triggers it.
                    if (minimum < buyInCmd.ratholingChip)
                    {
                        minimum = buyInCmd.ratholingChip;
                        TooltipShow(true);
                    }

                    if (maximum < buyInCmd.ratholingChip)
                    {
                        maximum = buyInCmd.ratholingChip;
                    }
                }

                // Here the available balance comes from the command's account field.
                Set(_type, tableInfo, buyInCmd.account, GetUserChips(tableInfo), minimum, maximum);
                _left_time_obj.SetActive(true);

                // In multi-process mode a wait-list buy-in forwards its timer in a
                // P_Set_Select_Time packet; ClosePopup sends a zeroed packet of the same kind.
                if (App.IsMultiProcess() && buyInCmd.sead_cmd == _e_seat_cmd.wait_list)
                {
                    var packet = new local_sys.P_Set_Select_Time();
                    packet.type = 92;
                    packet.total_secs = buyInCmd.timer.total_secs;
                    packet.remain_secs = buyInCmd.timer.remain_secs;
                    packet.sv_time_end = buyInCmd.timer.sv_time_end;
                    MultiProcessHelper.WriteAndSend(App.GcKey, packet);
                }
            }
            else
            {
                // The rebuy path hides the countdown, so FixedUpdate never auto-closes this popup,
                // and it passes 0 as the available balance.
                _left_time_obj.SetActive(false);
                Set(_type, tableInfo, 0L, GetUserChips(tableInfo), tableInfo.GetMinimumBuyin(), tableInfo.GetMaximumBuyin());
            }

            // min, max 가 같다면 슬라이더바 숨김.
            _slider_obj.gameObject.SetActive(tableInfo.GetMinimumBuyin() != tableInfo.GetMaximumBuyin());

            // Connects the club-balance signal; ClosePopup makes the same call with false.
            Set_Signal_Manager(true);

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // A popup with no request yet tells the server that the buy-in was cancelled.
            if (_type == Type.BuyIn || _type == Type.Rebuy)
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_Buyin_REQ(_gc_key, _e_buyin_t.cancel, 0);
            }

            Set_Signal_Manager(false);

            if (gameObject == null)
            {
                HSDebug.ErrLog(GetType().Name, "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
            if (App.IsMultiProcess() == true)
            {
                var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
                if (tableInfo != null)
                {
                    var buyInCmd = tableInfo.GetBuyinCmd();
                    if (buyInCmd != null && buyInCmd.sead_cmd == _e_seat_cmd.wait_list)
                    {
                        var packet = new local_sys.P_Set_Select_Time();
                        packet.type = 0;
                        packet.total_secs = 0;
                        packet.remain_secs = 0;
                        packet.sv_time_end = 0;
                        MultiProcessHelper.WriteAndSend(App.GcKey, packet);
                    }
                }
            }

            // SmartFocusManager is told the action ended only when the close was not automatic.
            if (!auto_close_)
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gc_key);
            }

            // Killing the sequence runs its onKill handler, which also clears the alpha and hides
            // the hide button.
            if (_tooltipSeq != null)
            {
                _tooltipSeq.Kill();
                _tooltipSeq = null;
            }
        }

        private void Set_Signal_Manager(bool init_)
        {
            var keys = FSSignalKeys.UpdateClubBalance;
            FSSignalService.Connect(init_, keys, Slot_OnSignal);
        }

        public void Slot_OnSignal(HSVariant vParam)
        {
            if (vParam.IsExistKey("Refresh") == true)
            {
                var chips = _vParam.GetLong("chips");
            }
        }

        /// <summary>
        /// Each time the object is enabled, the slider and its fill go back to zero before
        /// InitializeScrollbar runs.
        /// </summary>
        void OnEnable()
        {
            _sliderBuyIn.value = 0f;
            _sliderImage.fillAmount = 0f;
        }

        /// <summary>
        /// A player with no seat counts as holding 0 chips, so the limits are not reduced.
        /// </summary>
        private long GetUserChips(TableInfo tableInfo_)
        {
            var seatInfo = tableInfo_.GetMySeatInfo();
            if (seatInfo == null)
            {
                return 0L;
            }

            return seatInfo.GetUserInfo().GetChip();
        }

        /// <summary>
        /// DisplayMinMax runs last because it relies on _club_no and _type, which ShowPopup sets
        /// first.
        /// </summary>
        public void Set(Type type_, TableInfo tableInfo_, long avaliableBalance_, long userChips_, long min_, long max_)
        {
            if (tableInfo_ == null)
            {
                return;
            }

            DisplayType(type_);
            DisplayGameType(tableInfo_.GetSINo());
            DisplayStake(tableInfo_.GetSINo(), tableInfo_.GetSmallBlind(), tableInfo_.GetBigBlind(), tableInfo_.IsTour(), tableInfo_.GetAnte());
            DisplayAvaliableBalance(_club_no, avaliableBalance_);
            DisplayMinMax(tableInfo_.GetGame(), avaliableBalance_, tableInfo_.GetMoneyType(), tableInfo_.GetBigBlind(), min_, max_, userChips_);
        }

        /// <summary>
        /// DisplayMinMax schedules this through Invoke after 0.01 s. A disabled slider here means
        /// min equals max, so the slider is pinned at 1 and shows _maximum. Otherwise it starts at
        /// 0 with _minimum. The amount is shown directly because setting a value the slider already
        /// holds fires no change event.
        /// </summary>
        void InitializeScrollbar()
        {
            var scrollBarValue = 0f;

            if (_sliderBuyIn.enabled == false)
            {
                _sliderBuyIn.value = 1;
                DisplayBuyInAmount(_maximum);
                return;
            }

            _sliderBuyIn.value = scrollBarValue;
            DisplayBuyInAmount(_minimum);
        }

        private void DisplayType(Type type_)
        {
            if (type_ == Type.BuyIn)
            {
                _textTitle.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_buy_in");
            }
            else if (type_ == Type.Rebuy)
            {
                _textTitle.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_rebuy_popup");
            }
        }

        private void DisplayGameType(_e_si_no siNo)
        {
            var gameTypeColor = Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(siNo);
            _textGameType.color = GlobalFunction.GetColor(gameTypeColor.BUYIN_TEXT);

            _textGameType.text = ModuleGameType.ToGameString_List(siNo);
            _imageGameTypeLine.OutlineColor = GlobalFunction.GetColor(gameTypeColor.BUYIN_LINE_TEXT);
        }

        private void DisplayStake(_e_si_no siNo_, long smallBlind_, long bigBlind_, bool isTour_, long ante_)
        {
            // The SixPlusHo game shows the small blind with the ante; every other game shows small
            // / big blind.
            if (ModuleGameType.ToGame(siNo_) == _e_game.SixPlusHo)
            {
                _textBlind.text = "<color=#FFFFFF>" + GlobalFunction.DisplayGameChip(isTour_, _club_no, smallBlind_) + " (Ante " + GlobalFunction.DisplayGameChip(isTour_, _club_no, ante_) + ")" + "</color>";
            }
            else
            {
                _textBlind.text = "<color=#FFFFFF>" + GlobalFunction.DisplayGameChip(isTour_, _club_no, smallBlind_) + " / " + GlobalFunction.DisplayGameChip(isTour_, _club_no, bigBlind_) + "</color>";
            }
        }

        private void DisplayAvaliableBalance(int club_no_, long avaliableBalance_)
        {
            _textAvailableBalance.text = GlobalFunction.DisplayCash(club_no_, avaliableBalance_);
        }

        /// <summary>
        /// Example: table 1000–5000, 500 chips seated, balance 3000 gives range 500–3000 and an
        /// active slider. With balance 400 the range is 500–400: the slider and buttons are
        /// disabled, and the initializer is not scheduled.
        /// </summary>
        private void DisplayMinMax(_e_game game_, long avaliableBalance_, DataManager.MoneyType moneyType_, long bigBlind_, long minimumBuyIn_, long maximumBuyIn_, long userChips_)
        {
            if (_type == Type.BuyIn || _type == Type.Rebuy)
            {
                _minimum = minimumBuyIn_ - userChips_;
                _maximum = maximumBuyIn_ - userChips_;
            }

            if (_maximum > avaliableBalance_)
                _maximum = avaliableBalance_;

            _textMinBuyIn.text = GlobalFunction.DisplayCash(_club_no, _minimum);
            _textMaxBuyIn.text = GlobalFunction.DisplayCash(_club_no, _maximum);

            // Equal bounds disable the slider, but the initializer below still runs and pins it at
            // the maximum.
            _sliderBuyIn.enabled = _minimum < _maximum ? true : false;

            if (_minimum <= _maximum)
                Invoke("InitializeScrollbar", 0.01f);

            _min_btn.interactable = _sliderBuyIn.enabled;
            _max_btn.interactable = _sliderBuyIn.enabled;
        }

        private void DisplayBuyInAmount(long amount_)
        {
            _sendAmount = amount_;
            _textAmountValue.text = GlobalFunction.DisplayCash(_club_no, amount_);
        }

        private void DisplayLeftTime(int remainSecs_)
        {
            _textLeftTime.text = remainSecs_.ToString();
        }

        /// <summary>
        /// Maps the amount as a fraction of _maximum rather than of the range, e.g. 1500 of 3000
        /// gives 0.5. If the value changes, RefreshAmount fires first, and the next line then
        /// overwrites its snapped amount with amount_.
        /// </summary>
        public void SetSliderByBuyInAmount(long amount_)
        {
            _sliderBuyIn.value = ((float)amount_ / _maximum);
            _sendAmount = amount_;
        }

        /// <summary>
        /// Casting to ushort gives the label whole seconds. Reaching zero closes the popup only
        /// while the countdown object is shown, which happens only on the BuyIn path.
        /// </summary>
        void FixedUpdate()
        {
            var remainSecs = (ushort)GetRemainSecs();
            if (_remainSecs != remainSecs)
            {
                _remainSecs = remainSecs;
                DisplayLeftTime(remainSecs);
            }

            if (_remainSecs == 0 && _left_time_obj.activeSelf)
            {
                OnClickClose();
            }
        }

        public _e_seat_cmd GetSeatCmdType()
        {
            return _seat_cmd;
        }

        public int GetRemainSecs()
        {
            return GlobalTimeManager.ToRemainSecs(_timer);
        }

        /// <summary>
        /// BuyIn maps to buyin, Rebuy to top_up_req, and None to none. Setting None afterwards
        /// stops ClosePopup from sending a cancel.
        /// </summary>
        public void ConfirmAddChips(long addChips_)
        {
            _e_buyin_t buyinType = _e_buyin_t.none;
            switch (_type)
            {
                case Type.BuyIn:
                buyinType = _e_buyin_t.buyin;
                break;
                case Type.Rebuy:
                buyinType = _e_buyin_t.top_up_req;
                break;
            }

            LazySingleton<SocketManager>.Instance.Sender.game_P_Buyin_REQ(_gc_key, buyinType, addChips_);

            _type = BuyInPopup.Type.None;
        }

        /// <summary>
        /// Interpolates across the range and snaps inner positions down to a multiple of the big
        /// blind. Example: min 1000, max 3000, big blind 200, value 0.37: 2000×0.37+1000 = 1740,
        /// 1740/200 = 8.7, and 8×200 = 1600. The ends 0 and 1 keep the exact bounds.
        /// </summary>
        void RefreshAmount()
        {
            var amount = (_maximum - _minimum) * _sliderBuyIn.value + _minimum;
            if (_sliderBuyIn.value != 1 && _sliderBuyIn.value != 0)
            {
                var divideValue = MathExtensions.SafeDivide(amount, _bigBlind);
                amount = ((long)divideValue) * _bigBlind;
                // Snapping down can drop below the minimum, e.g. 1050 snaps to 1000 at a 200 blind
                // when the minimum is 1050.
                if (amount < _minimum)
                {
                    amount = _minimum;
                }
            }

            if (amount > _maximum)
            {
                amount = _maximum;
            }

            _sliderImage.fillAmount = _sliderBuyIn.value;
            DisplayBuyInAmount((long)amount);
        }

        /// <summary>
        /// Shows or hides the tooltip button and panel; showing also starts the fade message.
        /// </summary>
        public void TooltipShow(bool show_)
        {
            _tooltipShowButton.gameObject.SetActive(show_);
            _tooltip_obj.SetActive(show_);

            if (show_ == true)
            {
                TooltipMsgShow(true);
            }
        }

        /// <summary>
        /// The message fades in over 0.4 s, holds 2.1 s and fades out over 0.4 s. Its onKill
        /// handler resets the alpha and the hide button whenever the sequence is killed.
        /// </summary>
        private void TooltipMsgShow(bool show_)
        {
            if (show_ == true)
            {
                if (_tooltipSeq != null)
                {
                    return;
                }

                _tooltipHideButton.gameObject.SetActive(true);

                _tooltipCanvasGroup.alpha = 0f;
                _tooltipSeq = DOTween.Sequence();
                _tooltipSeq.Append(_tooltipCanvasGroup.DOFade(1f, 0.4f).SetEase(Ease.Flash));
                _tooltipSeq.AppendInterval(2.1f);
                _tooltipSeq.Append(_tooltipCanvasGroup.DOFade(0f, 0.4f).SetEase(Ease.Flash));
                _tooltipSeq.onKill += () =>
                {
                    _tooltipSeq = null;
                    _tooltipCanvasGroup.alpha = 0f;
                    _tooltipHideButton.gameObject.SetActive(false);
                };
            }
            else
            {
                // Kill runs onKill, which nulls the field; the explicit null also covers the case
                // where no sequence exists.
                _tooltipSeq?.Kill();
                _tooltipSeq = null;
            }
        }

        public void OnValueChangedSlider()
        {
            RefreshAmount();
        }

        public void OnClickMinimumButton()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // Only a non-empty range moves the slider; the value change drives RefreshAmount, and
            // 0 and 1 give the exact bounds.
            if (_minimum < _maximum)
                _sliderBuyIn.value = 0;
        }

        public void OnClickMaximumButton()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (_minimum < _maximum)
                _sliderBuyIn.value = 1;
        }

        /// <summary>
        /// A zero amount, such as before the initializer has run, ignores the click entirely.
        /// </summary>
        protected override void OnClickConfirm()
        {
            if (_sendAmount == 0L)
            {
                return;
            }

            if (_type == Type.BuyIn || _type == Type.Rebuy)
            {
                ConfirmAddChips(_sendAmount);
            }

            base.OnClickConfirm();
        }
    }
}
