/*
 * Hosts the club admin gift-membership history. ShowPopup reads the club number and starts the
 * panel. The panel calls SendUpdate for each page, and ClubMembershipSendHistory hands server
 * responses back to it. The search text is kept in _search and sent with every page request, and
 * changing it resets the panel, which then refetches from index 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Club_Admin_MembershipSendHistory_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private Lobby_Club_Admin_MembershipSendHistory_Panel        _panel;
        [SerializeField]
        private InputField        _membership_send_input_field;
        string _search = "";
        private int _club_no = 0;
        
        public Lobby_Club_Admin_MembershipSendHistory_Popup() : base(PopupController.PopupType.ClubAdmin_MembershipSendHistory)
        {
        }

        public override long onGetGCKey()
        {
            return 0L;
        }

        public override bool ShowPopup()
        {
            RectTransform rect = this.transform.GetComponent<RectTransform>();
            if (rect != null)
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);

            _club_no = _vParam.GetInt("club_no");
            _panel.InitScroll(_club_no, 0);
            
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        { 
            base.ClosePopup(auto_close_);
        }

        public void SendUpdate(int s_idx_)
        {
            // The page size comes from the panel: the base size after a reset and five times that
            // after scroll-driven requests.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Gift_Membership_Log_REQ(_club_no, _search, s_idx_, _panel.GetPageCnt());
        }

        public void ClubMembershipSendHistory(lcs_club.P_Club_Admin_Gift_Membership_Log_RES pk_)
        {
            _panel.SetDisp(pk_);
        }

        private IEnumerator ClosePopupRoutine()
        {
            // Without the animator the popup closes at once; with it, closing waits for the
            // slide-out coroutine to finish.
            var animator = this.gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (animator != null)
                yield return StartCoroutine(animator.MoveOutFullScreen());

            this.ClosePopup();
        }
        
        public void ChangeFilter()
        {
            _panel.ResetScroll();
        }
        
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            StartCoroutine(ClosePopupRoutine());
        }

        public void OnTextFieldEnd()
        {
            // Zero-width spaces are trimmed from both ends and every ordinary space is removed.
            // For example, " a b " becomes "ab" and is ignored, because one or two characters are
            // rejected. An empty result clears the search.
            string val = _membership_send_input_field.text.Trim('\u200B');
            val = val.Replace(" ", "");

            if (val.Length < 3 && val.Length > 0)
                return;

            _search = val;
            ChangeFilter();
        }
    }
}
