/*
 * Popup explaining why an identity check was rejected. ShowPopup stretches it over its parent,
 * requires parameters and plays a sound; DispReason, called separately with the server response,
 * fills the rejected items and the reason and extends each text area downward to fit. The next
 * button warns with a toast when membership is none, and otherwise opens the identity verification
 * popup and closes this one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class KYCReasonForRejectionPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private RectTransform _items_rt = null;
        [SerializeField] private Text _items_text = null;
        [SerializeField] private RectTransform _reason_rt = null;
        [SerializeField] private Text _reason_text = null;

        public KYCReasonForRejectionPopup() : base(PopupController.PopupType.KYCReasonForRejection)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }
        
        public override bool ShowPopup()
        {
            base.ShowPopup();

            RectTransform root_ = transform.GetComponent<RectTransform>();
            if (root_ != null)
            {
                UIUtil.SetOffsets(root_, 0f, 0f, 0f, 0f);
            }

            if (_vParam == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
                return false;
            }

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            return true;
        }
        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
        }

        public void DispReason(lcs_sys.P_Profile_KYC_Reject_Info_RES pk_)
        {
            // Each rejected item goes on its own line.
            _items_text.text = string.Join("\n", pk_.reject_items.ToArray());
            // offsetMin.y is the bottom offset, negative downward; the area only grows to text
            // height plus 60 and never shrinks. Example: preferred height 100 gives -160, which
            // replaces a bottom of -120 but leaves -200 as it is.
            if (-(_items_text.preferredHeight + 60) < _items_rt.offsetMin.y)
            {
                // The left offset is also forced to 0 whenever the bottom is moved.
                _items_rt.offsetMin = new Vector2(0, -(_items_text.preferredHeight + 60));
            }

            _reason_text.text = pk_.reject_reason;
            if (-(_reason_text.preferredHeight + 60) < _reason_rt.offsetMin.y)
            {
                _reason_rt.offsetMin = new Vector2(0, -(_reason_text.preferredHeight + 60));
            }
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickNext()
        {
            // Users with membership none get a toast instead, and this popup stays open.
            if (FSMonoSingleton<AccountManager>.Instance.get_membership() == _e_user_membership.none)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_kyc_status"));
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowKYCVerifyYourIdentity();
            ClosePopup();
        }
    }
}
