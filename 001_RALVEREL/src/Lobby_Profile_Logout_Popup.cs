/*
 * Asks the player to confirm logout. Close plays a click sound and closes at once, with no
 * animation. Logout only sends the connection logout request; this popup does not close itself or
 * clear any local state.
 */
using Cysharp.Threading.Tasks;
using LitJson;
using Localization;
using UnityEngine;


namespace RALVEREL
{
    public class Lobby_Profile_Logout_Popup : BasePopupMonoBehaviour
    {
        public Lobby_Profile_Logout_Popup() : base(PopupController.PopupType.LogoutPopup) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (null != rect)
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        #region Button Events

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickLogout()
        {
            // Does not close the popup; the request is the only action taken here.
            LazySingleton<SocketManager>.Instance.Sender.conn_P_CONN_Logout_REQ();
        }
        #endregion
    }
}
