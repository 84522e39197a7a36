using System.Linq;
using Xunit;

namespace Tests
{
    public class ClubGamesTests
    {
        // a guest makes "MyClub" (ID 101002) and lets members in without approval; a second guest joins it (Player100002);
        // the steps then run as the master, in its club's member list, on that member's detail
        private static string[] MasterWithAMember(ServerStandIn server, params string[] more)
        {
            string master = StartRun.NewDataDir();
            StartRun.Run(server, master, [.. StartRun.GuestMakesAClub,
                "click _member_button", "wait 3", "click _applicationTab", "wait 2", "click _autoApproveToggle", "wait 2"]);
            StartRun.Run(server, StartRun.NewDataDir(), StartRun.GuestAsksToJoinClub101002);
            var steps = new System.Collections.Generic.List<string> { "wait 12", "click Enter_Club_Button#2", "wait 3", "click _member_button", "wait 3",
                "type _searchInput Player100002", "wait 2", "click _detailButton", "wait 3" };
            steps.AddRange(more);
            return new[] { master }.Concat(steps).ToArray();
        }

        // on a member's detail the master traces the member (in none of the club's games now); restricts the
        // member's ring games (restrict all, confirm): the limits are kept and shown again, the tournaments' left open;
        // gifts the member a platinum membership for 600 of its 1,000 diamonds (the completion shows), and a second one,
        // with 400 left, is refused for want of diamonds; the club admin's gift log lists the gift, giver and receiver
        [Fact]
        public void MasterTracesRestrictsAndGiftsAMembershipToAMember()
        {
            using var server = new ServerStandIn();
            var run = MasterWithAMember(server, "click _playerPanel/_holder/_traceButton", "wait 3", "screen",
                "click popup_instantiate_layer_Trace_Player(Clone)/_closeButton", "wait 1",
                "click _playerPanel/_holder/_manageGroup/Restrict/Button", "wait 3", "screen", "click ButtonRestrictAllRing", "click ButtonConfirm", "wait 3",
                "click _playerPanel/_holder/_manageGroup/Restrict/Button", "wait 3", "screen",
                "click popup_instantiate_fullscreen_RestrictAccess(Clone)/_closeButton", "wait 1",
                "click _playerPanel/_holder/_sendMemberShipButton", "wait 3", "click _platinumButton", "click _sendButton", "wait 3", "screen",
                "click _confirmButton", "wait 1", "click _playerPanel/_holder/_sendMemberShipButton", "wait 3", "click _platinumButton", "click _sendButton", "wait 2", "screen");
            var parts = StartRun.Run(server, run[0], run[1..]).Split("--\n");
            Assert.Contains("popup_instantiate_layer_Trace_Player(Clone)\n      _panel\n        _scroll\n          _noDataGo", parts[0]);
            Assert.Matches(@"Nlh\s+_header ""NLH""\s+_buttonMin \[button\]\s+_text ""0""[^\[]*_buttonMax \[button\]\s+_text ""1,000""", parts[1]);
            Assert.Matches(@"Nlh\s+_header ""NLH""\s+_buttonMin \[button\]\s+_text ""0""[^\[]*_buttonMax \[button\]\s+_text ""0""", parts[2]);
            Assert.Matches(@"Mtt\s+_header ""MTT""\s+_buttonMin \[button\]\s+_text ""0""[^\[]*_buttonMax \[button\]\s+_text ""100,000""", parts[2]);
            Assert.Contains("_descText \"Platinum Benefits for 30 days have been sent.\"", parts[3]);
            Assert.Contains("_myDiamondValueText \"400\"", parts[4]);
            Assert.Contains("_msg_text \"You do not have enough diamonds.", parts[4]);
            var log = StartRun.Run(server, run[0], "wait 12", "click Enter_Club_Button#2", "wait 3", "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2",
                "click _membershipSendHistoryButton", "wait 3", "screen");
            Assert.Matches(@"_goItem\(Clone\)\s+_send_membership_date_text ""[^""]+""\s+_send_membership_days_text ""Platinum Membership 30 days""[\s\S]*_send_user_nickname_text ""Player100001""[\s\S]*_receive_user_nickname_text ""Player100002""", log);
        }

        // a master whose club leads a union (made while the server approves unions at once) sets the
        // union's chip display (none at first) to USD, and restricts the tournaments of a union club (its own, from the
        // union's club list): the club's limits are kept (ring games left open); the club's amounts, its counter's chips
        // among them, then show the dollar sign
        [Fact]
        public void UnionMasterSetsTheChipDisplayAndRestrictsAUnionClub()
        {
            using var server = new ServerStandIn("--union", "Alliance", "--approve-unions");
            string data = StartRun.NewDataDir();
            StartRun.Run(server, data, [.. StartRun.GuestMakesAClub,
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _joinUnionButton", "wait 2",
                "click _num0", "click _num5", "click _num0", "click _num1", "click _ok_button", "wait 2", "click _join_button", "wait 2"]);
            StartRun.Run(server, data, "wait 12", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 2",
                "click _cancel_application_button", "click _panel_second_obj/_confirm_button", "click _panel_third_obj/_confirm_button", "wait 2",
                "click _union_button_obj", "wait 2", "click _create_union_button", "wait 2", "type _create_union_name_input_field Pokers", "click _ok_btn", "wait 2");
            var parts = StartRun.Run(server, data, "wait 12", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3",
                "click _chipDisplayButton", "wait 2", "screen", "toggle _prefab(Clone)/_toggle#2", "click _completeButton", "wait 2",
                "click _membersButton", "wait 2", "click _clubDetailButton", "wait 2", "click _restrictButton", "wait 3",
                "click ButtonRestrictAllTour", "click ButtonConfirm", "wait 3", "click _restrictButton", "wait 3", "screen",
                "click popup_instantiate_fullscreen_RestrictAccess(Clone)/_closeButton", "wait 1", "click popup_instantiate_layer_Club_List_Detail_Union(Clone)/_closeButton", "wait 1",
                "click popup_instantiate_layer_Club_List_Union(Clone)/_closeButton", "wait 1", "click popup_instantiate_fullscreen_Union_Main(Clone)/_closeButton", "wait 1",
                "click Lobby_Club_View(Clone)/_bottom_btn/_cashier_button", "wait 2", "screen").Split("--\n");
            Assert.Contains("_unionNameText \"Pokers\"", parts[0]);
            Assert.Matches(@"_toggle \[toggle on\]\s+_fieldText ""None""\s+\S+\s+_toggle \[toggle off\]\s+_fieldText ""USD \(\$\)""", parts[0]);
            Assert.Contains("_panelClub", parts[1]);
            Assert.Matches(@"Nlh\s+_header ""NLH""\s+_buttonMin \[button\]\s+_text ""0""[^\[]*_buttonMax \[button\]\s+_text ""1,000""", parts[1]);
            Assert.Matches(@"Mtt\s+_header ""MTT""\s+_buttonMin \[button\]\s+_text ""0""[^\[]*_buttonMax \[button\]\s+_text ""0""", parts[1]);
            Assert.Matches(@"Sng\s+_header ""SNG""\s+_buttonMin \[button\]\s+_text ""0""[^\[]*_buttonMax \[button\]\s+_text ""0""", parts[1]);
            Assert.Contains("_textChip \"$100\"", parts[2]);
        }

        // the master of a club opens the information of a sit-and-go it made, which offers it the host settings;
        // there it turns on buy-in approval and the automatic new table (each switch shows on once the server took it), and
        // stops the running tournament (after its confirm), which closes the settings and the information
        [Fact]
        public void MasterChangesTheHostSettingsOfASitAndGoAndStopsIt()
        {
            using var server = new ServerStandIn();
            var parts = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub,
                "click _club_create_game_button_obj", "wait 2", "click _sng_button", "wait 2", "type _table_name_input_field Friday SNG",
                "click _total_buy_in_textfield", "type _total_buy_in_inputfield 20", "click _create_game_button", "wait 3",
                "click _enter_button", "wait 3", "screen", "click _host_setting_btn", "wait 2", "click _autho_toggle", "click _auto_create_toggle", "wait 2", "screen",
                "click _cancelTournament", "wait 1", "screen", "click _yes_button", "wait 3", "screen"]).Split("--\n");
            Assert.Contains("popup_instantiate_fullscreen_Tournament_MTT_Information(Clone)", parts[0]);
            Assert.Contains("_title_text \"Friday SNG\"", parts[0]);
            Assert.Contains("_host_setting_btn [button]", parts[0]);
            Assert.Matches(@"SNG_HostSetting\(Clone\)\s+_autho_toggle\s+_handle_obj\s+_on_obj\s+_auto_create_toggle\s+_handle_obj\s+_on_obj", parts[1]);
            Assert.Contains("_msg_text \"Stop this tournament now?\"", parts[2]);
            Assert.DoesNotContain("SNG_HostSetting(Clone)", parts[3]);
            Assert.DoesNotContain("Tournament_MTT_Information(Clone)", parts[3]);
        }
    }
}
