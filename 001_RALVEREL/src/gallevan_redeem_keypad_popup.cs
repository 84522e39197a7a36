/*
 * Takes a redeem amount from a keypad. The keypad holds whole units: GetInputMoney multiplies them
 * by 100 to get the internal amount, and SetMoney divides by 100 to write an amount back.
 * callbackConvertDisp checks each entry against a minimum of 10000, the account's TDollar balance
 * and _max_redeem_td, shows the first failing message and enables confirm only when none applies.
 * Completing the entry passes the internal amount to the "onComplete" callback from the parameters
 * and closes through the LeanSnap swipe.
 */
using Lean.Gui;

using Localization;

using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class gallevan_redeem_keypad_popup : BasePopupMonoBehaviour
    {
        public enum _e_popup_type : int
        {
            None = 0,
            LiveEventSelectAmount,    // live event에서 참여금액 입력
            TDollarHistoryRedeem,     // T-Dollar History에서 redeem 입력
        }

        [SerializeField]
        LeanSnap _lean_snap = null;
        [SerializeField]
        UISimpleKeyPad3 _keypad = null;
        [SerializeField]
        Text _error_msg_text = null;
        [SerializeField]
        Button _confirm_btn = null;
        [SerializeField]
        Text _input_text = null;

        System.Action<long> _onComplete = null;
        /// <summary>
        /// The limit is compared with internal amounts, so in keypad digits it is 100000000 / 100 =
        /// 1000000.
        /// </summary>
        long _max_redeem_td = 100000000; // 1백만
        public gallevan_redeem_keypad_popup()
            : base(PopupController.PopupType.RALVERELRedeemKeypadPopup)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            GlobalFunction.SetTransform(transform);
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup, -1);

            // The cast throws if the object is not an Action<long>. A null value stays null, and
            // completion then calls nothing.
            _onComplete = (System.Action<long>)_vParam.GetObject("onComplete");

            _keypad.Show(LocalizationService.Instance.GetTextByKey("label_redeem_amount"), "", -1, -1, OnInputfieldChanged, OnInputfieldComplete, callbackConvertDisp, false);

            // The initial amount comes from the "money" parameter. SetMoney turns it into keypad
            // digits and shows an empty buffer for anything below 100.
            SetMoney(_vParam.GetLong("money"), true);
            return true;
        }

        long GetInputMoney(string text_)
        {
            if (string.IsNullOrEmpty(text_))
                return 0;

            // Example: "250" becomes 25000. Text that isn't an integer makes Convert.ToInt64
            // throw.
            return Convert.ToInt64(text_) * 100;
        }

        public string callbackConvertDisp(string text_)
        {
            long n_input = GetInputMoney(text_);

            // Only the first failing check sets the message. Any message, including this gray
            // minimum notice, disables confirm. For example, an empty buffer gives 0, which is
            // below 10000, so confirm stays disabled.
            if (n_input < 10000)
            {
                _error_msg_text.text = LocalizationService.Instance.GetTextByKey("guide_redeem_notice_1");
                _error_msg_text.color = GlobalFunction.GetColor("#5E5F63");
            }
            else if (n_input > FSMonoSingleton<AccountManager>.Instance.GetTDollar())
            {
                _error_msg_text.text = LocalizationService.Instance.GetTextByKey("msg_Insufficient_td");
                _error_msg_text.color = GlobalFunction.GetColor("#E62A05");
            }
            else if (n_input > _max_redeem_td)
            {
                _error_msg_text.text = string.Format(LocalizationService.Instance.GetTextByKey("guide_redeem_notice_7"), GlobalFunction.DisplayTDollorNumerical(_max_redeem_td));
                _error_msg_text.color = GlobalFunction.GetColor("#E62A05");
            }
            else
            {
                _error_msg_text.text = "";
            }

            _confirm_btn.interactable = string.IsNullOrEmpty(_error_msg_text.text);

            _input_text.color = GlobalFunction.GetColor(_confirm_btn.interactable ? "#28292C" : "#DC1000");

            string t_dollor = GlobalFunction.DisplayTDollorNumerical(n_input);
            // The display falls back to "0" when formatting returns an empty string.
            return !string.IsNullOrEmpty(t_dollor) ? t_dollor : "0";
        }

        public void OnInputfieldChanged(string text_)
        {
            // Typing past the balance replaces the input with the balance. The notice flag is
            // false here, unlike the preset buttons.
            if (GetInputMoney(text_) > FSMonoSingleton<AccountManager>.Instance.GetTDollar())
            {
                SetMoney(FSMonoSingleton<AccountManager>.Instance.GetTDollar(), false);
            }
        }

        public void OnInputfieldComplete(string text_, bool from_sv_)
        {
            long input_money = GetInputMoney(text_);

            _onComplete?.Invoke(input_money);

            OnClickClose();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        private void SetMoney(long money_, bool notice_yn_ = true) 
        {
            // Integer division drops the remainder. A balance of 12345 shows as 123, which is
            // 12300 once read back.
            money_ = money_ / 100;

            if (money_ == 0)
            {
                _keypad.SetInputBuffer("", notice_yn_);
                return;
            }

            _keypad.SetInputBuffer(GlobalFunction.DisplayPlane(money_), notice_yn_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            // Both the close button and completion close through the LeanSnap swipe end rather
            // than calling ClosePopup directly.
            _lean_snap.OnSwipeEnd();
        }

        /// <summary>
        /// 0 : 1만, 1 : 5만, 2 : 10만, 3 : max
        /// </summary>
        public void OnClickAddMoney(int idx_)
        {
            // Presets add to the current amount. For example, keypad "100" (10000) plus index 1
            // gives 60000, which shows as "600". Index 3 jumps straight to the balance, and any
            // other index leaves the amount unchanged. The result is then capped at the balance.
            long n_input = GetInputMoney(_keypad.PlainText);

            if (idx_ == 0)
            {
                n_input += 10000;
            }

            else if (1 == idx_)
            {
                n_input += 50000;
            }

            else if (2 == idx_)
            {
                n_input += 100000;
            }

            else if (3 == idx_)
            {
                n_input = FSMonoSingleton<AccountManager>.Instance.GetTDollar();
            }

            if(n_input > FSMonoSingleton<AccountManager>.Instance.GetTDollar())
            {
                n_input = FSMonoSingleton<AccountManager>.Instance.GetTDollar();
            }

            SetMoney(n_input, true);
        }
    }
}
