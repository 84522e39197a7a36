/*
 * Turns a slider position into a bet or raise amount for the current table and sends it to the
 * server when the drag ends. SetControl loads the limits, pot and call from the server's select
 * command and parks the handle at the cancel threshold. Every slider change or DisplayChipBB
 * signal runs DisplayAmount, which asks GetAmount for the chip value and updates the cancel and
 * bet labels and the pot percentage. Drag begin shows the slider art. Drag end closes the raise
 * panel for a zero amount, or otherwise sends the last computed amount through SendActionSelect,
 * which clears the table's pending select command so a repeat call does nothing.
 */
namespace RALVEREL
{
    using DG.Tweening;
    using Localization;
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;
    using GcsXX = gcs_co;

    public class RaiseControls : MonoBehaviour
    {
        /// <summary>
        /// Betting-slider value from which the balance slider starts to follow; below it the
        /// balance slider stays at 0.
        /// </summary>
        const float c_move_start = 0.885f;
        //--------------------------------------------------------------------------------------------------
        NHPLOInputController _inputController = null;
        [SerializeField] UnityEngine.Animator _aniBalance = null;
        [SerializeField] UnityEngine.Animator _aniHandle = null;
        [SerializeField] UnityEngine.Animator _aniPercent = null;
        [SerializeField] UnityEngine.UI.Slider _sliderBetting = null;
        [SerializeField] UnityEngine.UI.Slider _sliderBalance = null;
        [SerializeField] UnityEngine.UI.Text _cancel_text;
        [SerializeField] UnityEngine.UI.Text _bet_type_text;
        [SerializeField] UnityEngine.UI.Text _bet_amount_text;
        [SerializeField] GameObject _goLabelPercent;
        [SerializeField] GameObject _goLabelAllin;
        //--------------------------------------------------------------------------------------------------
        int _club_no = -1;
        /// <summary>
        /// Animator state hashes, filled once in Awake so the Play calls pass hashes instead of
        /// names.
        /// </summary>
        int _animHashPressed = 0;
        int _animHashNormal = 0;
        int _animHashReverseSelected = 0;
        int _animHashSelected = 0;
        /// <summary>
        /// Slider values below this fraction mean cancel and give an amount of 0; GetAmount
        /// rescales the rest of the slider, 0.1 to 1, to 0..1.
        /// </summary>
        float _cancelPercent = 0.1f;
        /// <summary>
        /// Child objects of the sliders, found by name in Awake; any that is not found stays null
        /// and ShowBg skips it.
        /// </summary>
        GameObject _goBg = null;
        GameObject _goLine = null;
        GameObject _goFillArea = null;
        GameObject _goBalance = null;
        GameObject _goLabel = null;
        GameObject _goChip = null;
        GameObject _goUpArrow = null;
        //--------------------------------------------------------------------------------------------------
        long _gcKey = 0;
        /// <summary>
        /// Last amount computed by DisplayAmount; OnClickSliderDragEnd sends this value, so it must
        /// be refreshed before the drag ends.
        /// </summary>
        long _betAmountToSend = 0;
        bool _isTour = false;
        long _sb = 0;
        long _bb = 0;

        _e_select_flag _flag = 0;
        long _userChip;
        long _curBets;
        /// <summary>
        /// Lower and upper chip limits, both taken from the select command in SetControl; GetAmount
        /// clamps its result to this range.
        /// </summary>
        long _minRaiseChips;
        long _maxRaiseChip;
        /// <summary>
        /// Pot including the amount needed to call, used as the base for the pot-relative part of
        /// the slider and for the percentage label.
        /// </summary>
        long _curTotalPot;
        long _callMoney;

        //--------------------------------------------------------------------------------------------------   
        public void SetInputController(NHPLOInputController controller_) { _inputController = controller_; }

        /// <summary>
        /// Looks up children by path, e.g. BettingSlider/Handle Slide Area/handle/Label; a missing
        /// parent leaves all of its children null.
        /// </summary>
        private void Awake()
        {
            _animHashPressed = Animator.StringToHash("Pressed");
            _animHashNormal = Animator.StringToHash("Normal");
            _animHashReverseSelected = Animator.StringToHash("ReverseSelecteded");
            _animHashSelected = Animator.StringToHash("Selected");

            Transform tr;
            if (null != (tr = gameObject.transform.Find("BalanceSlider")))
            {
                _goBalance = tr.gameObject;
            }
            if (null != (tr = gameObject.transform.Find("BettingSlider")))
            {
                Transform goTr;
                if (null != (goTr = tr.Find("UpArrow")))
                {
                    _goUpArrow = goTr.gameObject;
                }
                if (null != (goTr = tr.Find("BG")))
                {
                    _goBg = goTr.gameObject;
                }
                if (null != (goTr = tr.Find("Fill Area")))
                {
                    _goFillArea = goTr.gameObject;
                }
                if (null != (goTr = tr.Find("Line")))
                {
                    _goLine = goTr.gameObject;
                }
                if (null != (goTr = tr.Find("Handle Slide Area")))
                {
                    if (null != (goTr = goTr.Find("handle")))
                    {
                        Transform goTr2;
                        if (null != (goTr2 = goTr.Find("Label")))
                        {
                            _goLabel = goTr2.gameObject;
                        }
                        if (null != (goTr2 = goTr.Find("Chip")))
                        {
                            _goChip = goTr2.gameObject;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes while enabled and unsubscribes when disabled, so a disabled panel does not
        /// react to DisplayChipBB.
        /// </summary>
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

        /// <summary>
        /// The signal's parameter is not used; the amount is recomputed and re-rendered from the
        /// current slider position.
        /// </summary>
        private void callback_signalDisplayChipBB(HSVariant vParam)
        {
            DisplayAmount();
        }

        /// <summary>
        /// Must run before the slider is used, since GetAmount and the labels read every limit set
        /// here.
        /// </summary>
        public void SetControl(long gcKey_, bool isTour_, int club_no_, long sb_, long bb_, _e_select_flag flag_, GcsXX.P_Select_CMD cmd_)
        {
            _flag = flag_;
            _gcKey = gcKey_;
            _club_no = club_no_;

            _userChip = cmd_.userChip;
            // A bet takes its minimum from betChip, a raise from raiseChip.
            _minRaiseChips = (_e_select_flag.CO_BTN_BET == flag_) ? cmd_.rSelect.betChip : cmd_.rSelect.raiseChip;
            _maxRaiseChip = cmd_.rSelect.maxRaiseChip;
            // Chips still needed to match the top stake; e.g. topStakes 300 and curBets 100 give
            // 200.
            _callMoney = cmd_.topStakes - cmd_.curBets;
            _curBets = cmd_.curBets;

            _isTour = isTour_;
            _sb = sb_;
            _bb = bb_;

            // Adding the call sizes the pot as it would be after calling, e.g. pot 1000 plus call
            // 200 gives 1200.
            _curTotalPot = cmd_.curTotalPot + _callMoney;

            // Puts the handle at the cancel threshold and hides the expanded art; at exactly this
            // value GetAmount returns the minimum raise rather than 0, since only values below it
            // cancel.
            _sliderBetting.SetValueWithoutNotify(_cancelPercent);
            ShowBg(false);
            _sliderBetting.value = _cancelPercent;

        }

        /// <summary>
        /// An amount of 0 shows only the cancel text; otherwise the localized bet or raise label is
        /// shown with the amount formatted by GlobalFunction.DisplayGameBBChip.
        /// </summary>
        void DisplayAmount()
        {
            _betAmountToSend = GetAmount();

            bool bCancelText = (0 == _betAmountToSend) ? true : false;

            if (_cancel_text.IsAssigned()) { _cancel_text.gameObject.SetActive(bCancelText); }
            if (_bet_type_text.IsAssigned()) { _bet_type_text.gameObject.SetActive(!bCancelText); }
            if (_bet_amount_text.IsAssigned()) { _bet_amount_text.gameObject.SetActive(!bCancelText); }

            if (false == bCancelText)
            {
                if (_bet_type_text.IsAssigned()) { _bet_type_text.text = (_e_select_flag.CO_BTN_BET == _flag) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_bet") : LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_action_raise"); }
                if (_bet_amount_text.IsAssigned()) { _bet_amount_text.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, _bb, _betAmountToSend, _bet_amount_text, true); }
            }

            UpdateLabelText(_betAmountToSend);
        }

        /// <summary>
        /// Shows All-in when the amount minus chips already bet equals the player's stack,
        /// otherwise the raise as a percent of the pot. E.g. curBets 100, call 200, pot 1200 and
        /// amount 900 give (900 - 100 - 200) * 100 / 1200 = 50%.
        /// </summary>
        void UpdateLabelText(long betAmountToSend_)
        {
            if (null == _goLabelPercent) { return; }
            bool allInShow = (_userChip == betAmountToSend_ - _curBets);
            _goLabelPercent.SetActive(!allInShow);
            _goLabelAllin.SetActive(allInShow);
            if (allInShow)
            {
                return;
            }

            long raisePercent = betAmountToSend_ - _curBets - _callMoney;

            string strPercent = "0%";
            if (0 < betAmountToSend_ && 0 < _curTotalPot)
            {
                strPercent = string.Format("{0}%", (raisePercent * 100).SafeDivide(_curTotalPot));
            }
            _goLabelPercent.GetComponent<Text>().text = strPercent;
        }

        void Update()
        {
            var dt = Input.GetAxis("Mouse ScrollWheel");
            var v2 = Input.mouseScrollDelta;
            var dv = 0f;
            dv = v2.y;
        }

        /// <summary>
        /// The balance and handle animators swap Pressed and Normal only when the handle is at the
        /// very end (value 1), and the percent animator plays ReverseSelected below the cancel
        /// threshold.
        /// </summary>
        public void OnValueChangedBetSlider()
        {
            DisplayAmount();

            if (_aniBalance.IsAssigned() && _aniBalance.gameObject.activeInHierarchy) _aniBalance.Play((Math.Abs(1f - _sliderBetting.value) < float.Epsilon) ? _animHashPressed : _animHashNormal);
            if (_aniHandle.IsAssigned() && _aniHandle.gameObject.activeInHierarchy) _aniHandle.Play((Math.Abs(1f - _sliderBetting.value) < float.Epsilon) ? _animHashNormal : _animHashPressed);
            if (_aniPercent.IsAssigned() && _aniPercent.gameObject.activeInHierarchy) _aniPercent.Play((_cancelPercent > _sliderBetting.value) ? _animHashReverseSelected : _animHashSelected);

            if (null != _sliderBalance)
            {
                // E.g. a betting value of 0.95 puts the balance slider at 0.95 - 0.885 = 0.065.
                _sliderBalance.value = (_sliderBetting.value < c_move_start) ? 0 : _sliderBetting.value - c_move_start;
            }
        }

        /// <summary>
        /// Maps the slider position to chips: it picks a curve, adds the minimum, rounds to the
        /// small blind and clamps. The curve is linear over the min-to-max gap when 1.5 times the
        /// pot exceeds the max raise; otherwise the first 66% of travel covers 0 up to the pot and
        /// the rest covers the pot up to the full gap.
        /// </summary>
        long GetAmount()
        {
            if (_cancelPercent > _sliderBetting.value)
            {
                return 0;
            }
            // With a threshold of 0.1, value 0.1 gives 0 and value 1 gives 1.
            float raisePercent = (_sliderBetting.value - _cancelPercent) / (1f - _cancelPercent);

            long betAmountToSend = 0;
            long subMaxMin = _maxRaiseChip - _minRaiseChips;

            // E.g. pot 1000, min 200, max 10000: 1500 is not above 10000, so the pot-based
            // branches below are used.
            if ((_curTotalPot * 150 / 100) > _maxRaiseChip)
            {
                // The percent is truncated to whole steps: 0.555 becomes 55, so the amount is 55%
                // of the gap.
                betAmountToSend = subMaxMin * (int)(raisePercent * 100) / 100;
            }
            else if (1f == raisePercent)
            {
                betAmountToSend = subMaxMin;
            }
            else if (0.66f >= raisePercent)
            {
                // Scales 0..0.66 to 0..pot: e.g. raisePercent 0.33 gives half of 1000 = 500, then
                // 700 once the minimum of 200 is added.
                betAmountToSend = (long)((1 - ((0.66f - raisePercent) / 0.66f)) * 100) * _curTotalPot / 100;
            }
            else
            {
                // The nested 0.34 terms reduce to (raisePercent - 0.66) / 0.34, the share of the
                // last part of travel; e.g. 0.83 gives about 0.5, so 1000 + 50% of (9800 - 1000) =
                // 5400, then 5600 with the minimum.
                betAmountToSend = _curTotalPot + (long)((0.34f - (0.34f - ((raisePercent - 0.66f) / 0.34f))) * 100) * (subMaxMin - _curTotalPot) / 100;
            }
            // Every branch measures from the minimum, so the start of the active range gives
            // exactly the minimum before rounding.
            betAmountToSend += _minRaiseChips;

            // Remainders of at least half the small blind round up to the next multiple: with sb
            // 50, 730 becomes 750, while a remainder under 25 is left as it is.
            if (0 < _sb && 0 != betAmountToSend % _sb)
            {
                long modulerOdd = betAmountToSend.SafeDivide(_sb) * _sb;
                if (betAmountToSend - modulerOdd >= _sb / 2f)
                {
                    betAmountToSend = modulerOdd + _sb;
                }
            }

            // Clamping comes after rounding, so an amount rounded up past the max is pulled back
            // to the max.
            if (betAmountToSend < _minRaiseChips)
            {
                betAmountToSend = _minRaiseChips;
            }
            if (betAmountToSend > _maxRaiseChip)
            {
                betAmountToSend = _maxRaiseChip;
            }

            return betAmountToSend;
        }

        /// <summary>
        /// Opens the raise panel through the input controller, expands the slider art and starts
        /// the pressed and selected animations by state name.
        /// </summary>
        public void OnClickSliderClick()
        {
            if (null != _inputController)
            {
                _inputController.GetActionControls().ShowRaiseController(true);
            }
            OnClickSliderDragBegin();

            if (null != _aniHandle) _aniHandle.Play("Pressed");
            if (null != _aniPercent) _aniPercent.Play("Selected");
        }

        /// <summary>
        /// The up arrow is shown only while the rest of the slider art is hidden, and hidden while
        /// that art is shown.
        /// </summary>
        void ShowBg(bool show_)
        {
            if (null != _goBg)
            {
                _goBg.SetActive(show_);
            }
            if (null != _goBalance)
            {
                _goBalance.SetActive(show_);
            }
            if (null != _goFillArea)
            {
                _goFillArea.SetActive(show_);
            }
            if (null != _goLine)
            {
                _goLine.SetActive(show_);
            }
            if (null != _goLabel)
            {
                _goLabel.SetActive(show_);
            }
            if (null != _goChip)
            {
                _goChip.SetActive(show_);
            }
            if (null != _goUpArrow)
            {
                _goUpArrow.SetActive(!show_);
            }
        }
        /// <summary>
        /// If the art is still hidden this is the first touch, so the amount and animations are
        /// refreshed before they become visible.
        /// </summary>
        public void OnClickSliderDragBegin()
        {
            if (!_goBg.activeSelf)
            {
                OnValueChangedBetSlider();
            }
            ShowBg(true);
        }

        /// <summary>
        /// Sends _betAmountToSend as a slider action, or closes the panel when the released
        /// position means cancel.
        /// </summary>
        public void OnClickSliderDragEnd()
        {
            ShowBg(false);

            if (0 >= _betAmountToSend)
            {
                OnClickCloseArea();
            }
            else
            {
                SendActionSelect(_e_bet_action.Slider, _flag, _betAmountToSend);
            }
        }

        /// <summary>
        /// Does nothing unless the table for _gcKey has a pending select command. After sending the
        /// request with the command state and the time-bank seconds used, it clears that command so
        /// a repeat call returns early, and sets the input controller to no controls.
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

        /// <summary>
        /// Plays the click sound even when no input controller is set, then hides the raise panel.
        /// </summary>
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
