/*
 * Runs the home club page of the lobby: it sends the main-lobby start and end requests, handles
 * the server replies for club creation and the banner list, and restores the saved club page.
 * SetActivePanel(true) starts the lobby session and asks for banners, and the banner reply reaches
 * ResDataInfo, which fills the banner scroll. Club creation is a two-step exchange:
 * OnClickCreateClub marks a pending request, and the reply in ResDataInfo clears the mark. It then
 * either opens the create popup or records the error, and the error blocks retries for the lock
 * timer's span.
 */
using RALVEREL.ls;
using hs_network;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class Home_Club_Panel : MonoBehaviour, ILobbyPanel
	{

		[SerializeField]
		private Home_Club_Scroll _home_club_scroll = null;

		[SerializeField]
		private Home_Club_Banner_Scroll _banner_scroll = null;

        /// <summary>
        /// Error from the last create-before reply; it is reset to no_error each time a new request
        /// is sent.
        /// </summary>
        private _e_err_t _recentCreateError;

		void OnEnable()
		{
			_banner_scroll.InitScroll();
		}

		private void OnDestroy()
		{
		}

		public void InitPanel(int pane_idx_)
		{

		}

		public void ClubListMainLobbyInfo()
		{
			// lcs_club_P_Club_Main_Lobby_Start_RES의 결과를 받은 후 동작
			SendUpdate();

			_banner_scroll.InitScroll();
		}


		public void Refresh(bool init_yn_ = false)
		{

			// 클럽 리스트 정보가 세팅된 이후에만 호출되는 .
			if (LazySingleton<ClubManager>.Instance._init_club_info_yn)
			{
				_home_club_scroll.RefreshAllItems();
			}

			// A saved club number the club manager no longer knows is reset to 0 and saved again.
			// The reset number is then used for the index lookup.
			if (ClubManager.Instance.GetClubCount() > 0)
			{
				int club_no = PlayerPrefs.GetInt("Opt_Lobby_Club_No", 0);

				_s_club_lobby_data club_data = ClubManager.Instance.GetClubInfoByClubNo(club_no);

				if (club_data == null)
				{
					club_no = 0;
					PlayerPrefs.SetInt("Opt_Lobby_Club_No", club_no);
				}

				int club_idx = ClubManager.Instance.FindClubIndex(club_no);

				if (init_yn_)
				{
					// Scrolling happens only on an init refresh. The index is clamped to the range
					// 0 to the club count, so with 3 clubs an index of 5 becomes 3.
					_home_club_scroll.ScrollToPage(Mathf.Clamp(club_idx, 0 , ClubManager.Instance.GetClubCount()));
				}
			}

			if (_home_club_scroll.gameObject.activeSelf == false)
			{
				_home_club_scroll.gameObject.SetActive(true);
			}
		}


		public void OnReconnect()
		{
			if (!ClubManager.Instance._init_club_info_yn)
			{
				SendUpdate();
			}
		}


		public void UpdateData()
		{
			if (LazySingleton<ClubManager>.Instance._init_club_info_yn)
			{
				_home_club_scroll.UpdateAllItems();
			}
		}


		public void ResDataInfo(pk_encoder pk)
		{
			lcs_club.P_Club_Create_Before_RES pk1 = pk as lcs_club.P_Club_Create_Before_RES;
			if (pk1 != null)
			{
                // The mark is cleared before the error check, so another create tap is possible
                // after a failure as well as after a success.
                _markerCreateClub.Unmark();

                if (pk1.err_cd != _e_err_t.no_error)
                {
                    ErrorCodeHelper.HandleLocalize(pk1.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, -1, -1L);
                    // Starting the lock timer here makes OnClickCreateClub show this error again,
                    // without a request, until the timer is ready.
                    _createLockTimer.SetNow();
                    _recentCreateError = pk1.err_cd;
                    return;
                }

                FSMonoSingleton<PopupManager>.Instance.ShowCreateClubPopup(pk1.is_must_step2, pk1.create_cost);

				return;
			}

			// 배너 리스트
			lcs_msg.P_Banner_List_RES pk2 = pk as lcs_msg.P_Banner_List_RES;
			if (pk2 != null)
			{
				_banner_scroll.SetDisp(pk2.list);

				return;
			}

		}

		public void SendUpdate()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(0, 0);
		}

		public void SendMainLobbyEnd()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_End_REQ();
		}

        /// <summary>
        /// Set while a create-before request has no reply yet, so repeated taps send only one
        /// request.
        /// </summary>
        private Marker _markerCreateClub = new Marker();
        private DateTimer _createLockTimer = new DateTimer(3f);

		public void OnClickCreateClub()
        {
            // During the lock after a failed attempt, the stored error is shown again and nothing
            // is sent.
            if (_recentCreateError != _e_err_t.no_error && !_createLockTimer.IsReady())
            {
                ErrorCodeHelper.HandleLocalize(_recentCreateError, System.Reflection.MethodBase.GetCurrentMethod().Name, -1, -1L);
                return;
            }

            if (_markerCreateClub.Marked)
            {
                return;
            }

            _markerCreateClub.Mark();

            _recentCreateError = _e_err_t.no_error;

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Create_Before_REQ();
		}

		public void OnClickSearchClub()
		{
            // With 40 or more clubs, the search popup is replaced by a localized error.
            if (ClubManager.Instance.GetClubCount() >= 40)
            {
                ErrorCodeHelper.HandleLocalize(-200414, "", 0, -1L);
                return;
            }

			FSMonoSingleton<PopupManager>.Instance.ShowSearchClubPopup();
		}

		// 이메일
		public void OnClickEmail()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowInboxPopup();
		}

		public void OnClickPurchaseMembership()
		{
            FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
		}

		public void SetActivePanel(bool active_yn_)
		{
			if (active_yn_)
			{
				// This sends the main-lobby start request, resets the banner scroll, and then asks
				// for the banner list, whose reply comes back through ResDataInfo.
				ClubListMainLobbyInfo();
				LazySingleton<SocketManager>.Instance.Sender.lcs_msg_P_Banner_List_REQ();

                //로비 Home클럽 패널 진입
                LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsPanel(GetType()));
            }
			else
			{
				SendMainLobbyEnd();
			}
			
		}
	}
}
