/*
 * Fills one member row: a value column whose format depends on the list's sort field, an avatar,
 * restriction and permission markers, the upline agent's name, and an alias. A tap on the detail
 * button opens the member detail popup using the club, member and avatar data stored by the last
 * SetDisp call with a model.
 */
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
	using Util;

	public class LobbyClubMemberListItem : MonoBehaviour
	{
		[SerializeField] ClubMemberBasic _clubMemberBasic;
		[SerializeField] Button _detailButton;

		private int _clubNo;
		private lcs._s_club_member _clubMember;
		private UIAvatar.UIData _uiAvatarData;

		void Start()
		{
			_detailButton.onClick.AddListener(OnClickMemberDetail);
		}


		public void SetDisp(LobbyClubMemberListScroll.ModelData modelData)
		{
			// A null model clears the row and leaves the stored club, member and avatar data as
			// they were.
			if (null == modelData)
			{
				_clubMemberBasic.Clear();
				return;
			}

			_clubNo = modelData.clubNo;
			_clubMember = modelData.data;

			// The same order_field_value is formatted by sort field. Winnings use win/lose cash
			// with the chip icon, the two count fields use plain numbers, the two time fields use
			// local date text, and any other field uses cash with the chip icon.
			switch (modelData.orderField)
			{
				case "winnings":
					_clubMemberBasic.ChipIconObj.SetActive(true);
					_clubMemberBasic.TextChip.text = GlobalFunction.DisplayWinLoseCash(_clubNo, _clubMember.order_field_value);
					_clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
					break;
		        case "play_hands":
					_clubMemberBasic.ChipIconObj.SetActive(false);
					_clubMemberBasic.TextChip.text = GlobalFunction.DisplayNumerical(_clubMember.order_field_value);
					_clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
					break;
		                
                case "last_login":
				case "last_played":
					_clubMemberBasic.ChipIconObj.SetActive(false);
					// A value of 0 or less shows "-" instead of a date.
					if (_clubMember.order_field_value > 0)
					{
						_clubMemberBasic.TextChip.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(_clubMember.order_field_value));
					}
					else
					{
						_clubMemberBasic.TextChip.text = "-";
					}
					// Only date text may overflow vertically. Every other case is truncated.
					_clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Overflow;
					break;
				
				case "play_tour":
					_clubMemberBasic.ChipIconObj.SetActive(false);
					_clubMemberBasic.TextChip.text = GlobalFunction.DisplayNumerical(_clubMember.order_field_value);
					_clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
					break;
				
				default:
					_clubMemberBasic.ChipIconObj.SetActive(true);
					_clubMemberBasic.TextChip.text = GlobalFunction.DisplayCash(_clubNo, _clubMember.order_field_value);
					_clubMemberBasic.TextChip.verticalOverflow = VerticalWrapMode.Truncate;
					break;
			}

			// Also kept in a field so the detail popup receives the same avatar data.
			_uiAvatarData = new UIAvatar.UIData()
			{
				Id = _clubMember.ud.user_id,
				NickName = _clubMember.ud.user_name,
				ProfileImageName = _clubMember.ud.user_img,
				MembershipType = _clubMember.ud.user_membership,
				Role = _clubMember.ud.role,
				FlagImageName = _clubMember.ud.country_code,
				IsBlocked = false
			};
			
			if (_clubMemberBasic.UIAvatar.IsAssigned())
			{
				_clubMemberBasic.UIAvatar.SetUI(_uiAvatarData);
			}

			_clubMemberBasic.RestrictObj.SetActive(_clubMember.is_restrict_game);
			_clubMemberBasic.PermissionObj.SetActive(_clubMember.is_restrict_menu_permission);

			// Both agent labels are hidden first, so a reused row shows none from an earlier
			// member. At most one is shown, and only when the upline name is not blank.
			_clubMemberBasic.Info1Agent.SetActive(false);
			_clubMemberBasic.Info1SuperAgent.SetActive(false);
			switch (_clubMember.upline_agent_ty)
			{
				case _e_agent.agent:
					if (!string.IsNullOrWhiteSpace(_clubMember.upline_agent_user_name))
					{
						_clubMemberBasic.Info1Agent.SetActive(true);
						_clubMemberBasic.Info1Agent.Text.text = _clubMember.upline_agent_user_name;
					}
					break;
				case _e_agent.super_agent:
					if (!string.IsNullOrWhiteSpace(_clubMember.upline_agent_user_name))
					{
						_clubMemberBasic.Info1SuperAgent.SetActive(true);
						_clubMemberBasic.Info1SuperAgent.Text.text = _clubMember.upline_agent_user_name;
					}
					break;
			}

			_clubMemberBasic.Info2Alias.SetActive(true);
			// A blank or null alias shows "-".
			_clubMemberBasic.Info2Alias.Text.text = string.IsNullOrWhiteSpace(_clubMember.alias) ? "-" : _clubMember.alias;
        }

		void OnClickMemberDetail()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubMemberDetailPopup(_clubNo, _clubNo, _clubMember.ud.user_no, _clubMember.ud.user_id, _clubMember.ud.role, false, _uiAvatarData);
		}
	}
}
