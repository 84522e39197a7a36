/*
 * Popup warning that a club membership is close to expiry. ShowPopup reads club_no from the popup
 * parameters and shows ClubManager's expiry text for that club. Confirming closes this popup and
 * opens the membership popup for the same club, while closing only dismisses it.
 */
using UnityEngine;
using Text = UnityEngine.UI.Text;
using Util;
namespace RALVEREL
{
    /// <summary>
    /// 52. 멤버십에 가입되어 있고 만료일이 5일 전이면로비 진입할 때 멤버십 만료 알림 팝업 띠워줌.
    /// </summary>
    public class MemberShipExpireAlert_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] private Text _content_text;
        
        /// <summary>
        /// Holds -1 until ShowPopup reads the club number; OnClickConfirm uses this stored value.
        /// </summary>
        private int _club_no = -1;
        public MemberShipExpireAlert_Popup() : base(PopupController.PopupType.MemberShip_Expire_Alert)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            if (rect != null)
                rect.SetOffsets(0, 0, 0, 0);

            _club_no = _vParam.GetInt("club_no");

            _content_text.text = ClubManager.Instance.DisplayMembershipExpire(_club_no);
            
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        
        public void OnClickConfirm()
        {
            ClosePopup();
            FSMonoSingleton<PopupManager>.Instance.ShowMemberShipPopup(_club_no);
        }
        
        public override void OnClickClose()
        {
            ClosePopup();
        }
    }
}
