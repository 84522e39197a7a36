/*
 * A full-screen popup that zeroes its rect offsets, reads club_no from its parameters, and then
 * initialises and enters the applicant panel. Every network response passed to it goes to the base
 * popup first and then to the panel.
 */
using hs_network;
using UnityEngine;

namespace RALVEREL
{
    public class LobbyClubUnionApplicantsPopup : FullPopupMonoBehaviour
    {
        [SerializeField] private LobbyClubUnionApplicantsPanel _panel;

        protected LobbyClubUnionApplicantsPopup() : base(PopupController.PopupType.Union_Applicants) { }

        public override bool ShowPopup()
        {
            var formLayout = transform.GetComponent<RectTransform>();
            if (formLayout != null)
            {
                UIUtil.SetOffsets(formLayout, 0, 0, 0, 0);
            }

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
