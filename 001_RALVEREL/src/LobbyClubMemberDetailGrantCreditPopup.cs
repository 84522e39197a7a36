/*
 * Opens the grant-credit panel for one agent using the popup's parameters and forwards every
 * network reply to it. Init runs before Show, so the club and agent are set before the first list
 * request goes out.
 */
using static RALVEREL.lcs;
using UnityEngine;

namespace RALVEREL
{
    public class LobbyClubMemberDetailGrantCreditPopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private LobbyClubMemberDetailGrantCreditPanel _panel;

        private int _club_no;
        protected LobbyClubMemberDetailGrantCreditPopup() : base(PopupController.PopupType.ClubMemberGrantCredit) { }
        public override bool ShowPopup()
        {
            var rt = transform.GetComponent<RectTransform>();
            if (rt != null)
            {
                rt.SetOffsets(0, 0, 0, 0);
            }

            _club_no = _vParam.GetInt("club_no");
            long agentNo = _vParam.GetLong("agent_no");
            // The profile parameter is cast directly to the club profile type and passed on to the
            // send-out and claim-back popups.
            var profile = (_s_club_profile)_vParam.GetObject("profile");
            string role = _vParam.GetString("role");
            _panel.Init(_club_no, agentNo, role, profile);
            _panel.Show();
            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);
            _panel.ResDataInfo(pk);
        }
    }
}
