/*
 * Drives the desktop raise panel, where the amount is set with a slider scaled to the max raise or
 * typed into an input field. SetControl loads the limits from the select command, and
 * DisplayAmount keeps the text, the raise button and the slider in step through the shared
 * _dispData, which also holds the tournament, club and big-blind settings. The bet button and the
 * input field take turns: hiding the button fills and focuses the field, and slider moves are
 * ignored while it is hidden. A typed amount is clamped and then either confirmed through a popup
 * or sent at once by SendActionSelect.
 */
namespace RALVEREL
{
    using Localization;
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using System.Text.RegularExpressions;
    using Util;

    public class RaiseControls_PC : MonoBehaviour
    {
        NHPLOInputController _inputController = null;
        [SerializeField] private Slider _sliderBetting = null;
        [SerializeField] private Button _bet_amount_btn;
        [SerializeField] private Text _bet_amount_text;
        [SerializeField] private InputField _bet_amount_inputfield;
        [SerializeField] private ActionButton _raise_for_pc_btn;
        /// <summary>
        /// Its Chips value is the amount that gets sent or shown in the confirm popup.
        /// </summary>
        InGameChipBBDispData _dispData = new InGameChipBBDispData();
        long _gcKey = 0;
        _e_select_flag _flag = 0;
        long _minRaiseChips;
        long _maxRaiseChip;
        long _callMoney;
        /// <summary>
        /// Set when the next confirm should show a popup instead of sending; typed amounts outside
        /// the limits always set it.
        /// </summary>
        bool _confirm_popup_show_yn = false;
        //--------------------------------------------------------------------------------------------------   

        public void SetInputController(NHPLOInputController controller_) { _inputController = controller_; }

        private void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.DisplayChipBB, callback_signalDisplayChipBB);
        }

        private void callback_signalDisplayChipBB(HSVariant vParam)
        {
            // Re-renders the stored chips without changing the amount.
            DisplayAmount(_dispData.Chips);
        }

        /// <summary>
        /// For an all-in raise the slider is locked at the max; otherwise it starts at the minimum,
        /// with its lower bound set from SafeDivide of the minimum by the maximum.
        /// </summary>
        public void SetControl(long gcKey_, bool isTour_, int club_no_, long sb_, long bb_, _e_select_flag flag_, gcs_co.P_Select_CMD cmd_)
        {
            _dispData.SetData(isTour_, club_no_, bb_, 0);
            _flag = flag_;
            _gcKey = gcKey_;

            _minRaiseChips = (_e_select_flag.CO_BTN_BET == _flag) ? cmd_.rSelect.betChip : cmd_.rSelect.raiseChip;
            _maxRaiseChip = cmd_.rSelect.maxRaiseChip;
            _callMoney = cmd_.topStakes - cmd_.curBets;

            if (_e_select_flag.CO_BTN_ALLIN_RAISE == _flag)
            {
                _dispData.Chips = _maxRaiseChip;
                SetSliderValue(_dispData.Chips);
                _sliderBetting.interactable = false;
            }
            else
            {
                _sliderBetting.minValue = _minRaiseChips.SafeDivide(_maxRaiseChip);
                _dispData.Chips = _minRaiseChips;
                SetSliderValue(_dispData.Chips);
                _sliderBetting.interactable = true;
            }
            OnBetBtnEnable(true);
            DisplayAmount(_dispData.Chips);
        }

        /// <summary>
        /// The slider is moved without notification, so setting the amount here does not re-enter
        /// OnValueChangedBetSlider; slier_yn_ is passed on to the raise button.
        /// </summary>
        public void DisplayAmount(long amount_, bool slier_yn_ = false)
        {
            _dispData.Chips = amount_;

            if (_bet_amount_text.IsAssigned())
            {
                _bet_amount_text.text = _dispData.GetString(_bet_amount_text, true, false);
            }
            if (_raise_for_pc_btn.IsAssigned())
            {
                _raise_for_pc_btn.SetMoney(amount_, slier_yn_);
            }
            
            SetSliderValue(amount_);
        }

        void SetSliderValue(long amount_, bool withoutNotify_ = true)
        {
            // The slider holds the amount as a fraction of the max raise, e.g. 500 of 2000 is
            // 0.25.
            float betAmountPercent = (float)amount_ / _maxRaiseChip;
            if (withoutNotify_)
            {
                _sliderBetting.SetValueWithoutNotify(betAmountPercent);
            }
            else
            {
                _sliderBetting.value = betAmountPercent;
            }
        }

        void Update()
        {
            var dt = Input.GetAxis("Mouse ScrollWheel");
            var v2 = Input.mouseScrollDelta;
            var dv = 0f;
            dv = v2.y;
        }

        /// <summary>
        /// Passing false switches to typing mode: the button is hidden, and the field gets the
        /// current chips as formatted text and takes focus.
        /// </summary>
        public void OnBetBtnEnable(bool enableYn)
        {
            _bet_amount_btn.gameObject.SetActive(enableYn);
            if (false == enableYn)
            {
                _bet_amount_inputfield.text = GlobalFunction.DisplayGameBBChip(_dispData.IsTour, _dispData.ClubNo, _dispData.BB, _dispData.Chips);
                _bet_amount_inputfield.ActivateInputField();
            }
        }

        /// <summary>
        /// Normalizes and parses the typed text into chips, then checks the limits. An in-range
        /// amount skips the popup only when the Inagme_Raise_PC preference is 1; an out-of-range
        /// amount is pulled to the nearest limit with the popup left on. end_yn_ returns the panel
        /// to button mode.
        /// </summary>
        public void OnInputFieldChange(bool end_yn_)
        {
            var text = _bet_amount_inputfield.text;
            text = GlobalFunction.StabilityTextGameBBChip(_dispData.IsTour, LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB(), _dispData.ClubNo, text);
            _dispData.Chips = GlobalFunction.MoneyGameBBChip(_dispData.IsTour, LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB(), _dispData.ClubNo, _dispData.BB, text);
            _confirm_popup_show_yn = true;
            if (_minRaiseChips <= _dispData.Chips && _dispData.Chips <= _maxRaiseChip) 
            {
                if( 1 == PlayerPrefs.GetInt("Inagme_Raise_PC", 0) )
                {
                    _confirm_popup_show_yn = false;
                }
            }
            else if (_minRaiseChips > _dispData.Chips)
            {
                _dispData.Chips = _minRaiseChips;
            }
            else if (_maxRaiseChip < _dispData.Chips)
            {
                _dispData.Chips = _maxRaiseChip;
            }
            DisplayAmount(_dispData.Chips);

            if( end_yn_ )
            {
                OnBetBtnEnable(true);
            }
        }

        public void OnBetInputValueChanging()
        {
            // Keeps only digits, dots and commas before the text is parsed.
            _bet_amount_inputfield.text = Regex.Replace(_bet_amount_inputfield.text, @"[^0-9.,]", "");
            OnInputFieldChange(false);
        }

        public void OnBetInputValueChanged(string input_)
        {
            OnInputFieldChange(true);
        }

        /// <summary>
        /// Shows a localized bet or raise confirmation that carries a copy of the display data, and
        /// clears the flag so the next confirm sends directly; without the flag the chips are sent
        /// at once.
        /// </summary>
        public void OnBetInputConfirm(string input_)
        {
            if (_confirm_popup_show_yn)
            {
                bool raiseYn = (_e_select_flag.CO_BTN_BET == _flag) ? false : true;
                var titleStr = raiseYn ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_raise") : LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_bet");
                var strMsg = raiseYn ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_enter_popup_raise") : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_enter_popup_bet");
                var btnText = raiseYn ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_raise") : LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_bet");
                FSMonoSingleton<PopupManager>.Instance.ShowInGamesRaise(_gcKey, titleStr, strMsg, btnText, _flag, _dispData.Chips, new InGameChipBBDispData(_dispData.IsTour, _dispData.ClubNo, _dispData.BB, _dispData.Chips));
                _confirm_popup_show_yn = false;
            }
            else
            {
                SendActionSelect(_e_bet_action.Slider, _flag, _dispData.Chips);
            }
        }

        public void OnValueChangedBetSlider()
        {
            // Slider changes are ignored in typing mode, when the bet button is hidden.
            if (false == _bet_amount_btn.gameObject.activeInHierarchy) { return; }
            _dispData.Chips = (long)(_sliderBetting.value * _maxRaiseChip);
            // A slider at the very end gives exactly the max, so the max is reached even when it
            // is not a big-blind multiple.
            if (Math.Abs(1f - _sliderBetting.value) < float.Epsilon)
            {
                _dispData.Chips = _maxRaiseChip;
            }
            else
            {
                // Rounds to the nearest big blind, with exact halves going down: with BB 100, 1260
                // becomes 1300 and 1250 becomes 1200.
                long modulerOdd = _dispData.Chips.SafeDivide(_dispData.BB) * _dispData.BB;
                if (_dispData.Chips - modulerOdd > _dispData.BB / 2)
                {
                    _dispData.Chips = modulerOdd + _dispData.BB;
                }
                else
                {
                    _dispData.Chips = modulerOdd;
                }
                // Clamping after rounding keeps the amount within the limits.
                if (_dispData.Chips < _minRaiseChips)
                {
                    _dispData.Chips = _minRaiseChips;
                }
                if (_dispData.Chips > _maxRaiseChip)
                {
                    _dispData.Chips = _maxRaiseChip;
                }
            }

            DisplayAmount(_dispData.Chips, true);
        }

        public void OnClickSliderClick()
        {
            if (null != _inputController)
            {
                _inputController.GetActionControls().ShowRaiseController(true);
            }
        }

        /// <summary>
        /// Sends at most once per pending select command: it returns early without one, and clears
        /// the command after sending before resetting the controls.
        /// </summary>
        public void SendActionSelect(_e_bet_action action_, _e_select_flag selectFlag_, long betChip_ = 0L)
        {
            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
            if (tableInfo == null || tableInfo.GetSelectCmd() == null)
            {
                return;
            }

            if (null != tableInfo.GetSelectCmd())
            {
                SocketManager.Instance.Sender.game_P_Select_REQ(_gcKey, (uint)tableInfo.GetCmdState(), action_, (uint)selectFlag_, betChip_, tableInfo.GetUsedTimeBankSecs());
                tableInfo.SetSelectCmd(null);
                HSDebug.IsTrue(null != _inputController, "ActionButton_test", "null == _inputController");
                if (null != _inputController)
                {
                    _inputController.SetControls(InputController.None);
                }
            }
        }

        public void OnClickCloseArea()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (null != _inputController)
            {
                _inputController.GetActionControls().ShowRaiseController(false);
            }
        }
    }
}
