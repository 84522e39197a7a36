/*
 * One row of the union club list. `SetDisp` copies a club's name, master, member count, suspend
 * mark and restriction mark into optional UI fields. The detail button opens the detail popup for
 * this club, and only a master club can use it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubUnionClubListItem : MonoBehaviour
	{
		[SerializeField] private UIClub _clubImg = null;
		[SerializeField] private Text _clubNameText = null;
		[SerializeField] private Text _clubMasterNameText = null;
		[SerializeField] private Text _clubUserCountText = null;
		[SerializeField] private GameObject _suspendMarkObj = null;
		[SerializeField] private GameObject _restrictObj = null;
		[SerializeField] private Button _clubDetailButton = null;
		[SerializeField] private GameObject _clubDetailObj = null;

		private int _clubNo = 0;
		private int _targetClubNo = 0;

		void Start()
		{
			_clubDetailButton.onClick.AddListener(OnClickClubDetail);
		}

		/// <summary>
		/// 호출되면현재 클럽에 대한 세팅 셋팅
		/// </summary>
		public void SetDisp(LobbyClubUnionClubListScroll.ModelData modelData)
		{
			// A null value comes from empty placeholder models in the scroll, and the row is then
			// left as it was.
			if (modelData == null) return;

			_clubNo = modelData.clubNo;
			// Both numbers are kept so that the detail button can later open the popup for this
			// exact pair.
			_targetClubNo = modelData.data.club_no;
			lcs._s_union_club_data club = modelData.data;
			if (club == null)
			{
				if (_clubImg.IsAssigned())
				{
					_clubImg.InitData();
				}

				return;
			}

			// The detail button is usable and visible only when the list belongs to a master club.
			_clubDetailButton.interactable = modelData.isMaster;
			_clubDetailObj.SetActive(modelData.isMaster);

			if (_clubImg.IsAssigned())
			{
				_clubImg.SetClubImg(club.club_no, club.club_img);
				_clubImg.SetMembershipGrade(club.membership_level);
			}

			if (_clubNameText)
			{
				_clubNameText.text = club.club_name;
			}

			if (_clubMasterNameText)
			{
				// The master's club ID is added after the nickname in smaller grey text.
				_clubMasterNameText.text = string.Format("{0} <size=20><color=#7f8084>{1}</color></size>", club.master_nickname, GlobalFunction.GetClubIDString(club.master_user_id));
			}

			if (_clubUserCountText)
			{
				_clubUserCountText.text = GlobalFunction.DisplayNumerical(club.member_cnt);
			}

			_suspendMarkObj.SetActive(club.suspend_yn);
			_restrictObj.SetActive(club.is_restrict_game);
		}

		private void OnClickClubDetail()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowUnionClubListDetail(_clubNo, _targetClubNo);
		}   
	}
}
