/*
 * Publishes named events to registered callbacks. FSSignalService keeps one FSSignal per name,
 * creating it on the first Connect and dropping it when a disconnect leaves it without listeners,
 * and its Emit forwards only to a signal that exists. Each FSSignal stores listeners keyed by
 * their delegate hash code and, on Emit, stamps its name and itself into the HSVariant parameter
 * before calling each listener with that same variant. FSSignalKeys holds name strings that
 * callers pass to the service.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{
    public class FSSignal
    {
        /// <summary>
        /// Keys written into every emitted parameter, so a listener shared by several signals can
        /// tell which one fired.
        /// </summary>
        private const string ParamKeySignalName = "signalName";
        private const string ParamKeySignal = "signal";

        private readonly string _name;
        /// <summary>
        /// Guards _slots; Emit holds it while listeners run, and because a C# lock can be
        /// re-entered by the thread that holds it, a listener may connect or disconnect on this
        /// same signal, while other threads wait.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by the listener's hash code: equal delegates (same method and target) have equal
        /// hash codes, so a freshly built delegate for the same handler reaches the slot of the one
        /// that was connected, and one key holds only one listener.
        /// </summary>
        private readonly Dictionary<int, Listen> _slots = new Dictionary<int, Listen>();

        public FSSignal(string name)
        {
            _name = name;
        }

        public int GetCount()
        {
            lock (_lock)
            {
                return _slots.Count;
            }
        }

        /// <summary>
        /// The parameter defaults to null, but listeners called through Emit always receive a
        /// non-null variant.
        /// </summary>
        public delegate void Listen(HSVariant param = null);

        public void Connect(Listen listen)
        {
            if (listen == null)
            {
                return;
            }

            lock (_lock)
            {
                _slots.AddOrUpdate(listen.GetHashCode(), listen);
            }
        }

        public void Disconnect(Listen listen)
        {
            if (listen == null)
            {
                return;
            }

            lock (_lock)
            {
                _slots.TryRemove(listen.GetHashCode());
            }
        }

        public void Emit(HSVariant param)
        {
            // A null parameter is replaced so the name and signal keys can always be added.
            if (param == null)
            {
                param = new HSVariant();
            }

            // The caller's variant is changed in place, so it still carries these two keys after
            // Emit, and any values the caller stored under them are overwritten.
            param.AppendString(ParamKeySignalName, _name);
            param.AppendObject(ParamKeySignal, this);

            lock (_lock)
            {
                try
                {
                    // Iterating a copy of the keys lets a listener disconnect itself or others
                    // during the loop, which would make enumerating the dictionary directly throw;
                    // the ContainsKey check skips listeners removed earlier in the same emit.
                    foreach (var key in new List<int>(_slots.Keys))
                    {
                        if (_slots.ContainsKey(key))
                        {
                            // Listeners run in dictionary order, which is not guaranteed to be
                            // connection order.
                            _slots[key]?.Invoke(param);
                        }
                    }
                }
                catch (Exception err)
                {
                    // A throwing listener ends the loop, so listeners after it are skipped for
                    // this emit; the exception is logged and not rethrown.
                    HSDebug.ErrLog(nameof(FSSignal), "Emit failed {0}\n{1}", _name, err);
                }
            }
        }
    }

    /// <summary>
    /// Signal names to pass to FSSignalService; any string works as a name, and these are plain
    /// static fields rather than constants.
    /// </summary>
    public static class FSSignalKeys
    {

        public static string ClubGetBalance = "signal_ClubGetBalance";
		public static string UpdateBalance = "signal_UpdateBalance";
        public static string UpdateNickname = "signal_UpdateNickname";
        public static string UpdateUserImage = "signal_UpdateUserImage";
        public static string UpdateFlag = "signal_UpdateFlag";
        public static string UpdateDai = "signal_UpdateDai";

        public static string GetTableInfo = "signal_GetTableInfo";
        public static string UpdateTableInfo = "signal_UpdateTableInfo";
        public static string UpdateTableListInfo = "signal_UpdateTableListInfo";

        public static string CurrencyLogRes = "signal_CurrencyLogRes";

        public static string CustomGameList = "signal_CustomGameList";
        public static string CustomGameFind = "signal_CustomGameFind";

        public static string LobbyPopup = "signal_LobbyPopup";
        public static string UpdateClubBalance = "signal_UpdateClubBalance";

        public static string UpdateAlert = "_signal_UpdateAlert_string";
        public static string UpdateReferAFriendAlert = "_signal_UpdateReferAFriendAlert_string";
        public static string InboxPopup = "_signal_InboxPopup_string";
        public static string UpdateClubLobbyScrollRGDetail = "_signal_UpdateClubLobbyScrollRGDetail_string";

        public static string EventHistoryInfo = "signal_EventHistoryInfo";

        public static string CustomGameHstInfo = "signal_CustomGameHstInfo";

        public static string CustomGameResult = "signal_CustomGameResult";

        public static string EditProfile = "signal_EditProfile";

        public static string LobbySetting = "signal_LobbySetting";

        public static string PlayerResult = "signal_PlayerResult";

        public static string IAPManager = "signal_IAPManager";

        public static string Inbox = "signal_EventInbox";

        public static string GetGroupInfo = "signal_GetGroupInfo";
        public static string UpdateGroupListInfo = "signal_UpdateGroupListInfo";
        public static string GetGroupDetailInfo = "signal_GetGroupDetailInfo";
        public static string UpdateGroupDetailInfo = "signal_UpdateGroupDetailInfo";

        public static string GetRPCount = "signal_GetRPCount";
        public static string GetClubGameListInfo = "signal_GetClubGameListInfo";
        public static string GetClubMemberListInfo = "signal_GetClubMemberListInfo";
        public static string GetClubMemberAgentDownlineListInfo = "signal_GetClubMemberAgentDownlineListInfo";
        public static string GetClubApplicantsListInfo = "signal_GetClubApplicantsListInfo";
        public static string GetClubMTTBlindInfo = "signal_GetClubMTTBlindInfo";
        public static string GetClubAgentDownlineListInfo = "signal_GetClubAgentDownlineListInfo";
        public static string GetClubAgentGrantCreaditListInfo = "signal_GetClubAgentGrantCreaditListInfo";
        public static string GetClubRakebackMemberListInfo = "signal_GetClubRakebackMemberListInfo";
        public static string GetClubRakebackMemberTotalInfo = "signal_GetClubRakebackMemberTotalInfo";
        public static string GetClubRakebackAgentListInfo = "signal_GetClubRakebackAgentListInfo";
        public static string GetClubRakebackAgentTotalInfo = "signal_GetClubRakebackAgentTotalInfo";
        public static string GetClubRingGamePresetListInfo = "signal_GetClubRingGamePresetListInfo";
        public static string GetClubMTTPresetListInfo = "signal_GetClubMTTPresetListInfo";
        public static string GetClubSNGPresetListInfo = "signal_GetClubSNGPresetListInfo";
        public static string GetClubAuthListInGameInfoLobby = "signal_GetClubAuthListInGameInfoLobby";
        public static string GetClubAuthListInGameInfo = "signal_GetClubAuthListInGameInfo";
        public static string GetClubCounterMainInfo = "signal_GetClubCounterMainInfo";
        public static string GetUnionMemberListInfo = "signal_GetUnionMemberListInfo";
        public static string GetUnionApplicantsListInfo = "signal_GetUnionApplicantsListInfo";

        public static string GetTournamentDetailUpdate = "signal_GetTournamentDetailUpdate";
        public static string GetTournamentBlindUpdate = "signal_GetTournamentBlindUpdate";
        public static string GetTournamentEntryUpdate = "signal_GetTournamentEntryUpdate";
        public static string GetTournamentTableUpdate = "signal_GetTournamentTableUpdate";
        public static string GetTournamentPrizeUpdate = "signal_GetTournamentPrizeUpdate";

        public static string GetTicketBuyin = "signal_GetTicketBuyin";
        public static string UpdateTicket = "signal_UpdateTicket";
        public static string UpdateTicketDetailList = "signal_UpdateTicketDetailList";

        public static string GetTournamentDetailInGameUpdate = "signal_GetTournamentDetailInGameUpdate";

        public static string ShowUserInfo = "signal_ShowUserInfo";

        public static string AIICheckCard = "signal_AII_CheckCard";

        public static string ClubLobbyViewUpdateINFO = "signal_ClubLobbyViewUpdateINFO";

        public static string ClubInGameListMultiTable = "signal_ClubInGameList_Multitable";

        public static string DisplayChipBB = "signal_display_chip_bb";

        public static string UpdateMembership = "signal_membership_update";

        public static string TimeSecondChanged = "TimeSecondChanged";

        public static string UpdateMyProfile = "signal_my_profile_update";

        public static string UpdateClubImage = "signal_club_image_update";

        public static string UpdateClubName = "signal_club_name_update";

        public static string NftDetailInfo = "signal_nft_detail_info";

        public static string NoticePurchaseEvent = "_signal_notice_purchase_event";
        public static string NoticeAppPaused = "_signal_notice_app_paused";

        public static string ClubLeaderboardButton = "signal_club_leaderboard_btn";

        public static string DownloadCustomAvatar = "signal_download_custom_avatar";

        public static string DownloadClubImage = "signal_download_club_image";
        public static string EventParadiseReferer = "stringSignal_event_paradise_referer";
    }


    public static class FSSignalService
    {
        /// <summary>
        /// One signal per name; an entry is removed when a disconnect leaves its signal with no
        /// listeners.
        /// </summary>
        private static Dictionary<string, FSSignal> _dict = new Dictionary<string, FSSignal>();

        /// <summary>
        /// init true connects and false disconnects, so setup and teardown can share one call with
        /// a flag, as in FSSignalService.Connect(enable, FSSignalKeys.UpdateBalance, OnBalance).
        /// </summary>
        public static void Connect(bool init, string name, FSSignal.Listen listen)
        {
            if (init == true)
            {
                Connect(name, listen);
            }
            else
            {
                Disconnect(name, listen);
            }
        }

        private static void Connect(string name, FSSignal.Listen listen)
        {
            // The signal for a name is created on its first connect.
            if (_dict.TryGetValue(name, out var signal) == false)
            {
                signal = new FSSignal(name);
                _dict.Add(name, signal);
            }

            signal.Connect(listen);
        }

        private static void Disconnect(string name, FSSignal.Listen listen)
        {
            if (_dict.TryGetValue(name, out var signal) == false)
            {
                return;
            }

            signal.Disconnect(listen);

            // Dropping an emptied signal means a later Emit for this name does nothing until
            // someone connects again.
            if (_dict[name].GetCount() == 0)
            {
                _dict.Remove(name);
            }
        }

        public static void Emit(string name, HSVariant param = null)
        {
            // With no signal for the name, nothing runs and param is left unchanged, without the
            // name and signal keys.
            if (_dict.TryGetValue(name, out var signal))
            {
                signal.Emit(param);
            }
        }
    }
}
