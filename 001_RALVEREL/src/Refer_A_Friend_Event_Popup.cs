/*
 * Full-screen refer-a-friend event popup. On show, it reads the response stored under "data" in
 * the popup parameters, writes the invited and membership-purchasing friend counts to two labels,
 * and passes the same response to the reward list scroll. Reward replies are forwarded to the
 * scroll so the claimed row updates. Closing plays the slide-out animation, then sends a
 * notification request and closes.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs_msg;
namespace RALVEREL
{
    public class Refer_A_Friend_Event_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private Text _invite_friend_text;
        
        [SerializeField]
        private Text _membership_friend_text;

        [SerializeField]
        Refer_A_Friend_Event_List_Scroll _scroll;

        public Refer_A_Friend_Event_Popup() : base(PopupController.PopupType.ReferAFriendEvent) { }
        public override long onGetGCKey()
        {
            return 0;
        }
        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            // All four offsets of the RectTransform are set to zero before the popup is shown.
            if (rect != null)
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);

            
            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().SetReferAFriendMark();

            // The "data" parameter is cast directly, so a value of any other type throws an
            // InvalidCastException.
            SetDisp((P_Refer_Friend_Event_Get_RES)_vParam.GetObject("data"));

            return base.ShowPopup();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
       
        System.Collections.IEnumerator ClosePopupRoutine()
        {
            var ani = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            // Waits for the slide-out to finish when the animator component is present; otherwise
            // the request and close happen at once.
            if (ani != null)
                yield return StartCoroutine(ani.MoveOutFullScreen());

            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Notification_REQ(0, false);
            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }
        public void OnClickInviteNow()
        {
            DLinkFunction.ShareReferAFriend();
        }

        public void SetDisp(P_Refer_Friend_Event_Get_RES info_)
        {
            _invite_friend_text.text = GlobalFunction.DisplayNumerical(info_.invited_friend_cnt);
            _membership_friend_text.text = GlobalFunction.DisplayNumerical(info_.invited_friend_cnt_of_purchased_membership);
            _scroll.SetDisp(info_);
        }
        public void Draw_P_Refer_Friend_Event_Referrer_Reward_RES(P_Refer_Friend_Event_Referrer_Reward_RES pk_)
        {
            _scroll.Draw_P_Refer_Friend_Event_Referrer_Reward_RES(pk_);
        }
    }
}
