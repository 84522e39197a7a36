/*
 * Fills one club card in the lobby's club list from the club manager's data for a club number, and
 * routes the card's buttons to enter, create or share a club. The card stays connected to the
 * club-name signal while it is enabled. The signal handler redraws the name only when the signal's
 * club number matches this card.
 */
using RALVEREL.ls;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	[DisallowMultipleComponent]
	public class Home_Club_Scroll_Item : MonoBehaviour
	{

		[SerializeField]
		private GGTextWithIcn _club_name_text;

		[SerializeField]
		private Text _club_user_count_text;

		[SerializeField]
		private ClubImage _club_image;

		[SerializeField]
		private Text _club_id_text;

		
		[SerializeField]
		private Text _club_game_count_text;

		[SerializeField]
		private Image _club_role_image;

		[SerializeField]
		private GameObject _union_mark_image;
		

		/// <summary>
		/// Club number of the card's data, used by every click handler and by the signal filter.
		/// </summary>
		private int _clubNo;

		#region unity callback
		private void OnEnable()
        {
			this.Set_Signal_Manager(true);
        }

        private void OnDisable()
        {
			this.Set_Signal_Manager(false);
        }

        #endregion

        #region private
        /// <summary>
        /// Connects the handler when init is true and disconnects it when init is false, so
        /// OnEnable and OnDisable keep the subscription tied to visibility.
        /// </summary>
        private void Set_Signal_Manager(bool init)
        {
            FSSignalService.Connect(init, FSSignalKeys.UpdateClubName, OnSignalClubName);
        }
        #endregion

        public void SetItemData(int clubNo)
		{
			// The number is stored before the lookup, so clicks and signals still refer to this
			// club even when its data is missing and nothing is drawn.
			_clubNo = clubNo;

			var clubInfo = ClubManager.Instance.GetClubInfoByClubNo(_clubNo);

			if (clubInfo == null)
			{
				return;
			}

			// Each widget is optional and is filled only when it is assigned in the prefab.
			if (_club_id_text.IsAssigned())
            {
				_club_id_text.text = GlobalFunction.GetClubIDString(clubInfo.club_id);
			}

			if (_club_game_count_text.IsAssigned())
            {
				_club_game_count_text.text = GlobalFunction.DisplayNumerical(clubInfo.club_game_cnt);
			}

			if (_club_user_count_text.IsAssigned())
			{
				_club_user_count_text.text = GlobalFunction.DisplayNumerical(clubInfo.players);
			}

			if (_club_image.IsAssigned())
            {
				_club_image.SetClubImage(_clubNo, clubInfo.club_img);
			}

			if (_union_mark_image.IsAssigned())
            {
				// The union mark is shown only for clubs with a union number above 0.
				_union_mark_image.SetActive(clubInfo.union_no > 0);
			}
			this.DispClubName(clubInfo);
		}

        private void OnSignalClubName(HSVariant vParam)
        {
			int club_no = vParam.GetInt("club_no");

			if (this._clubNo != club_no)
            {
				return;
            }

			// The club info is looked up again so the name comes from the manager's current data.
			this.DispClubName(ClubManager.Instance.GetClubInfoByClubNo(club_no));
        }

		// 표출 클럽명.
		private void DispClubName(_s_club_lobby_data data)
        {
			if (data == null)
            {
				return;
            }

			// The last argument is true when the role is not a plain player.
			_club_name_text.SetText(data.club_name, 650f, 120f, 0, null, !ModuleClub.IsPlayer(data.role));

			// The role sprite changes only when the role has a non-blank icon name; otherwise the
			// previous sprite is left as it was.
			if (!string.IsNullOrWhiteSpace(ModuleClub.GetString_RoleIcon(data.role)))
			{
				_club_role_image.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.GetString_RoleIcon(data.role));
			}
		}

		public void OnClickEntranceClub()
		{
            _s_club_lobby_data club_data = ClubManager.Instance.GetClubInfoByClubNo(_clubNo);

			if (club_data != null)
			{
				// Entering passes the club's union number, and nothing happens when the club is no
				// longer known.
				FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ShowClubLobbyView(_clubNo,club_data.union_no);
			}          

		}

		public void OnClickCreateClub()
		{
			GameObject clubPanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel(LobbyUISlideController._e_panel_type.club);
			if (null != clubPanel)
			{
				// Creation is forwarded to the club panel, so its error lock and duplicate-request
				// guard apply here too.
				clubPanel.GetComponent<Home_Club_Panel>().OnClickCreateClub();
			}
		}

		public void OnClickClubShare()
		{
			_s_club_lobby_data club_data = ClubManager.Instance.GetClubInfoByClubNo(_clubNo);

			if (club_data != null)
			{
				DLinkFunction.ShareClub(club_data.club_name, club_data.club_id);
			}
			
		}
	}
}
