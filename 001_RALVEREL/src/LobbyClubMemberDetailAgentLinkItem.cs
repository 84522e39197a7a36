/*
 * One agent row in the agent-link list. SetDisp copies a row model into the avatar, name, ID and
 * downline-count widgets and syncs the toggle. The toggle's listener writes the user's choice back
 * into that same model and reports it through the model's onChangeSelect callback, which the
 * owning panel uses to keep a single selection.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    using Util;

    public class LobbyClubMemberDetailAgentLinkItem : MonoBehaviour
    {
        [SerializeField] UIAvatar _avatarUi;
        [SerializeField] Text _agentNameText;
        [SerializeField] Text _agentIDText;
        [SerializeField] Text _agentDownlineText; // 다운라인 플레이어수
        [SerializeField] Toggle _selectToggle;

        /// <summary>
        /// This model object is also held in the scroll's data list, so isOn changes made here are
        /// seen by the panel.
        /// </summary>
        private LobbyClubMemberDetailAgentLinkScroll.ModelData _modelData;

        private void Start()
        {
            _selectToggle.onValueChanged.AddListener((isOn) =>
            {
                // A toggle changed before any SetDisp has no model to update.
                if (_modelData == null)
                    return;
                _modelData.isOn = isOn;
                _modelData.onChangeSelect.Invoke(_modelData.agent.ud.user_no, isOn);
            });
        }

        public void SetDisp(LobbyClubMemberDetailAgentLinkScroll.ModelData modelData)
        {
            if (modelData == null)
                return;
            _modelData = modelData;

            // Uses user_img first, then user_img_prev, and falls back to the built-in avatar name
            // when both are null or empty.
            var img = "avata_02";
            if (!string.IsNullOrEmpty(modelData.agent.ud.user_img))
                img = modelData.agent.ud.user_img;
            else if (!string.IsNullOrEmpty(modelData.agent.ud.user_img_prev))
                img = modelData.agent.ud.user_img_prev;

            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(modelData.agent.ud.user_name, img, modelData.agent.ud.user_membership);
                _avatarUi.SetFlag(modelData.agent.ud.country_code);
                _avatarUi.SetGrade(modelData.agent.ud.role);
            }

            if (_agentNameText)
            {
                _agentNameText.text = modelData.agent.ud.user_name;
            }

            if (_agentIDText)
            {
                _agentIDText.text = GlobalFunction.GetClubIDString(modelData.agent.ud.user_id);
            }

            if (_agentDownlineText)
            {
                // Shows the downline player count followed by the localized players label.
                _agentDownlineText.text = GlobalFunction.DisplayNumerical(modelData.agent.downline_user_cnt) + " " + LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_club_lobby_players");
            }

            // Setting isOn raises onValueChanged when the value changes, so a recycled row that
            // switches state also runs the listener and the panel callback.
            _selectToggle.isOn = _modelData.isOn;
        }
    }
}
