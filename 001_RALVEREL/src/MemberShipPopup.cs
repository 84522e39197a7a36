/*
 * Full-screen popup that hosts the membership panel. ShowPopup reads club_no, then initialises and
 * enters the panel. ResDataInfo passes each network packet to the base popup and then to the
 * panel, which is how the panel receives its responses.
 */
using DG.Tweening;
using hs_network;
using Util;
using Slider = UnityEngine.UI.Slider;
using Text = UnityEngine.UI.Text;
using Button = UnityEngine.UI.Button;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// 49. 멤버십을 패널 -> 클럽 안에 포함
    /// </summary>
    public class MemberShipPopup : FullPopupMonoBehaviour
    {
        [SerializeField] private MemberShipPanel _panel;
        
        protected MemberShipPopup() : base(PopupController.PopupType.Membership_Popup)
        {
        }
        
        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            if(rect != null)
                rect.SetOffsets(0, 0, 0, 0);
            int club_no = _vParam.GetInt("club_no");
            _panel.Init(club_no);
            _panel.Enter();

            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);
            
            _panel.ResDataInfo(pk);
        }
    }
}
