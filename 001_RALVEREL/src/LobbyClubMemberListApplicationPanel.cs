/*
 * Shows a club's pending applicants in a paged scroll and lets the user approve or reject all of
 * them, or switch automatic approval on or off. Pages are requested through SendListUpdate. Enter
 * and some error replies restart the list from index 0, and the scroll's last-viewed-index
 * callback asks for the next page once the view reaches _recvDataIdx. Server replies come through
 * ResDataInfo and are routed by packet type: ResList fills the scroll, ResApprove removes a
 * handled applicant or reloads the list, and ResAutoApprove syncs the toggle. A tap on the
 * auto-approve toggle first sends a permission check, and only a reply with no error actually
 * presses the toggle.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using hs_network;
using Lofelt.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubMemberListApplicationPanel : BasePanel
	{
		[SerializeField] protected LobbyClubMemberListApplicationScroll _scroll;

		/// <summary>
		/// Count of applicant rows received since the last page that started at 0. It is compared
		/// with the scroll's last viewed index to decide when to fetch more, and it drops by one
		/// when a row is removed locally.
		/// </summary>
		private int _recvDataIdx;

		[SerializeField] ToggleEffect2 _autoApproveToggle;
		[SerializeField] Button _approveButton;
		[SerializeField] Button _rejectButton;

		/// <summary>
		/// Start index of the most recent list request. A value of -1 means none, so the next
		/// request for any index, including 0, is sent.
		/// </summary>
		private int _sendDataIdx = -1;
		/// <summary>
		/// Last auto-approve state set from a server reply or CancelAutoApprove.
		/// OnChangedAutoApprove compares against it, so setting the toggle to the same value sends
		/// no request.
		/// </summary>
		private bool _approveToggle = false;

		/// <summary>
		/// Marked while a permission check is in flight, so repeated taps send only one check, and
		/// only a reply to a marked request presses the toggle.
		/// </summary>
		private Marker _marker = new Marker();


		protected void Start()
		{
			_scroll.onChangeLastIndex += OnChangeLastIndex;

			_approveButton.onClick.AddListener(OnClickApproveAll);
			_rejectButton.onClick.AddListener(OnClickRejectAll);
			// Kept false except in the permission reply, where it is briefly set true around
			// OnPointerDown.
			_autoApproveToggle.interactive = false;
			_autoApproveToggle.OnPointerDownEvent.AddListener(OnClickAutoApproveToggle);
		}

		void OnChangeLastIndex(int lastIndex)
		{
			// Example: with 20 rows received, a view reaching index 20 requests a page starting at
			// 20. SendListUpdate drops the request if 20 was already the last requested index.
			if (_recvDataIdx <= lastIndex)
			{
				SendListUpdate(_recvDataIdx);
			}
		}


		public override void Init(int clubNo)
		{
			base.Init(clubNo);

			_clubNo = clubNo;
			_autoApproveToggle.SetSelectChangeCallback(OnChangedAutoApprove);
		}

		public override void Enter()
		{
			base.Enter();

			ResetScroll();
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			switch (pk)
			{
				case lcs_club.P_Club_Applicants_RES res:
					ResList(res);
					break;

				case lcs_club.P_Club_Applicants_Approve_RES res:
					if (ls._e_err_t.no_error != res.err_cd)
					{
						// Only these two error codes reload the list from the start. Any other
						// error leaves the list as it is.
						if (ls._e_err_t.sc_railed_applicants == res.err_cd || ls._e_err_t.tmin_excessive_applicants_approve == res.err_cd)
						{
							ResetScroll();
						}
					}
					else ResApprove(res);
					break;

				case lcs_club.P_Club_Set_Auto_Approve_RES res:
					ResAutoApprove(res);
					break;

				case lcs_club.P_Club_Member_MenuPermission_Check_RES res:
					// A reply arriving while nothing is marked is ignored.
					if (_marker.Marked)
					{
						_marker.Unmark();

						if (ls._e_err_t.no_error == res.err_cd)
						{
							_autoApproveToggle.interactive = true;
							// This press is the toggle change that reaches OnChangedAutoApprove,
							// which then sends the actual auto-approve request.
							_autoApproveToggle.OnPointerDown();
							_autoApproveToggle.interactive = false;
						}
					}
					break;
			}
		}

		private void ResList(lcs_club.P_Club_Applicants_RES res)
		{
			// A page starting at 0 restarts the count, and later pages add to it. Example: a first
			// page of 10 rows gives 10, and a next page of 30 rows gives 40.
			if (0 == res.s_idx)
			{
				_recvDataIdx = 0;
			}

			_recvDataIdx += res.data_list.Count;

			var models = new List<LobbyClubMemberListApplicationScroll.ModelData>();
			foreach (var d in res.data_list)
			{
				models.Add(new LobbyClubMemberListApplicationScroll.ModelData {data = d, clubNo = _clubNo});
			}
			_scroll.SetDisp(res.total_cnt, res.s_idx, models);

			// The field is updated before SetSelect, so if the toggle calls OnChangedAutoApprove
			// it finds no change and sends nothing.
			_approveToggle = res.is_auto_approve;
			_autoApproveToggle.SetSelect(_approveToggle);
			UpdateButtonState();
		}

		private void ResApprove(lcs_club.P_Club_Applicants_Approve_RES res)
		{
			// The toast appears only when at least one applicant was processed, and its text key
			// depends on whether the result was an approval or a rejection.
			if (res.processed_applicant_cnt > 0)
			{
				if (club._e_approve.approve == res.approve_ty)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_union_applicants1"), false);
				}
				else if (club._e_approve.reject == res.approve_ty)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_union_applicants2"), false);
				}
			}

			// A target of 0 reloads the whole list. Otherwise only the matching row is removed.
			if (0 == res.target_user_no)
			{
				ResetScroll();
				return;
			}

			// Only the first row whose requester matches is removed, and _recvDataIdx is lowered
			// so the next page request starts at the right offset.
			for (int i = 0; i < _scroll.Data.Count; ++i)
			{
				var d = _scroll.Data[i];
				if(d != null && d.data != null && d.data.data.requester.user_no == res.target_user_no)
				{
					_scroll.RemoveOneData(i);
					--_recvDataIdx;
					break;
				}
			}

			UpdateButtonState();
		}

		private void ResAutoApprove(lcs_club.P_Club_Set_Auto_Approve_RES res)
		{
			// Turning auto approve on also sends the same approve request as Approve All, but only
			// when rows are listed.
			if (res.is_auto_approve)
			{
				if (_scroll.Data.Count > 0)
				{
					LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Applicants_Approve_REQ(_clubNo, 0, club._e_approve.approve);
				}
			}
			_approveToggle = res.is_auto_approve;
			_autoApproveToggle.SetSelect(_approveToggle);
		}

		protected virtual void ResetScroll()
		{
			// Data is created in the scroll's Awake. Until it exists, no request is sent.
			if (null == _scroll.Data) return;

			// Clearing the last index lets the request for index 0 through, even if the previous
			// request also started at 0.
			_sendDataIdx = -1;
			SendListUpdate(0);
		}

		private void SendListUpdate(int startIdx)
		{
			if (_sendDataIdx == startIdx) return;

			_sendDataIdx = startIdx;
			// A first page asks for one page of rows, and later pages ask for three pages at once.
			// Example: with a page count of 8, start 0 fetches 8 rows and start 8 fetches 24.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Applicants_REQ(_clubNo, startIdx, (_sendDataIdx == 0) ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
		}

		private void UpdateButtonState()
		{
			_approveButton.interactable = 0 < _scroll.Data.Count;
			_rejectButton.interactable = 0 < _scroll.Data.Count;
		}

        public void CancelAutoApprove()
		{
			_approveToggle = false;
			_autoApproveToggle.SetSelect(_approveToggle);
		}

		public int DataCount => _scroll.Data.Count;


		private void OnClickApproveAll()
		{
			if (_scroll.Data.Count == 0)
				return;

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Applicants_Approve_REQ(_clubNo, 0, club._e_approve.approve);
		}

		private void OnClickRejectAll()
		{
			if (_scroll.Data.Count == 0)
				return;

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Applicants_Approve_REQ(_clubNo, 0, club._e_approve.reject);
		}

		/// <summary>
		/// Selection-change callback registered in Init. It sends a request only when the new value
		/// differs from _approveToggle.
		/// </summary>
		private void OnChangedAutoApprove(bool selected)
		{
			if (_approveToggle == selected)
			{
				return;
			}

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Set_Auto_Approve_REQ(_clubNo, selected);
		}

		private void OnClickAutoApproveToggle()
		{
			if (_marker.Marked) return;

			_marker.Mark();
			// The reply is handled in ResDataInfo under P_Club_Member_MenuPermission_Check_RES.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_MenuPermission_Check_REQ(_clubNo, "p3");
		}
    }
}
