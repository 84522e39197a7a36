namespace RALVEREL
{
    using Localization;
    using Cysharp.Threading.Tasks;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Events;
#if UNITY_ANDROID
    using UnityEngine.Android;
#endif

    public class CouponInputPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private GGInputField _code_ip;
        [SerializeField] private Text _error_text;
        [SerializeField] private Button _confirm_btn;

        public CouponInputPopup() : base(PopupController.PopupType.CouponInputPopup) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (null != (object)rt)
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);

            return true;
        }

        public void SetErrorMsg(int error_code = 0)
        {
            switch (error_code)
            {
                case (int)ls._e_err_t.coupon_no_number:
                    _error_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_error_coupon_1");
                    break;
                case (int)ls._e_err_t.coupon_use:
                    _error_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_error_coupon_2");
                    break;
                case (int)ls._e_err_t.coupon_date_over:
                    _error_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_error_coupon_3");
                    break;
                case (int)ls._e_err_t.me_coupon_closed:
                    _error_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_error_coupon_4");
                    break;
                case (int)ls._e_err_t.me_coupon_used_invalid:
                    _error_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_error_coupon_5");
                    break;
                default:
                    _error_text.text = "";
                    break;
            }
        }

        public void TerminateInput()
        {
            _code_ip.Deactivate(true);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        private IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator anim = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (anim != null) yield return StartCoroutine(anim.MoveOutFullScreen());
            ClosePopup(false);
        }

        private string GetCouponCode()
        {
            return _code_ip.text.Trim('\u200B');
        }

        public void OnInputfieldValueChanged()
        {
            _code_ip.SetTextWithoutNotify(_code_ip.text.ToUpper());

            string code = GetCouponCode();
            _confirm_btn.interactable = 0 < code.Length;

            if (!string.IsNullOrEmpty(_error_text.text))
            {
                SetErrorMsg();
            }
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickConfirm()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_ME_Coupon_Reward_REQ(GetCouponCode());
        }
    }
}
