/*
 * Hosts a set of downline panels, each switched in by the button at the same index, and routes
 * network replies to the visible panel. On show, it reads the club, agent and alias parameters,
 * passes them to every panel and opens the first one. An edit reply for the downline moves the
 * view back to the first tab.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailDownlinePopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private LobbyClubMemberDetailDownlinePanel[] _panels;

        [SerializeField]
        private TorlaNia[] _buttons;
        [SerializeField]
        private GGToggleGroup _toggleGroup;

        private LobbyClubMemberDetailDownlinePanel _currentPanel;
        protected LobbyClubMemberDetailDownlinePopup() : base(PopupController.PopupType.ClubMemberDownline) { }
        protected override void Awake()
        {
            base.Awake();
            // Button i opens panel i, so the arrays must match in length. A mismatch stops the
            // popup here instead of failing later on an index.
            if (_panels.Length != _buttons.Length)
            {
                throw new Exception("LobbyClubMemberDetailDownlinePopup not same count button,panel ");
            }
            for (int i = 0; i < _panels.Length; i++)
            {
                // Each listener captures its own copy of the loop index. Without it, every button
                // would open the panel at the final loop value.
                var idx = i;
                _panels[i].gameObject.SetActive(false);
                _buttons[i].onClick.AddListener(() => ShowPanel(idx));
            }
        }
        public override bool ShowPopup()
        {
            base.ShowPopup();
            var rt = transform.GetComponent<RectTransform>();
            if (rt != null)
            {
                rt.SetOffsets(0, 0, 0, 0);
            }
            int clubNo = _vParam.GetInt("club_no");
            long agentNo = _vParam.GetLong("agent_no");
            string agentPlayerId = _vParam.GetString("agent_id");
            string agentName = _vParam.GetString("agent_name");
            string aliasText = _vParam.GetString("alias_text");

            for (int i = 0; i < _panels.Length; i++)
            {
                // Every panel gets the same context up front, so switching tabs later needs no new
                // parameters.
                _panels[i].Init(clubNo, agentNo, agentName, agentPlayerId, aliasText);
            }
            ShowPanel(0);
            return true;
        }
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);
            if (pk is lcs_club.P_Club_Agent_Downline_Edit_RES)
            {
                // After a downline edit the toggle and the panel both go back to index 0. Show on
                // that panel then requests its list again.
                _toggleGroup.SetSelect(0);
                ShowPanel(0);
            }
            else
            {
                // Any other reply goes only to the panel shown now.
                _currentPanel.ResDataInfo(pk);
            }


        }

        private void ShowPanel(int idx)
        {
            // Only the chosen panel stays active. Its Show is called every time, even when it was
            // already the current one.
            for (int i = 0; i < _panels.Length; i++)
            {
                _panels[i].gameObject.SetActive(i == idx);
            }
            _currentPanel = _panels[idx];
            _currentPanel.Show();
        }

    }
}
