using System.Linq;
using Xunit;

namespace Tests
{
    public class ClubDataTests
    {
        // a guest makes a club (it is the master), creates a ring game from the operator's first NLH template (NLH 1/2),
        // sits at it with 100.00, folds its big blind to the house player and leaves the table for the club's lobby
        private static readonly string[] MasterPlayedAHand =
        [
            .. StartRun.GuestMakesAClub,
            "click _club_create_game_button_obj", "wait 2", "click _templete_tab", "wait 2", "click _nlh_select_toggle", "wait 1",
            "click start_create_button", "wait 4", "click _enter_button", "wait 5",
            "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton", "wait 6",
            "click _btnFold", "wait 3", "click table0/_leaveButton", "wait 1",
            "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 4",
        ];

        // the dealer keeps the game the master played; the admin's game history lists it as ended, its
        // result shows the player's buy-in and the 2.00 lost; the club data lists it and its detail shows the game's
        // buy-in limits and one player, whom the ranks list with the loss
        [Fact]
        public void TheMasterSeesThePlayedGameInTheHistoryItsResultAndTheDataRanks()
        {
            using var server = new ServerStandIn();
            var steps = new System.Collections.Generic.List<string>(MasterPlayedAHand)
            {
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 3", "click _gameDataButton", "wait 3", "screen",
                "click Admin_GameData_Item(Clone)/_button", "wait 3", "screen",
                "click Lobby_Club_View(Clone)/_bottom_btn/_data_button", "wait 3", "click ClubData_Item(Clone)/_detailButton", "wait 3", "screen",
            };
            var parts = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray()).Split("--\n");
            var history = parts[0].Substring(parts[0].IndexOf("popup_instantiate_fullscreen_Admin_GameData(Clone)"));
            Assert.Matches(@"Admin_GameData_Item\(Clone\)[\s\S]*_stateText ""Ended""\s+_gameTitleText """"\s+_label ""NLH 1/2""\s+_blindMainText ""Blinds""\s+_blindText ""1/2""", history);
            var result = parts[1].Substring(parts[1].IndexOf("popup_instantiate_layer_Game_Result(Clone)"));
            Assert.Contains("_nameText \"<color=#10CB78>NLH</color> - NLH 1/2\"", result);
            Assert.Matches(@"_nicknameText ""Player100001""[\s\S]*_totalBuyinText ""100""\s+_winMoneyText ""<color=#E42A05>-2</color>""", result);
            var detail = parts[2].Substring(parts[2].IndexOf("popup_instantiate_fullscreen_ClubData_Detail(Clone)"));
            Assert.Contains("_buyInText \"40 ~ 200\"", detail);
            Assert.Contains("_totalPlayerText \"1\"", detail);
            Assert.Contains("_stateText \"Ended\"", detail);
            Assert.Matches(@"ClubData_Detail_Item\(Clone\)[\s\S]*_nickNameText ""Player100001""[\s\S]*_winningsText ""<color=#E42A05>-2</color>""", detail);
        }

        // a member of the master's club plays a hand at its ring game (folds its big blind) and is
        // made a super agent; its statistics count that hand for all games; filtered to PLO they show none, to NLH the
        // hand and the 2.00 lost; the super agent's own club admin is the super agent panel with the hand and the club's
        // 2.00 revenue
        [Fact]
        public void ASuperAgentsPanelAndItsStatisticsFilteredByGameTypeShowItsHand()
        {
            using var server = new ServerStandIn();
            string master = StartRun.NewDataDir(), member = StartRun.NewDataDir();
            StartRun.Run(server, master, MasterPlayedAHand[..20].Concat(new[] { "click _member_button", "wait 3", "click _applicationTab", "wait 2",
                "click _autoApproveToggle", "wait 2" }).ToArray());
            StartRun.Run(server, member, StartRun.GuestAsksToJoinClub101002);
            StartRun.Run(server, member, "wait 10", "click Enter_Club_Button#2", "wait 4", "click _enter_button", "wait 5",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton", "wait 6",
                "click _btnFold", "wait 3", "click table0/_leaveButton", "wait 1",
                "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 3");
            const string stats = "popup_instantiate_fullscreen_Club_Agent_Statistics(Clone)";
            var parts = StartRun.Run(server, master, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _member_button", "wait 3",
                "type _searchInput Player100002", "wait 2", "click _detailButton", "wait 3", "screen", "click _playerPanel/_holder/_roleFilterButton", "wait 2",
                "toggle _prefab(Clone)/_toggle#2", "click _completeButton", "wait 1", "click _changeButton", "wait 3",
                "click _manageGroup/Statistics/Button", "wait 3", "screen",
                "click " + stats + "/_filterButton", "wait 2", "toggle _prefab(Clone)/_toggle#3", "click _completeButton", "wait 3", "screen",
                "click " + stats + "/_filterButton", "wait 2", "toggle _prefab(Clone)/_toggle#2", "click _completeButton", "wait 3", "screen").Split("--\n");
            // the member's detail counts its recorded hand
            Assert.Contains("_statHandsText \"1 hands\"", parts[0]);
            Assert.Matches(@"_titleText ""Super Agent Statistics""[\s\S]*_handsText ""1""\s+_feeText ""0""\s+_winningText ""<color=#E42A05>-2</color>""[\s\S]*_filterText ""All""", parts[1]);
            Assert.Matches(@"_handsText ""0""\s+_feeText ""0""\s+_winningText ""0""[\s\S]*_filterText ""PLO""", parts[2]);
            Assert.Matches(@"_handsText ""1""\s+_feeText ""0""\s+_winningText ""<color=#E42A05>-2</color>""[\s\S]*_filterText ""NLH""", parts[3]);
            var panel = StartRun.Run(server, member, "wait 10", "click Enter_Club_Button#2", "wait 3", "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 3", "screen");
            Assert.Matches(@"_superAgentPanel\s+_holder[\s\S]*_handDataText ""1""[\s\S]*_revenueDataText ""2""", panel);
            Assert.DoesNotContain("_masterPanel", panel);
        }

        // a guest makes a club, creates a sit-and-go in it (buy-in 90, a new table made when it fills) and
        // plays it against the house player to its end (the shuffle is seeded: it wins the all-in). In the next run the club's
        // games list only the new sit-and-go, registering, whose host settings show the new table on; the
        // master's admin panel counts the ended one's fee and the hand played, its game history lists it as ended
        // with its buy-in; its result lists the winner's 90 prize (the pool:
        // one buy-in) and the house player's none; the club data lists it (its fee total the fee paid),
        // and its detail gives the total buy-in and fee the member paid (not the house player's seat) and ranks both
        // players with their prizes; sorted by hands, the member's row reads the hand it played (the house player's none)
        [Fact]
        public void TheMasterSeesAnEndedSitAndGoInTheHistoryItsResultAndTheDataRanks()
        {
            using var server = new ServerStandIn("--deal-seed", "5");
            string master = StartRun.NewDataDir();
            StartRun.Run(server, master, "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1", "click Create_Club_Button", "wait 2",
                "type _club_name_input_field MyClub", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
                "click _club_create_game_button_obj", "wait 2", "click _sng_button", "wait 2", "type _table_name_input_field Friday SNG",
                "click _is_auto_create_table", "click _create_game_button", "wait 3", "click _enter_button", "wait 3", "click _regist_btn", "wait 3",
                "click _confirmButton", "wait 3", "click _ok_button", "wait 4", "click act3", "wait 4", "click act3", "wait 4",
                "click act3", "wait 4", "click act3", "wait 10");
            var all = StartRun.Run(server, master, "wait 10", "click Enter_Club_Button#2", "wait 3", "screen",
                "click _enter_button", "wait 3", "click _host_setting_btn", "wait 2", "screen", "click popup_instantiate_layer_SNG_HostSetting(Clone)/_cancelButton",
                "wait 1", "click popup_instantiate_fullscreen_Tournament_MTT_Information(Clone)/_closeButton", "wait 2",
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 3", "click _gameDataButton", "wait 3", "screen",
                "click Admin_GameData_Item(Clone)/_button", "wait 3", "screen",
                "click Lobby_Club_View(Clone)/_bottom_btn/_data_button", "wait 3", "click ClubData_Item(Clone)/_detailButton", "wait 3", "screen",
                "click _panelSNG/_filterButton", "wait 2", "toggle _prefab(Clone)/_toggle#4", "click _completeButton", "wait 3", "screen").Split("--\n");
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(all[0], "_label \"Friday SNG\""));
            Assert.Matches(@"_tour_state_text ""Registering""[^(]*_tour_state_time_text ""0/9""\s+_tour_title_layout\s+_tour_title_text """"\s+_label ""Friday SNG""", all[0]);
            Assert.Matches(@"SNG_HostSetting\(Clone\)\s+_autho_toggle\s+_handle_obj\s+_off_obj\s+_auto_create_toggle\s+_handle_obj\s+_on_obj", all[1]);
            Assert.Matches(@"_masterPanel[\s\S]*_gameDataText ""2""\s+_handDataText ""1""\s+_feeDataText ""10""", all[2]);
            var parts = all[2..];
            var history = parts[0].Substring(parts[0].IndexOf("popup_instantiate_fullscreen_Admin_GameData(Clone)"));
            Assert.Matches(@"Admin_GameData_Item\(Clone\)[\s\S]*_text ""SNG""[\s\S]*_stateText ""Ended""\s+_gameTitleText """"\s+_label ""Friday SNG""\s+_blindMainText ""Buy-in""\s+_blindText ""90\+10""\s+_dateMainText ""End Date""", history);
            var result = parts[1].Substring(parts[1].IndexOf("popup_instantiate_layer_Game_Result(Clone)"));
            Assert.Matches(@"_nicknameText ""Player100001""[\s\S]*_prizeText ""<b>90</b>""[\s\S]*_nicknameText ""House""\s+_userIDText """"\s+_prizeText ""-""", result);
            Assert.Matches(@"_playerWinningsText ""[^""]*""\s+_feeText ""10""", parts[2]);
            var detail = parts[2].Substring(parts[2].IndexOf("popup_instantiate_fullscreen_ClubData_Detail(Clone)"));
            Assert.Contains("_totalBuyInText \"90\"", detail);
            Assert.Contains("_totalFeeText \"10\"", detail);
            Assert.Matches(@"ClubData_Detail_Item\(Clone\)[\s\S]*_nickNameText ""Player100001""[\s\S]*_winningsText ""<color=#1DA660>\+90</color>""[\s\S]*_nickNameText ""House""[\s\S]*_winningsText ""0""", detail);
            var hands = parts[3].Substring(parts[3].IndexOf("popup_instantiate_fullscreen_ClubData_Detail(Clone)"));
            Assert.Matches(@"_nickNameText ""Player100001""[\s\S]*?_sortDataText ""1""[\s\S]*?_nickNameText ""House""[\s\S]*?_sortDataText ""0""[\s\S]*_filterText ""Sort by Hands", hands);
        }
    }
}
