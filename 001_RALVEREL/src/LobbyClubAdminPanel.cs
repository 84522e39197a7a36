/*
 * Abstract base for the club admin screen that turns the holder's navigation buttons into popup
 * calls for one club. Start wires the eleven buttons once. InitData must then set the club number,
 * because every handler passes _clubNo to the popup manager. Subclasses supply ResDataInfo to
 * handle server packets.
 */
using Localization;
using UnityEngine;

namespace RALVEREL
{
    public abstract class LobbyClubAdminPanel : MonoBehaviour
    {
        [SerializeField] protected LobbyClubAdminHolder _holder;

        protected int _clubNo;
        /// <summary>
        /// Stays null until assigned elsewhere; while it is null, the time zone button does
        /// nothing.
        /// </summary>
        protected short? _time_zone_minute = null;

		public abstract void ResDataInfo(hs_network.pk_encoder pk);

		/// <summary>
		/// Listeners are added once per component lifetime, so InitData can switch clubs without
		/// rewiring.
		/// </summary>
		protected virtual void Start()
        {
            _holder._handHistoryButton.onClick.AddListener(OnClickHandHistory);
            _holder._gameDataButton.onClick.AddListener(OnClickGameData);
            _holder._membershipSendHistoryButton.onClick.AddListener(OnClickMembershipSendHistory);
            _holder._careerButton.onClick.AddListener(OnClickCareer);
            _holder._leaderboardButton.onClick.AddListener(OnClickLeaderBoard);
            _holder._popupNoticeButton.onClick.AddListener(OnClickNotice);
            _holder._clubMembershipButton.onClick.AddListener(OnClickMembership);
            _holder._timeZoneButton.onClick.AddListener(OnClickTimeZone);
            _holder._joinUnionButton.onClick.AddListener(OnClickJoinUnion);
            _holder._disbandClubButton.onClick.AddListener(OnClickDisbandClub);
            _holder._leaveClubButton.onClick.AddListener(OnClickLeaveClub);
        }

        /// <summary>
        /// Masters see the time zone row and a club creation date heading; any other role gets the
        /// join date heading.
        /// </summary>
        public virtual void InitData(int clubNo, string role)
        {
            _clubNo = clubNo;
            _holder._timeZoneGo.SetActive(ModuleClub.IsMaster(role));
            _holder._dateMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey(ModuleClub.IsMaster(role) ? "label_club_create_date" : "label_club_join_date");
        }

        void OnClickHandHistory()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowProfileHandHistoy(_clubNo);
        }

        void OnClickGameData()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubGameData(_clubNo);
        }

        void OnClickCareer()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowProfileCareer(_clubNo);
        }

        void OnClickMembership()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowMemberShipPopup(_clubNo);
        }

        void OnClickTimeZone()
        {
            if (_time_zone_minute == null) return;

            FSMonoSingleton<PopupManager>.Instance.ShowTimeZoneSettingPopup(_clubNo, (short)_time_zone_minute);
        }

        void OnClickJoinUnion()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowUnionJoin1Popup(_clubNo);
        }

        void OnClickLeaderBoard()
        {
            // The leaderboard launch notice is cleared first. Then the bottom buttons of the club
            // lobby view, and of the multi-table popup if it is open, are refreshed. Finally the
            // alert object follows the manager's current flag for this club before the leaderboard
            // opens.
            FSMonoSingleton<DataManager>.Instance.Notify_SetLeaderboardLaunching(false);
            FSMonoSingleton<GameUIManager>.Instance.GetPageUI()?.GetClubLobbyView()?.RefreshBottomBtn();
            var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameMultiTable) as In_Game_Multi_Table_Popup;
            if (null != popup)
                popup.RefreshBottomBtn();

            _holder._leaderboardAlertGo.SetActive(FSMonoSingleton<DataManager>.Instance.Notify_IsOnLeaderBoardLaunching(_clubNo));
            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoard(_clubNo);
        }

        void OnClickNotice()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowEditPopupNotice(_clubNo);
        }

        void OnClickDisbandClub()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowDisbandClubPopup(_clubNo);
        }

        void OnClickLeaveClub()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowLeaveClubPopup(_clubNo);
        }

        void OnClickMembershipSendHistory()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowMembershipSendHistorybPopup(_clubNo);
        }
    }
}
