/*
 * Shows one knocked-out player's avatar, flag and name, with a suffix for later entries.
 */
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.UI;

using hs_network;
using static RALVEREL.gcs;

namespace RALVEREL
{
	public class TournamentPrize_KnockOut_Player_Item : MonoBehaviour
	{
		[SerializeField]
		private UIAvatar _avatarUi = null;
		[SerializeField]
		private Text _knkck_out_player_name_text = null;

		public void SetDisp( P_TG_Knock_Out_User_Data user_data_ )
		{
			// A null placeholder slot clears the name; the avatar is left as it was.
			if( user_data_ == null )
			{
				UIUtil.SetTextWithEllipsis( this._knkck_out_player_name_text, "" );
				return;
			}

			// Entry numbers above 2 add a suffix, e.g. entry_no 3 gives "Name[3]"; entries 1 and 2
			// add nothing.
			string entry_ = user_data_.entry_no > 2 ? string.Format( "[{0}]", user_data_.entry_no ) : "";
		

			if( Util.UnityObjectExtensions.IsAssigned( this._avatarUi ) )
			{
				this._avatarUi.SetAvatar( user_data_.nickname, user_data_.user_img, user_data_.user_membership );
				this._avatarUi.SetFlag( user_data_.country_code );
			}

			UIUtil.SetTextWithEllipsis( this._knkck_out_player_name_text, user_data_.nickname + entry_ );
		}
	}
}
