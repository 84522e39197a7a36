/*
 * Full-screen popup that hosts the hand history panel and six game-type filter buttons. ShowPopup
 * reads the club number from the popup parameters, passes it to the panel's Init and shows the
 * all-games list. Every response packet goes through the base class and then to the panel. Each
 * filter change, including the first one, passes the game type together with a newly allocated
 * sequential key from DataManager.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyProfileHandHistoryPopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private LobbyProfileHandHistoryPanel _panel = null;
        [SerializeField]
        private Button[] _gameTypeButton = null;

        #region 초기화 & 갱신 & 종료
        protected LobbyProfileHandHistoryPopup() 
            : base(PopupController.PopupType.Profile_Hand_History)
        {
        }

        protected override void Start()
        {
            base.Start();

            // The button array needs at least six entries, in this order: all, nlh, plo, sho, sng,
            // mtt. With fewer entries, Start throws.
            _gameTypeButton[0].onClick.AddListener(() => OnClickGameType(_e_gametype.all));
            _gameTypeButton[1].onClick.AddListener(() => OnClickGameType(_e_gametype.nlh));
            _gameTypeButton[2].onClick.AddListener(() => OnClickGameType(_e_gametype.plo));
            _gameTypeButton[3].onClick.AddListener(() => OnClickGameType(_e_gametype.sho));
            _gameTypeButton[4].onClick.AddListener(() => OnClickGameType(_e_gametype.sng));
            _gameTypeButton[5].onClick.AddListener(() => OnClickGameType(_e_gametype.mtt));
        }

        public override bool ShowPopup()
        {
            var rt = transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }

            var clubNo = _vParam.GetInt("club_no_");
            _panel.Init(clubNo);
            ChangeGameType(_e_gametype.all);

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            _panel.ResDataInfo(pk);
        }
        #endregion

        #region 액션
        private void OnClickGameType(_e_gametype type)
        {
            ChangeGameType(type);
        }

        private void ChangeGameType(_e_gametype type)
        {
            _panel.Show(type, FSMonoSingleton<DataManager>.Instance.alloc_sequential_key());
        }
        #endregion
    }
}
