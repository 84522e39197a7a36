/*
 * A centered referral popup with two exits. Confirm closes through the base handler and then opens
 * the membership shop. The don't-show button sends the value "0" for the referee reward guide
 * popup config to the server, then closes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ReferAFriendOpeningPopup : CenterPopupMonoBehaviour
    {
        #region Inspector Fields
        [SerializeField]
        private Button _dontShowButton;
        #endregion

        public override long onGetGCKey()
        {
            return 0;
        }

        public ReferAFriendOpeningPopup() : base(PopupController.PopupType.ReferAFriendOpening)
        {
        }

        protected override void Start()
        {
            base.Start();
            // The listener is added after base.Start has run.
            _dontShowButton.onClick.AddListener(OnClickDontShowAgain);
        }

        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();
            FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
        }

        private void OnClickDontShowAgain()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_User_Config_Set_REQ(_e_user_config.refer_friend_referee_reward_guide_popup, "0");
            OnClickClose();
        }
    }
}
