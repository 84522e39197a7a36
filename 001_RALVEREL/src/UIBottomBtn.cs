/*
 * Drives the lobby bottom menu button for one club. It shows or hides new-item marks on the menu
 * entries, plays the open and close animations, and opens the matching popup for each entry.
 * SetClubNo must run first: it records the club, resets the menu to idle when the club changes,
 * reads the role, clears every mark and requests notifications. While the object is enabled, it
 * listens for UpdateAlert signals and redraws the marks only when the signal's club_no matches.
 */
using UnityEngine;

namespace RALVEREL
{
	public class UIBottomBtn : MonoBehaviour
	{
		[SerializeField] private GameObject _bottom_normal_new_mark_obj = null;
		[SerializeField] private GameObject _bottom_inbox_new_mark_obj = null;
		[SerializeField] private GameObject _bottom_member_new_mark_obj = null;
		[SerializeField] private GameObject _bottom_cashier_new_mark_obj = null;
		[SerializeField] private GameObject _bottom_admin_new_mark_obj = null;
		[SerializeField] private Animation _bottom_button_legacy_anim = null;

		/// <summary>
		/// -1 means no club has been set yet. MenuControl does nothing until SetClubNo provides a
		/// club number.
		/// </summary>
		private int _club_no = -1;
		private bool _role_agent = false;
		private bool _role_player = false;
		private bool _open_menu = false;

		private void OnEnable()
		{
			Set_Signal_Manager(true);
		}

		public void SetClubNo(int club_no_)
		{
			gameObject.SetActive(true);

			// Only a change of club resets the menu. Sample applies the idle pose immediately
			// instead of waiting for the next animation update.
			if(_club_no != club_no_)
			{
				_open_menu = false;
				_bottom_button_legacy_anim.Play("Btn_Menu_Idle");
				_bottom_button_legacy_anim.Sample();

				_club_no = club_no_;
			}

			// All marks start hidden and are shown again only by DisplayAlert, which the
			// UpdateAlert signal triggers.
			_bottom_normal_new_mark_obj.SetActive(false);
			_bottom_inbox_new_mark_obj.SetActive(false);
			_bottom_member_new_mark_obj.SetActive(false);
			_bottom_cashier_new_mark_obj.SetActive(false);
			_bottom_admin_new_mark_obj.SetActive(false);

			// Both roles are read only here, so a role change is picked up on the next SetClubNo.
			_role_player = ModuleClub.IsPlayer(LazySingleton<ClubManager>.Instance.GetRole(_club_no));
			_role_agent = ModuleClub.IsAgent(LazySingleton<ClubManager>.Instance.GetRole(_club_no));

			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Notification_REQ(_club_no, false);
		}

		private void OnDisable()
		{
			Set_Signal_Manager(false);
			// Disabling also deactivates the object, so it stays hidden until SetClubNo activates
			// it again.
			gameObject.SetActive(false);
		}

		public void MenuControl(bool open_yn_)
		{
			if(-1 == _club_no)
			{
				return;
			}

			// A request for the state the menu is already in is ignored, so the clip is not
			// replayed.
			if(_open_menu == open_yn_)
			{
				return;
			}

			_open_menu = open_yn_;

			if(true == _open_menu)
			{
				// Players get the three-entry variants of the open and close clips.
				_bottom_button_legacy_anim.Play((true == _role_player) ? "Btn_Menu_Open_ThreeMenu" : "Btn_Menu_Open");
			}
			else
			{
				_bottom_button_legacy_anim.Play((true == _role_player) ? "Btn_Menu_Close_ThreeMenu" : "Btn_Menu_Close");
			}
		}

		private void Set_Signal_Manager(bool init_)
		{
			FSSignalService.Connect(init_, FSSignalKeys.UpdateAlert, Slot_OnSignal_UIBottomBtn);
		}

		public void Slot_OnSignal_UIBottomBtn(HSVariant vParam)
		{
			int club_no = vParam.GetInt("club_no");
			DisplayAlert(club_no);
		}

		public void DisplayAlert(int club_no_)
		{
			if(club_no_ != _club_no)
			{
				return;
			}

			// The general mark is shown when either the alert flag or the notify flag is on for
			// this club.
			bool bool_notify = FSMonoSingleton<DataManager>.Instance.Alert_IsOn(_club_no) || FSMonoSingleton<DataManager>.Instance.Notify_IsOn(_club_no);
			_bottom_normal_new_mark_obj.SetActive(bool_notify);
			_bottom_inbox_new_mark_obj.SetActive(FSMonoSingleton<DataManager>.Instance.Alert_IsOnInbox(_club_no));

			// 일반유저는 메뉴바에 멤버관리 버튼이 없음
			if(false == _role_player)
			{
				// For players this mark keeps the hidden state set in SetClubNo.
				_bottom_member_new_mark_obj.SetActive(FSMonoSingleton<DataManager>.Instance.Alert_IsOnMemberRequest(_club_no));
			}

			_bottom_cashier_new_mark_obj.SetActive(FSMonoSingleton<DataManager>.Instance.Alert_IsOnChipRequest(_club_no));
			_bottom_admin_new_mark_obj.SetActive(FSMonoSingleton<DataManager>.Instance.Notify_IsOnLeaderBoardLaunching(_club_no));
		}

		public void OnClickBottomButton(bool open_yn_)
		{
			MenuControl(open_yn_);
		}

		// 멤버 관리 -> 멤버 리스트.
		public void OnClickClubMemberList()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubMemberList(_club_no);
		}

		// 금고 -> 캐셔.
		public void OnClickClubCashier()
		{
			// An expired membership shows the expiration popup instead of the counter.
			if(true == LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(_club_no))
			{
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(_club_no);
				return;
			}

			FSMonoSingleton<PopupManager>.Instance.ShowClubCounter(_club_no);
		}

		// 알림 보관함.
		public void OnClickClubInbox()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowInboxPopup(_club_no);
		}

		// 데이터.
		public void OnClickClubData()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubData(_club_no);
		}

		// 리더보드 관리 -> 미션.
		public void OnClickAdmin()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubAdmin(_club_no);
		}

	
	}
}
