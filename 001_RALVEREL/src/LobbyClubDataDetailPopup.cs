/*
 * Full-screen popup that picks one of three detail panels (ring, MTT or SNG) from the game's tour
 * type and forwards server replies to it. Awake hides all three panels. ShowPopup reads the club,
 * table option and game type from the popup parameters, gives the date to the ring panel, and
 * calls Init on the chosen panel. ResDataInfo passes each reply to that panel, so ShowPopup must
 * run before any reply arrives.
 */
using DG.Tweening;
using UnityEngine;
using Util;

namespace RALVEREL
{
    public class LobbyClubDataDetailPopup : FullPopupMonoBehaviour
    {
        [SerializeField] private LobbyClubDataDetailPanelRG _panelRing;
        [SerializeField] private LobbyClubDataDetailPanelMG _panelMTT;
        [SerializeField] private LobbyClubDataDetailPanelSG _panelSNG;

        private LobbyClubDataDetailPanel _currentPanel;

        protected LobbyClubDataDetailPopup() : base(PopupController.PopupType.ClubData_Detail)
        {
        }

        protected override void Awake()
        {
            base.Awake();
            // All three panels start hidden.
            _panelRing.GiveBackIfAssigned().gameObject.SetActive(false);
            _panelMTT.GiveBackIfAssigned().gameObject.SetActive(false);
            _panelSNG.GiveBackIfAssigned().gameObject.SetActive(false);
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            var rt = transform.GetComponent<RectTransform>();
            // Zero offsets make the popup's rect match its anchors exactly.
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            var clubNo = _vParam.GetInt("club_no");
            var tableOptionNo = _vParam.GetInt("table_option_no");
            var tableName = _vParam.GetString("table_name");
            var siNo = (_e_si_no)_vParam.GetObject("si_no");
            // Only the ring panel uses the date, so it is set on that panel whatever the game
            // type.
            _panelRing.SetDate(_vParam.GetString("date"));

            switch (ModuleGameType.ToTourType(siNo))
            {
                case _e_tour_type.sng_game:
                    _currentPanel = _panelSNG;
                    break;
                case _e_tour_type.mtt_game:
                    _currentPanel = _panelMTT;
                    break;
                // A none tour type and any unlisted value both fall back to the ring panel.
                case _e_tour_type.none:
                default:
                    _currentPanel = _panelRing;
                    break;
            }

            // Init receives the game type as well, which the ring panel uses to choose its blinds
            // title.
            _currentPanel.Init(clubNo, tableOptionNo, siNo);

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            _currentPanel.ResDataInfo(pk);
        }
    }
}
