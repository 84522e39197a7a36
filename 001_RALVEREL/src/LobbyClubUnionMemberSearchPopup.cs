/*
 * Hosts the union member search panel full screen. ShowPopup reads the club number from its
 * parameters, initialises the panel and enters it, which requests the first page. Every network
 * reply goes to the base popup and then to the panel.
 */
using hs_network;
using UnityEngine;

namespace RALVEREL
{
    public class LobbyClubUnionMemberSearchPopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private LobbyClubUnionMemberSearchPanel _panel;

        protected LobbyClubUnionMemberSearchPopup() : base(PopupController.PopupType.Union_Member_Search)
        {
        }

        public override bool ShowPopup()
        {
            base.transform.GetComponent<RectTransform>()?.SetOffsets();

            int clubNo = _vParam.GetInt("club_no");

            _panel.Init(clubNo);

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
