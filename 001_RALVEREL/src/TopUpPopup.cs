/*
 * Lets a seated player add chips at a table through a slider counted in big blinds. ShowPopup
 * resolves the table from gc_key, subscribes to the club balance signal and requests the balance.
 * The reply runs Set, which derives the allowed range and enables or disables the slider. Moving
 * the slider computes _sendAmount, and confirming sends it as a top-up buy-in request. ClosePopup
 * drops the subscription and, unless the close was automatic, reports the end of the action to
 * SmartFocusManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MPUIKIT;
using Random = UnityEngine.Random;

namespace RALVEREL
{
    public class TopUpPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private Text _textGameType;
        [SerializeField] private MPImage _imageGameTypeLine;
        [SerializeField] private Text _textBlind;
        [SerializeField] private Text _textAvailableBalance;
        [SerializeField] private Slider _sliderBuyIn;
        [SerializeField] private Text _textAmountValue;
        [SerializeField] private Text _textMsg;

        private int _club_no;
        private long _gc_key;
        private long _minimum;
        private long _maximum;
        private long _bigBlind;
        private long _ante;

        private long _sendAmount;
        private bool _isEnableTopUp;

        public TopUpPopup()	: base(PopupController.PopupType.InGameTopUp) {}

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        protected override void Start()
        {
            base.Start();
            // Confirm stays off until the slider moves away from zero.
            _confirmButton.interactable = false;
            _sliderBuyIn.onValueChanged.AddListener(OnValueChangedSlider);
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _gc_key = _vParam.GetLong("gc_key");

            TableInfo tableInfo_ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            
            // Without table info the popup refuses to show, and no balance request is sent.
            if (tableInfo_ == null)
            {
                return false;
            }

            _club_no = tableInfo_.GetClubNo();
            _bigBlind = tableInfo_.GetBigBlind();
            _ante = tableInfo_.GetAnte();

            Set_Signal_Manager(true);

            // The reply arrives through Slot_OnSignal_TopUpPopup, which is why the signal is
            // connected first.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_club_no);
            
            DisplayGameType(tableInfo_.GetSINo());
            DisplayStake(tableInfo_.GetSINo(), tableInfo_.GetSmallBlind(), tableInfo_.GetBigBlind(), tableInfo_.IsTour(), tableInfo_.GetAnte());

            // Refreshes the amount text for a slider value of 0.
            OnValueChangedSlider(0f);
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // The signal is released even when the close returns early below.
            Set_Signal_Manager(false);

            if (gameObject == null)
            {
                HSDebug.ErrLog("TopUpPopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);

            if (auto_close_ == false)
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gc_key);
            }
        }

        void Set_Signal_Manager(bool init_)
        {
            // ShowPopup passes true and ClosePopup passes false; the flag is handed straight to
            // FSSignalService.Connect.
            FSSignalService.Connect(init_, FSSignalKeys.ClubGetBalance, Slot_OnSignal_TopUpPopup);
        }

        void Slot_OnSignal_TopUpPopup(HSVariant vParam)
        {
            if (vParam.IsExistKey("data") == false)
            {
                return;
            }

            lcs_club.P_Club_Get_Balance_RES res = (lcs_club.P_Club_Get_Balance_RES)vParam.GetObject("data");
            // Missing data or a non-zero error code leaves the previous range in place.
            if (res.err_cd != 0)
            {
                return;
            }

            foreach (var info in res.datas)
            {
                if (_club_no == info.club_no)
                {
                    // Table info is fetched again by gc_key for each entry that matches this club.
                    TableInfo tableInfo_ = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
                    if (tableInfo_ != null)
                        Set(tableInfo_, info.club_chip, GetUserChips(tableInfo_), tableInfo_.GetMinimumBuyin(),
                            tableInfo_.GetMaximumBuyin());
                }
            }
        }

        private long GetUserChips(TableInfo tableInfo_)
        {
            SeatInfo mySeatInfo = tableInfo_.GetMySeatInfo();
            // A player with no seat counts as holding 0 chips.
            return mySeatInfo == null ? 0L : mySeatInfo.GetUserInfo().GetChip();
        }

        private void Set(TableInfo tableInfo_, long avaliableBalance_, long userChips_, long min_, long max_)
        {
            if (tableInfo_ == null)
                return;

            // The smallest top-up is one big blind plus the ante.
            _minimum = _bigBlind + _ante;
            // Example: a balance of 5000, a table maximum of 10000 and 7000 chips at the seat give
            // a maximum of min(5000, 3000) = 3000.
            _maximum = Math.Min(avaliableBalance_, max_ - userChips_);
            // Top-up is allowed only while the stack is below the table maximum and the balance
            // covers the minimum.
            _isEnableTopUp = userChips_ < max_ && _minimum <= avaliableBalance_;
            // The message turns red when the balance cannot cover the minimum.
            _textMsg.text = _minimum <= avaliableBalance_
                ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_top_up_new")
                : $"<color=#E12C08>{LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_authorization_insufficient_balance")}</color>";

            DisplayAvaliableBalance(avaliableBalance_);
            DisplayMinMax();
        }
        private void DisplayGameType(_e_si_no siNo)
        {
            GAME_TYPE_COLOR gameTypeColor = Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(siNo, true, true);
            GlobalFunction.GetColor(Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(siNo, true, true).COMMON_TEXT, "#000000FF");

            _textGameType.color = GlobalFunction.GetColor(gameTypeColor.BUYIN_TEXT, "#000000FF");
            _textGameType.text = siNo.ToGameString_List();
            _imageGameTypeLine.OutlineColor = GlobalFunction.GetColor(gameTypeColor.BUYIN_LINE_TEXT, "#000000FF");
        }

        private void DisplayStake(_e_si_no siNo_, long smallBlind_, long bigBlind_, bool isTour_, long ante_)
        {
            // For SixPlusHo the blind slot shows only the small blind, alongside the ante.
            if (siNo_.ToGame() == _e_game.SixPlusHo)
            {
                _textBlind.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_btb_ante_color2"),
                    "#FFFFFF",
                    GlobalFunction.DisplayGameChip(isTour_, _club_no, smallBlind_),
                    GlobalFunction.DisplayGameChip(isTour_, _club_no, ante_));
                return;
            }

            // With an ante of 0 the text reads "small / big" in white; otherwise the ante format
            // gets "small/big" and the ante.
            if (ante_ == 0)
            {
                _textBlind.text = $"<color=#FFFFFF>{GlobalFunction.DisplayGameChip(isTour_, _club_no, smallBlind_)} / {GlobalFunction.DisplayGameChip(isTour_, _club_no, bigBlind_)}</color>";
            }
            else
            {
                _textBlind.text = string.Format(
                    LazySingleton<Localization.LocalizationService>.Instance
                        .GetTextByKey("label_btb_ante_color2"),
                    "#FFFFFF",
                    $"{GlobalFunction.DisplayGameChip(isTour_, _club_no, smallBlind_)}" +
                    $"/{GlobalFunction.DisplayGameChip(isTour_, _club_no, bigBlind_)}",
                    GlobalFunction.DisplayGameChip(isTour_, _club_no, ante_));
            }
        }

        private void DisplayAvaliableBalance(long avaliableBalance_)
        {
            _textAvailableBalance.text = GlobalFunction.DisplayCash(_club_no, avaliableBalance_);
        }

        private void DisplayMinMax()
        {
            _sliderBuyIn.enabled = _isEnableTopUp;

            if (_isEnableTopUp)
            {
                if (_ante == 0)
                {
                    // Each slider step is one big blind, and a remainder adds one extra step.
                    // Example: a maximum of 3050 and a big blind of 100 give 30 steps covering
                    // 3000. Since 3000 < 3050, step 31 is added, and OnValueChangedSlider clamps
                    // it to 3050.
                    long maxStake = _maximum.SafeDivide(_bigBlind);
                    _sliderBuyIn.maxValue = maxStake * _bigBlind < _maximum ? maxStake + 1 : maxStake;
                }
                else
                {
                    // With an ante, each amount is whole big blinds plus one ante. Example: a
                    // maximum of 3000, an ante of 20 and a big blind of 100 give 2980 / 100 = 29.
                    // Since 2920 < 3000 the slider max becomes 30, and 30 steps give 3020, clamped
                    // to 3000.
                    long maxStake = (_maximum - _ante).SafeDivide(_bigBlind);
                    _sliderBuyIn.maxValue = maxStake * _bigBlind + _ante < _maximum ? maxStake + 1 : maxStake;
                }
            }
        }

        private void OnValueChangedSlider(float sliderValue)
        {
            // The float is truncated to whole steps before multiplying by the big blind, and the
            // total never exceeds _maximum.
            _sendAmount = Math.Min(_maximum, (long)sliderValue * _bigBlind);

            // The ante is added once, and only for a non-zero step.
            if (_ante != 0 && sliderValue > 0)
            {
                _sendAmount = Math.Min(_maximum, _sendAmount + _ante);
            }

            _confirmButton.interactable = 0f != sliderValue;
            _textAmountValue.text = GlobalFunction.DisplayCash(_club_no, _sendAmount);
        }

        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            // Sends the amount last computed by the slider as a top-up buy-in for this table.
            LazySingleton<SocketManager>.Instance.Sender.game_P_Buyin_REQ(_gc_key, _e_buyin_t.top_up_req, _sendAmount);
        }
    }
}
