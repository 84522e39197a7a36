/*
 * Agent variant of the club member detail panel, reporting role "A". After the base handles a
 * packet, an agent member response writes the inherited _profile's downline member count into the
 * downline agent status text.
 */
using hs_network;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailAgentPanel : LobbyClubMemberDetailPanel
    {
        protected override string Role { get { return "A"; } }

        public override void ResDataInfo(pk_encoder pk)
        {
            // response
            base.ResDataInfo(pk);

            if (pk is lcs_club.P_Club_Agent_Member_RES vpk)
            {
                ResMember(vpk);
            }
        }

        void ResMember(lcs_club.P_Club_Agent_Member_RES res)
        {
            _holder._manageGroup.DonwlineAgent.TextStatus.text = GlobalFunction.DisplayNumerical(_profile.agent_downline_members);
        }
    }
}
