/*
 * Draws one grant-credit record: the manager's avatar, name, ID, the record time in the reply's
 * time zone and a signed chip amount. Whether the chips were sent out decides the sign, the color
 * and which arrow is shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailGrantCreditItem : MonoBehaviour
    {
        /// <summary>
        /// Index 0 colors received amounts and index 1 colors sent-out amounts.
        /// </summary>
        private Color32[] _chip_colors = {new Color32(92, 237, 88, 255), new Color32(255, 76, 76, 255)};
        [SerializeField]
        private UIAvatar _avatarUi;
        [SerializeField]
        private Text _userNicknameText;
        [SerializeField]
        private Text _userIDText;
        [SerializeField]
        private Text _recordDateText;
        [SerializeField]
        private Text _recordChipsText;
        [SerializeField]
        private GameObject _recvGo;
        [SerializeField]
        private GameObject _sendGo;
        public void SetDisp(LobbyClubMemberDetailGrantCreditScroll.ModelData data)
        {
            if (data == null)
                return;
            // A current image is preferred. If none exists, the previous one is used, and if both
            // are empty, this built-in avatar name is used.
            string img = "avata_02";
            if(!string.IsNullOrEmpty(data.agent.manager.user_img))
                img = data.agent.manager.user_img;
            else if (!string.IsNullOrEmpty(data.agent.manager.user_img_prev))
                img = data.agent.manager.user_img_prev;


            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(data.agent.manager.user_name, img, data.agent.manager.user_membership);
                _avatarUi.SetFlag(data.agent.manager.country_code);
                _avatarUi.SetGrade(data.agent.manager.role);
            }

            // Each text reference is checked, so a prefab that omits one still draws the rest.
            if (_userNicknameText)
            {
                _userNicknameText.text = data.agent.manager.user_name;
            }
            if (_userIDText)
            {
                _userIDText.text = GlobalFunction.GetClubIDString(data.agent.manager.user_id,null);
            }
            if (_recordDateText)
            {
                // The server time is shifted by the reply's time-zone minutes, formatted, then
                // given a time-zone suffix by the helper.
                _recordDateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(data.agent.date,data.timeZoneMinute)),data.timeZoneMinute);
            }

            if (data.agent.is_manager_sendout)
            {
                if (_recordChipsText)
                {
                    // Every minus sign is stripped from the formatted cash, so the explicit "- "
                    // is the only sign shown, whatever sign the balance change carries.
                    _recordChipsText.text = string.Format("- {0}",GlobalFunction.DisplayCash(data.clubNo,data.agent.change_club_balance).Replace("-",""));
                    _recordChipsText.color = _chip_colors[1];
                }
                SetArrowUI(false);
            }
            else
            {
                if (_recordChipsText)
                {
                    _recordChipsText.text = string.Format("+ {0}",  GlobalFunction.DisplayCash(data.clubNo, data.agent.change_club_balance));
                    _recordChipsText.color = _chip_colors[0];
                }
                SetArrowUI(true);
            }
        
        }

        /// <summary>
        /// True shows the receive arrow and hides the send arrow. False does the reverse, so
        /// exactly one is visible.
        /// </summary>
        private void SetArrowUI(bool isLeft)
        {
            _recvGo.SetActive(isLeft);
            _sendGo.SetActive(!isLeft);
        }
    }
}
