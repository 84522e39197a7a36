/*
 * Full-screen popup holding the admin game data panel and six game type filter buttons. ShowPopup
 * stretches the popup to its parent, reads club_no from its parameters, initialises the panel and
 * shows all games. Each filter click calls the panel's Show again with a newly allocated
 * sequential key. Incoming packets are forwarded to the panel.
 */
using DG.Tweening;
using hs_network;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubAdminGameDataPopup : FullPopupMonoBehaviour
    {
        [SerializeField] LobbyClubAdminGameDataPanel _panel;
        [SerializeField] Button[] _gameTypeButton;

        protected LobbyClubAdminGameDataPopup() : base(PopupController.PopupType.ClubData_History) { }

        protected override void Start()
        {
            base.Start();
            // The array order fixes the filter: indexes 0 to 5 map to all, nlh, plo, sho, sng and
            // mtt, so six buttons must be assigned.
            _gameTypeButton[0].onClick.AddListener(() => OnClickGameType(_e_gametype.all));
            _gameTypeButton[1].onClick.AddListener(() => OnClickGameType(_e_gametype.nlh));
            _gameTypeButton[2].onClick.AddListener(() => OnClickGameType(_e_gametype.plo));
            _gameTypeButton[3].onClick.AddListener(() => OnClickGameType(_e_gametype.sho));
            _gameTypeButton[4].onClick.AddListener(() => OnClickGameType(_e_gametype.sng));
            _gameTypeButton[5].onClick.AddListener(() => OnClickGameType(_e_gametype.mtt));
        }

        public override bool ShowPopup()
        {
            var popupRect = transform.GetComponent<RectTransform>();
            if (popupRect != null)
                popupRect.SetOffsets(0, 0, 0, 0);

            int clubNo = _vParam.GetInt("club_no");
            _panel.Init(clubNo);

            ChangeGameType(_e_gametype.all);
            return true;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);
            _panel.ResDataInfo(pk);
        }

        void OnClickGameType(_e_gametype type)
        {
            ChangeGameType(type);
        }

        void ChangeGameType(_e_gametype type)
        {
            _panel.Show(type, FSMonoSingleton<DataManager>.Instance.alloc_sequential_key());
        }
    }

}
