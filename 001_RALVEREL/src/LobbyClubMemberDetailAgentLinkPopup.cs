/*
 * Full-screen popup that hosts the agent-link panel. ShowPopup stretches it to its parent, reads
 * clubNo and playerNo from the popup parameters and initializes the panel. ResDataInfo shows a
 * toast and closes the popup when a link response arrives, and forwards every packet to the panel.
 */
namespace RALVEREL
{
    public class LobbyClubMemberDetailAgentLinkPopup : FullPopupMonoBehaviour
    {
        [UnityEngine.SerializeField]
        LobbyClubMemberDetailAgentLinkPanel _panel;

        protected LobbyClubMemberDetailAgentLinkPopup() : base(PopupController.PopupType.ClubMemberDetailAgentLink) { }

        public override bool ShowPopup()
        {
            UnityEngine.RectTransform rc = transform.GetComponent<UnityEngine.RectTransform>();
            if (null != rc)
                UIUtil.SetOffsets(rc, 0, 0, 0, 0);

            var clubNo = _vParam.GetInt("clubNo");
            var playerNo = _vParam.GetLong("playerNo");
            _panel.Init(clubNo, playerNo);

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            // response
            base.ResDataInfo(pk);

            if (pk is lcs_club.P_Club_Member_Agent_Upline_Link_RES)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_upline_agent_linked"));
                OnClickClose();
            }

            // This is forwarded even after closing; the panel acts only on agent-list responses.
            _panel.ResDataInfo(pk);
        }
    }
}
