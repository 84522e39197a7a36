/*
 * Shows one pending chip request in the club counter list and lets the user approve or reject it.
 * SetDisp copies the club number and request index out of the row's ModelData and fills the
 * avatar, name, ID, date, amount and chip icon. The two buttons later send an approve request
 * built from those stored values.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyClubCounterApplicationItem : MonoBehaviour
    {
        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private Text _userNameText;
        [SerializeField] private Text _userIDText;
        [SerializeField] private Text _requestDateText;
        [SerializeField] private Text _requestChipsText;
        [SerializeField] private Image _chipTypeImage;

        [SerializeField] private Button _approveButton;
        [SerializeField] private Button _rejectButton;

        /// <summary>
        /// Both values are written only by SetDisp and read by the click handlers, so a click acts
        /// on the row data shown last.
        /// </summary>
        private int _clubNo;
        private int _chipRequestIdx;

        /// <summary>
        /// Listeners are added once here; later SetDisp calls reuse the same buttons and only
        /// change the stored values.
        /// </summary>
        private void Start()
        {
            _approveButton.onClick.AddListener(OnClickApprove);
            _rejectButton.onClick.AddListener(OnClickReject);
        }

        public void SetDisp(LobbyClubCounterApplicationScroll.ModelData modelData)
        {
            // A null model returns at once, so the previous content and stored indices stay as
            // they were.
            if (modelData == null)
                return;

            _clubNo = modelData.clubNo;

            var data = modelData.data;
            _chipRequestIdx = modelData.data.chip_request_idx;

            // The avatar falls back in order: current image, then previous image, then the fixed
            // default name.
            var avatar = "avata_02";
            if (!string.IsNullOrEmpty(data.member.user_img))
                avatar = data.member.user_img;
            else if (!string.IsNullOrEmpty(data.member.user_img_prev))
                avatar = data.member.user_img_prev;

            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(data.member.user_name, avatar, data.member.user_membership);
                _avatarUi.SetFlag(data.member.country_code);
                _avatarUi.SetGrade(data.member.role);
            }
            // Each text and image field is checked before use, so the prefab may leave any of them
            // unassigned.
            if (_userNameText)
                _userNameText.text = data.member.user_name;
            if (_userIDText)
                _userIDText.text = GlobalFunction.GetClubIDString(data.member.user_id);
            // The request date is shifted from server time by timeZoneMinute, formatted as a
            // dashed date and time, and then passed to AddString_TimeZoneUTCIf with the same
            // offset.
            if (_requestDateText)
                _requestDateText.text =
                    GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(data.date, modelData.timeZoneMinute)),
                        modelData.timeZoneMinute);
            if (_requestChipsText)
                _requestChipsText.text = GlobalFunction.DisplayCash(modelData.clubNo, data.req_balance);
            // Credit requests get the club chip sprite; every other request type gets the player
            // chip sprite.
            if (_chipTypeImage)
                _chipTypeImage.sprite = SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", data.req_ty == club._e_chip_request.credit ? "ggi_Chip_Club" : "ggi_Chip_player");
        }

        private void OnClickApprove()
        {
            // This sends false with this row's own request index; the panel's bulk buttons send
            // the same request with true and the list's last request index.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Chip_Request_Approve_REQ(_clubNo, false, _chipRequestIdx,
                club._e_approve.approve);
        }

        private void OnClickReject()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Chip_Request_Approve_REQ(_clubNo, false, _chipRequestIdx,
                club._e_approve.reject);
        }

    }
}
