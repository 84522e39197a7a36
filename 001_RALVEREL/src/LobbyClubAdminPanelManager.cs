/*
 * Extends the agent admin panel with manager-only pieces: a leaderboard alert, a union-join
 * button, a membership badge and the club time-zone label. InitData runs the base setup, then sets
 * the join button and refreshes the badge. ResDataInfo lets the base handle every packet first,
 * then reacts to membership updates and to the two responses that carry a time zone.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubAdminPanelManager : LobbyClubAdminPanelAgent
	{
		[SerializeField] private GameObject _memberShipGo;
		[SerializeField] private Image _memberShipImg;
		[SerializeField] private Text _memberShipDayText;
		[SerializeField] private Text _textTimeZone;
		
		protected override void Start()
		{
			base.Start();
			
			// The alert shows only while DataManager reports a leaderboard launch notice for this
			// club.
			_holder._leaderboardAlertGo.SetActive(FSMonoSingleton<DataManager>.Instance.Notify_IsOnLeaderBoardLaunching(_clubNo));
		}

		public override void InitData(int clubNo, string role)
		{
			base.InitData(clubNo, role);
			
			// master에게만 연합가입버튼 활성화 & 가입되지 않았을 시에만 활성화
			var isActive = ModuleClub.IsMaster(LazySingleton<ClubManager>.Instance.GetRole(_clubNo)) && LazySingleton<ClubManager>.Instance.get_club_union(_clubNo) <= 0;
			_holder._joinUnionButton.gameObject.SetActive(isActive);

			UpdateMemberShipUI();
		}

		private void UpdateMemberShipUI()
		{
			var level = LazySingleton<ClubManager>.Instance.GetMemberShipLevel(_clubNo);
			// A level of zero or below hides the whole badge and leaves the sprite and day text
			// untouched.
			var active = 0 < level;
			
			_memberShipGo.SetActive(active);

			if (true == active)
			{
				_memberShipImg.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", LazySingleton<ClubManager>.Instance.GetMemberShipImage(level));
				_memberShipDayText.text = LazySingleton<ClubManager>.Instance.DisplayMembershipRemainTimes(_clubNo);
			}
		}
		
		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);

			switch (pk)
			{
				case lcs_club.P_Club_Membership_Update_INFO membershipUpdate:
				{
					UpdateMemberShipUI();
					break;
				}
				case lcs_club.P_Club_Admin_Time_Zone_Edit_RES timeZoneEdit:
				{
					// Both time-zone cases store the minutes in the inherited _time_zone_minute
					// before formatting, so the stored offset and the label stay in step.
					_time_zone_minute = timeZoneEdit.time_zone_minute;
					_textTimeZone.text = GlobalTimeManager.ToString_TimeZoneUTC(timeZoneEdit.time_zone_minute);
					break;
				}
				case lcs_club.P_Club_Admin_Main_RES main:
				{
					_time_zone_minute = main.time_zone_minute;
					_textTimeZone.text = GlobalTimeManager.ToString_TimeZoneUTC(main.time_zone_minute);
					break;
				}
			}
		}
	}
}
