/*
 * Popup telling the user their documents are under review. Showing stretches it over its parent
 * and plays a sound; the close button plays a click, sends a profile request and closes, and every
 * close first opens the refer-a-friend reward popup when the stored referral info asks for it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class KYCReviewingDocumentsPopup : BasePopupMonoBehaviour
    {
        public KYCReviewingDocumentsPopup() : base(PopupController.PopupType.KYCReviewingDocuments)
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

            // Checked before base.ClosePopup, so the reward popup is requested while this one is
            // still open.
            if(DataManager.Instance.refer_gift_info.show_referee_yn == true)
            {
                FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddReferAFriendReward(DataManager.Instance.refer_gift_info.referee_reward_cnt);
            }
            base.ClosePopup(auto_close_);
        }
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // Sent before closing, so the request goes out on every button close.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Change_Before_REQ();

            ClosePopup();
        }
    }
}
