/*
 * Fills one row of union statistics from a `LobbyClubUnionDataScroll.ModelData`: club image, name,
 * master, counts, insurance and profit/loss. Each text field is optional and is written only if
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubUnionDataItem : MonoBehaviour
	{
		[SerializeField] private UIClub _clubImg = null;
		[SerializeField] private Text _clubNameText = null;
		[SerializeField] private Text _clubMasterText = null;
		[SerializeField] private Text _clubPlayerCountText = null;
		[SerializeField] private Text _totalPlayersText = null;
		[SerializeField] private Text _playedHandsText = null;
		[SerializeField] private Text _insuranceText = null;
		[SerializeField] private Text _profitLossText = null;

		public void SetDisp(LobbyClubUnionDataScroll.ModelData modelData)
		{
			if (modelData == null) return;

			lcs.P_Union_Data clubDataUnion = modelData.club;
			int clubNo = modelData.clubNo;

			if (_clubImg.IsAssigned())
			{
				// The image uses `modelData.clubNo`, not a club number taken from the union data.
				_clubImg.SetClubImg(modelData.clubNo, clubDataUnion.club_img);
				_clubImg.SetMembershipGrade(clubDataUnion.membership_level);
			}

			if (_clubNameText)
			{
				_clubNameText.text = clubDataUnion.club_name;
			}

			if (_clubMasterText)
			{
				// Shows the master's raw user ID in parentheses, without the `GetClubIDString`
				// formatting.
				_clubMasterText.text = clubDataUnion.master_nickname + " <size=20><color=#7f8084>(ID: " + clubDataUnion.master_user_id + ")</color></size>";
			}

			if (_clubPlayerCountText)
			{
				_clubPlayerCountText.text = GlobalFunction.DisplayNumerical(clubDataUnion.member_cnt);
			}

			if (_totalPlayersText)
			{
				_totalPlayersText.text = GlobalFunction.DisplayNumerical(clubDataUnion.active_player_cnt);
			}

			if (_playedHandsText)
			{
				_playedHandsText.text = GlobalFunction.DisplayNumerical(clubDataUnion.play_hand_cnt);
			}

			if (_insuranceText)
			{
				// Insurance is shown as game chips and winnings as cash, both formatted for
				// `modelData.clubNo`.
				_insuranceText.text = GlobalFunction.DisplayGameChip(false, clubNo, clubDataUnion.insurance);
			}

			if (_profitLossText)
			{
				_profitLossText.text = GlobalFunction.DisplayWinLoseCash(clubNo, clubDataUnion.winnings);
			}
		}
	}
}
