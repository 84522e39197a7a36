/*
 * Binds one row of the union member search list. Given a ModelData, it fills the shared member
 * layout with avatar, nickname, ID, restriction and permission markers, club name and an optional
 * upline agent. The value column's format depends on the sort field the page was fetched with. The
 * detail button opens the member detail popup with the ids and avatar data stored by the last
 * SetDisp call.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubUnionMemberSearchItem : MonoBehaviour
    {
        [SerializeField]
        private ClubMemberBasic _clubMemberBasic;

        [SerializeField]
        private Button _detailButton;

        private int _clubNo;
        private lcs.P_Union_Member _unionMemeber;
        /// <summary>
        /// Built in SetDisp and handed unchanged to the detail popup.
        /// </summary>
        private UIAvatar.UIData _uiAvatarData;

        private void Start()
        {
            _detailButton.onClick.AddListener(OnClickMemberDetail);
        }

        public void SetDisp(LobbyClubUnionMemberSearchScroll.ModelData modelData)
        {
            // Placeholder rows in the scroll carry a null ModelData until their page arrives, so
            // the row is cleared instead of bound.
            if(modelData == null)
            {
                _clubMemberBasic.Clear();
                return;
            }

            _clubNo = modelData.clubNo;
            _unionMemeber = modelData.data;

            var orderField = modelData.orderField;

            _uiAvatarData = new UIAvatar.UIData()
            {
                Id = _unionMemeber.ud.user_id,
                NickName = _unionMemeber.ud.user_name,
                ProfileImageName = _unionMemeber.ud.user_img,
                MembershipType = _unionMemeber.ud.user_membership,
                Role = _unionMemeber.ud.role,
                FlagImageName = _unionMemeber.ud.country_code,
                IsBlocked = false
            };

            // The avatar widget is optional in the layout; nickname and ID are still set without
            // it.
            if (_clubMemberBasic.UIAvatar.IsAssigned())
            {
                _clubMemberBasic.UIAvatar.SetUI(_uiAvatarData);
            }
            _clubMemberBasic.TextNickname.text = _unionMemeber.ud.user_name;
            _clubMemberBasic.TextId.text = GlobalFunction.GetClubIDString(_unionMemeber.ud.user_id);

            // Markers follow the member's game restriction and menu permission restriction flags.
            _clubMemberBasic.RestrictObj.SetActive(_unionMemeber.is_restrict_game);

            _clubMemberBasic.PermissionObj.SetActive(_unionMemeber.is_restrict_menu_permission);

            //==========================Info Side==========================
            _clubMemberBasic.Info1Club.SetActive(true);
            _clubMemberBasic.Info1Club.Text.text = _unionMemeber.club_name;

            // Both agent rows are hidden first, so a reused row drops an agent shown for an
            // earlier member.
            _clubMemberBasic.Info2Agent.SetActive(false);
            _clubMemberBasic.Info2SuperAgent.SetActive(false);


            // An agent row shows only when an agent ID exists; upline types other than agent and
            // super agent leave both rows hidden.
            if (!string.IsNullOrEmpty(_unionMemeber.agent_user_id))
                switch (_unionMemeber.upline_agent_ty)
                {
                    case _e_agent.agent:
                        _clubMemberBasic.Info2Agent.SetActive(true);
                        // Rich text shrinks and greys the ID suffix, e.g. a name followed by a
                        // small grey "(ID: …)".
                        _clubMemberBasic.Info2Agent.Text.text = _unionMemeber.agent_nickname + " <size=20><color=#7f8084>(ID: " + _unionMemeber.agent_user_id + ")</color></size>";
                        break;

                    case _e_agent.super_agent:
                        _clubMemberBasic.Info2SuperAgent.SetActive(true);
                        _clubMemberBasic.Info2SuperAgent.Text.text = _unionMemeber.agent_nickname + " <size=20><color=#7f8084>(ID: " + _unionMemeber.agent_user_id + ")</color></size>";
                        break;
                }

            // orderField is the sort field echoed by the server with the page, so every row of a
            // page uses the same format.
            switch (orderField)
            {
                // Win/loss amounts show the chip icon and the club's win/lose cash format.
                case "winnings": //승패금
                    if (_clubMemberBasic.ChipIconObj.IsAssigned())
                    {
                        _clubMemberBasic.ChipIconObj.SetActive(true);
                    }
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayWinLoseCash(_clubNo, _unionMemeber.order_field_value);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
                case "play_hands": // 핸드수
                    if (_clubMemberBasic.ChipIconObj.IsAssigned())
                    {
                        _clubMemberBasic.ChipIconObj.SetActive(false);
                    }
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayNumerical(_unionMemeber.order_field_value);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
                // Both time sort fields hold a timestamp converted to local time.
                case "last_login":
                case "last_played": // 마지막 플레이
                    if (_clubMemberBasic.ChipIconObj.IsAssigned())
                    {
                        _clubMemberBasic.ChipIconObj.SetActive(false);
                    }
                    // A value of 0 or less means no time recorded and shows "-".
                    if (_unionMemeber.order_field_value > 0)
                        _clubMemberBasic.TextChip.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(_unionMemeber.order_field_value));
                    else
                        _clubMemberBasic.TextChip.text = "-";
                    // Overflow instead of Truncate keeps the longer date text from being cut.
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Overflow;
                    break;
                case "play_tour": // 참가/진행 토너먼트
                    if (_clubMemberBasic.ChipIconObj.IsAssigned())
                    {
                        _clubMemberBasic.ChipIconObj.SetActive(false);
                    }
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayNumerical(_unionMemeber.order_field_value);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
                // Any other sort field is shown as a cash amount with the chip icon.
                default:
                    if (_clubMemberBasic.ChipIconObj.IsAssigned())
                    {
                        _clubMemberBasic.ChipIconObj.SetActive(true);
                    }
                    _clubMemberBasic.TextChip.text = GlobalFunction.DisplayCash(_clubNo, _unionMemeber.order_field_value);
                    _clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
                    break;
            }
        }

        private void OnClickMemberDetail()
        {
            // Passes the viewing club and the member's own club separately, since a union search
            // lists members of other clubs.
            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberDetailPopup(_clubNo, _unionMemeber.club_no,
                _unionMemeber.user_no,
                _unionMemeber.ud.user_id, _unionMemeber.ud.role, true, _uiAvatarData);
        }
    }
}
