using System.Linq;
using Xunit;

namespace Tests
{
    public class ClubAdminTests
    {
        // a guest creates a club of its own and enters its lobby, where it is the master
        private static readonly string[] OwnClub = StartRun.GuestMakesAClub;

        private static string[] Then(params string[] more) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(OwnClub, more));

        // a guest makes "MyClub" (ID 101002) and lets members in without approval; a second guest joins it (Player100002);
        // the steps then run as the master, in its club's member list, on that member's detail
        private static string[] MasterWithAMember(ServerStandIn server, params string[] more)
        {
            string master = StartRun.NewDataDir();
            StartRun.Run(server, master, Then("click _member_button", "wait 3", "click _applicationTab", "wait 2", "click _autoApproveToggle", "wait 2"));
            StartRun.Run(server, StartRun.NewDataDir(), StartRun.GuestAsksToJoinClub101002);
            var steps = new System.Collections.Generic.List<string> { "wait 10", "click Enter_Club_Button#2", "wait 3", "click _member_button", "wait 3",
                "type _searchInput Player100002", "wait 2", "click _detailButton", "wait 3" };
            steps.AddRange(more);
            return new[] { master }.Concat(steps).ToArray();
        }

        // the master makes a member an agent (the role menu's third choice, then confirm): the detail turns to the
        // agent's panel; it bans the agent from the club's chat for 7 days, and the ban menu then offers to lift it; it
        // turns the agent's chat-ban menu off, which the agent's permissions then show (the detail, asked again, shows the ban's end);
        // the restrict-access guide opens
        [Fact]
        public void MasterMakesAMemberAnAgentAndBansItsChat()
        {
            using var server = new ServerStandIn();
            var run = MasterWithAMember(server, "click _playerPanel/_holder/_roleFilterButton", "wait 2", "screen",
                "toggle _prefab(Clone)/_toggle#3", "click _completeButton", "wait 1", "click _changeButton", "wait 3", "screen",
                "click _agentPanel/_holder/_manageGroup/BanChat/Button", "wait 2", "click _items/_7day/_button", "click _buttonConfirm", "wait 2",
                "click _agentPanel/_holder/_manageGroup/BanChat/Button", "wait 2", "screen",
                "click _agentPanel/_holder/_manageGroup/Permission/Button", "wait 2", "click LobbyClubMemberPermissionItem(Clone)/_toggle#5",
                "click _buttonConfirm", "wait 2", "click _agentPanel/_holder/_manageGroup/Permission/Button", "wait 2", "screen",
                "click _agentPanel/_holder/_manageGroup/Restrict/Button", "wait 3", "click ButtonGuideRing", "wait 1", "screen");
            var parts = StartRun.Run(server, run[0], run[1..]).Split("--\n");
            Assert.Matches(@"_fieldText ""Manager""[\s\S]*_fieldText ""Super Agent""[\s\S]*_fieldText ""Agent""[\s\S]*_toggle \[toggle on\]\s+_fieldText ""Player""", parts[0]);
            Assert.Contains("_infoText \"The member's role has been changed.\"", parts[1]);
            Assert.Contains("_titleText \"Agent Menu\"", parts[1]);
            Assert.DoesNotContain("_playerPanel", parts[1]);
            var until = System.DateTime.UtcNow.AddDays(7).ToString("yyyy-MM-dd");
            Assert.Contains("_infoText \"This member is banned from chat until <color=#ED270C>" + until, parts[2]);
            Assert.Matches(@"BanChat[\s\S]*?TextStatus """ + until, parts[3]);
            Assert.Matches(@"_contentText ""Member removal""\s+_toggle\s+_handle_obj\s+_on_obj\s+\S+\s+_contentText ""Ban chat""\s+_toggle\s+_handle_obj\s+_off_obj", parts[3]);
            Assert.Matches(@"popup_instantiate_layer_RestrictAccess_Guide\(Clone\)\s+_titleText ""Restrict Access""\s+_contentText ""Restricted members cannot join tables or tournaments.""", parts[4]);
        }

        // the master makes a member an agent and grants it credit: 40 sent out; claiming back 99 (more than it
        // holds) is refused; 15 claimed back leaves 25, and both grants are listed, newest first
        [Fact]
        public void MasterGrantsCreditToAnAgentAndClaimsSomeBack()
        {
            using var server = new ServerStandIn();
            var run = MasterWithAMember(server, "click _playerPanel/_holder/_roleFilterButton", "wait 2",
                "toggle _prefab(Clone)/_toggle#3", "click _completeButton", "wait 1", "click _changeButton", "wait 3",
                "click _agentPanel/_holder/_manageGroup/GrantCredits/Button", "wait 2", "click _sendOutButton", "wait 2",
                "click _num4", "click _num0", "click _ok_button", "wait 3", "click _claimBackButton", "wait 2",
                "click _num9", "click _num9", "click _ok_button", "wait 2", "screen",
                "click _claimBackButton", "wait 2", "click _num1", "click _num5", "click _ok_button", "wait 3", "screen");
            var parts = StartRun.Run(server, run[0], run[1..]).Split("--\n");
            Assert.Contains("_infoText \"There are not enough chips to claim back.\"", parts[0]);
            Assert.Contains("_agentCreditBalanceText \"40\"", parts[0]);
            Assert.Contains("_infoText \"The credit has been claimed back.\"", parts[1]);
            Assert.Contains("_agentCreditBalanceText \"25\"", parts[1]);
            Assert.Matches(@"_recordChipsText ""\+ 15""[\s\S]*_recordChipsText ""- 40""", parts[1]);
        }

        // the club counter lists the members with their chips; send out with nothing chosen does nothing;
        // the master sends 50 chips out to itself and claims 20 back (each after its pretest), the record tab lists both
        // trades; a chip request of 30 lights the counter badge of the club's bottom menu and, approved on the request tab, adds to the
        // member's chips and puts the badge out; the record's filter picks claims back
        [Fact]
        public void CounterSendsOutClaimsBackRecordsAndApprovesAChipRequest()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Lobby_Club_View(Clone)/_bottom_btn/_cashier_button", "wait 2", "click _sendButton", "wait 1", "screen",
                "toggle _selectToggle", "click _sendButton", "wait 2", "click _num5", "click _num0", "click _ok_button", "wait 2",
                "toggle _selectToggle", "click _claimButton", "wait 2", "click _num2", "click _num0", "click _ok_button", "wait 2", "screen",
                "click _recordTab", "wait 2", "screen", "click _applicationButton", "wait 1", "click _num3", "click _num0", "click _ok_button",
                "wait 1", "screen", "click _requestTab", "wait 2", "click Counter_Request_Item(Clone)/_approveButton", "wait 2", "click _tradeTab", "wait 2", "screen",
                "click _recordTab", "wait 2", "click _recodePanel/_filter/_button", "wait 1", "toggle _typeGroup/_claimBack", "click _completeButton", "wait 2", "screen"));
            var parts = screen.Split("--\n");
            Assert.Contains("_textChip \"100\"", parts[0]);
            Assert.DoesNotContain("Counter_SendOut", parts[0]);
            Assert.Contains("_textChip \"130\"", parts[1]);
            Assert.Contains("_infoText \"The chips have been claimed back.\"", parts[1]);
            Assert.Matches(@"_recordChipsText ""<color=#E42A05>20</color>""[\s\S]*_recordChipsText ""<color=#1DA660>\+50</color>""", parts[2]);
            // the chip request lights the master's counter badge on the club's bottom menu; approved, it goes off
            Assert.Contains("_bottom_cashier_new_mark_obj", parts[3]);
            Assert.DoesNotContain("_bottom_cashier_new_mark_obj", parts[2]);
            Assert.Contains("_textChip \"160\"", parts[4]);
            Assert.DoesNotContain("_bottom_cashier_new_mark_obj", parts[4]);
            Assert.Contains("_text \"Today,Claim Back,Newest\"", parts[5]);
            Assert.Contains("_recordChipsText \"<color=#E42A05>20</color>\"", parts[5]);
            Assert.DoesNotContain("+50</color>", parts[5]);
        }
        // the bottom menu's inbox opens the club's inbox; the club data of a new club: the server's list of its games (none yet) in the club's time zone, and the
        // range picked in its date picker; the club admin of a master shows the master panel: the club's creation date (today) and its all-games figures;
        // with a PLO table made from the templates, its NLH tab counts no game and its PLO tab one
        [Fact]
        public void ClubDataAndTheMastersAdminPanelShowTheClubFigures()
        {
            using var server = new ServerStandIn();
            // the date picker opens on last month; today's is next: yesterday (today on the 1st), then today are tapped
            var today = System.DateTime.Today;
            var from = today.Day > 1 ? today.AddDays(-1) : today;
            string Tap(System.DateTime d) { int i = (int)today.AddDays(1 - today.Day).DayOfWeek + d.Day - 1; return $"click _origin(Clone)/_w{i / 7}/_d{i % 7}/_button"; }
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Lobby_Club_View(Clone)/_bottom_btn/_inbox_button", "wait 2",
                "click Lobby_Club_View(Clone)/_bottom_btn/_data_button", "wait 2", "screen",
                "click _datePickButton", "wait 2", "click _buttonNext", "wait 1", Tap(from), Tap(today), "click _confirmButton", "wait 2", "screen",
                "click _club_create_game_button_obj", "wait 2", "click _templete_tab", "wait 2", "toggle _templete_panel/_tabs/_plo", "wait 2",
                "click _nlh_select_toggle", "wait 1", "click start_create_button", "wait 4",
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "screen",
                "click _nlhGameButton", "wait 2", "screen", "click _ploGameButton", "wait 2", "screen"));
            var parts = screen.Split("--\n");
            // the bottom menu's inbox button opens the club's inbox on its system tab, with its tabs
            Assert.Matches(@"popup_instantiate_fullscreen_InBox\(Clone\)\s+_systemPanel[\s\S]*_tab_system \[button\]\s+_tab_club \[button\]", parts[0]);
            Assert.DoesNotContain("_clubPanel", parts[0]);
            Assert.DoesNotContain("_systemDetailPanel", parts[0]);
            Assert.Contains("_utcZoneText \"UTC+00:00\"", parts[0]);
            Assert.Contains("_gameDataText \"0\"", parts[0]);
            Assert.Contains("_dateText \"" + from.ToString("yyyy-MM-dd") + " ~ " + today.ToString("yyyy-MM-dd") + "\"", parts[1]);
            Assert.DoesNotContain("DatePicker(Clone)", parts[1]);
            Assert.Contains("popup_instantiate_fullscreen_Admin_ClubAdmin(Clone)", parts[2]);
            Assert.Contains("_dateMainText \"Club Creation Date\"", parts[2]);
            Assert.Contains("_dateText \"" + System.DateTime.Now.ToString("yyyy-MM-dd") + "\"", parts[2]);
            Assert.Contains("_gameTitleText \"All\"", parts[2]);
            Assert.DoesNotContain("_playerPanel", parts[2]);
            Assert.Matches(@"_gameDataText ""0""\s+_handDataText[\s\S]*_gameTitleText ""NLH""", parts[3]);
            Assert.Matches(@"_gameDataText ""1""\s+_handDataText[\s\S]*_gameTitleText ""PLO""", parts[4]);
        }
        // the master joins a union from the club admin: an ID no union has is refused; the house club's union
        // (ID 0501) is found by its ID and shown, and joining it sends the application
        [Fact]
        public void MasterAppliesToJoinAUnionByItsId()
        {
            using var server = new ServerStandIn("--union", "Alliance");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _joinUnionButton", "wait 2",
                "click _num1", "click _num2", "click _num3", "click _num4", "click _ok_button", "wait 2", "screen",
                "click _back_button", "click _back_button", "click _back_button", "click _back_button",
                "click _num0", "click _num5", "click _num0", "click _num1", "click _ok_button", "wait 2", "screen",
                "click _join_button", "wait 2", "screen"));
            var parts = screen.Split("--\n");
            Assert.Contains("_infoText \"There is no union with this ID.\"", parts[0]);
            Assert.DoesNotContain("Join2_Union", parts[0]);
            Assert.Contains("_union_name_text \"Alliance\"", parts[1]);
            Assert.Contains("_union_id_text \"ID: 0501\"", parts[1]);
            Assert.Contains("_msg_text \"Your application to join the union has been sent.\"", parts[2]);
        }
        // the union button of a club that applied to the house union opens the pending application, which the
        // master cancels; the club, now in no union, creates one: the house union's name is refused, "Pokers" is sent and
        // then shows as pending; cancelling its creation leaves the club in no union again (the union description)
        [Fact]
        public void MasterCancelsAUnionApplicationThenCreatesAUnionAndCancelsIt()
        {
            using var server = new ServerStandIn("--union", "Alliance");
            string data = StartRun.NewDataDir();
            StartRun.Run(server, data, Then("click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _joinUnionButton", "wait 2",
                "click _num0", "click _num5", "click _num0", "click _num1", "click _ok_button", "wait 2", "click _join_button", "wait 2"));
            var parts = StartRun.Run(server, data, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 2", "screen",
                "click _cancel_application_button", "click _panel_second_obj/_confirm_button", "click _panel_third_obj/_confirm_button", "wait 2",
                "click _union_button_obj", "wait 2", "click _create_union_button", "wait 2",
                "type _create_union_name_input_field Alliance", "click _ok_btn", "wait 2", "screen",
                "type _create_union_name_input_field Pokers", "click _ok_btn", "wait 2", "click popup_instantiate_layer_Create_Complete_Union(Clone)/_close_button",
                "click _union_button_obj", "wait 2", "screen", "click _cancel_creation_button", "click _panel_second_obj/_confirm_button",
                "click _panel_third_obj/_confirm_button", "wait 2", "click _union_button_obj", "wait 2", "screen").Split("--\n");
            Assert.Contains("_first_create_union_name_text \"Alliance\"", parts[0]);
            Assert.Contains("_infoText \"A union with this name already exists.\"", parts[1]);
            Assert.Contains("popup_instantiate_layer_Create_Pending_Union(Clone)\n      _first_create_union_name_text \"Pokers\"", parts[2]);
            Assert.Contains("popup_instantiate_fullscreen_Union_Description(Clone)", parts[3]);
            Assert.DoesNotContain("Create_Pending_Union", parts[3]);
        }
        // the master's club leaderboards (the club's time zone information and the period's help open on the way): a
        // leaderboard made from the form (a title, a period picked a day and two days on, MTT, NLH and PLO, a 500-chip reward and
        // a membership for rank 2) shows in the manage list as announced with that period; its detail shows the form as picked
        // and the rewards of ranks 1 and 2; renamed in its edit form it
        // shows the new title in the list and the detail; deleting it empties the list; saving a template with no title is
        // refused; a titled one is saved and then listed among the club's templates with its title and total prize; opened,
        // it fills the form (a reward row added) and asks for the period, and deleted it leaves the list
        [Fact]
        public void MasterCreatesViewsEditsAndDeletesALeaderboardAndSavesATemplate()
        {
            using var server = new ServerStandIn();
            var before = System.DateTime.Now;
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _timeZoneButton", "wait 2", "click _buttonInfo", "wait 1",
                "click popup_instantiate_fullscreen_Admin_TimeZone_Info(Clone)/_closeButton", "click popup_instantiate_fullscreen_Admin_TimeZone(Clone)/_closeButton",
                "wait 1", "click _leaderboardButton", "wait 2", "click _create_button", "wait 2", "click _help_time_btn", "wait 1",
                "click popup_instantiate_layer_Leaderboard_Guide(Clone)/_closeButton", "type _title_input_field Weekly", "click _reward_chips_inputfield/_btn",
                "type _reward_chips_inputfield/_inputfield 500", "click _start_time_btn", "wait 2", "scroll _date/_view 1", "wait 1", "click _confirmButton", "wait 1",
                "click _end_time_btn", "wait 2", "scroll _date/_view 2", "wait 1", "click _confirmButton", "wait 1", "toggle _tour_types/_mtt", "toggle _game_types/_nlh",
                "toggle _game_types/_plo4", "click _reward_add_1", "wait 1", "click _reward_type_btn#2", "wait 1", "toggle _prefab(Clone)/_toggle#2",
                "click _completeButton", "wait 1", "click _reward_membership_btn", "wait 1", "toggle _prefab(Clone)/_toggle#2", "click _completeButton", "wait 1",
                "click _confirm_button", "wait 3", "screen",
                "click _list_scroll/Viewport/Content/_item(Clone)", "wait 2", "screen", "click _edit_button", "wait 2",
                "type _title_input_field Daily", "click _confirm_button", "wait 3", "screen", "click _delete_button", "wait 1", "click _yes_button", "wait 2", "screen",
                "click _create_button", "wait 2", "click _save_template_button", "wait 1", "screen",
                "type _title_input_field Monthly", "click _reward_chips_inputfield/_btn", "type _reward_chips_inputfield/_inputfield 500",
                "click _save_template_button", "wait 2", "click _template_button", "wait 2", "screen",
                "click _createButton", "wait 3", "click _reward_add_1", "wait 1", "screen",
                "click popup_instantiate_layer_Leaderboard_TimeSetting(Clone)/_closeButton", "wait 1",
                "click popup_instantiate_fullscreen_Admin_Leaderboard_Create_New(Clone)/_closeButton", "wait 1",
                "click _deleteButton", "wait 1", "click _yes_button", "wait 2", "screen"));
            var parts = screen.Split("--\n");
            Assert.Contains("_infoText \"The leaderboard has been created.\"", parts[0]);
            Assert.Matches(@"_list_scroll\s+Viewport\s+Content\s+_item\(Clone\) \[button\]\s+_title_text ""Weekly""", parts[0]);
            Assert.Contains("_announced", parts[0]);
            Assert.Contains("Popup/ClubTimeZoneInfo/Open Succeeded", parts[0]);
            Assert.Contains("Popup/ClubLeaderBoardGuide/Open Succeeded", parts[0]);
            // the form picks its start as it opens, an hour on rounded up to five minutes: the period of the clock before the run, or
            // of the clock after it (a run across the picked start's turn of the day)
            string Period(System.DateTime t) { var s = t.AddHours(1).AddMinutes((5 - t.AddHours(1).Minute % 5) % 5); return s.AddDays(1).ToString("yyyy.MM.dd") + " ~ " + s.AddDays(3).ToString("yyyy.MM.dd"); }
            string period = parts[0].Contains(Period(before)) ? Period(before) : Period(System.DateTime.Now);
            Assert.Contains("_pariod_text \"" + period + "\"", parts[0]);
            Assert.Matches(@"Leaderboard_detail\(Clone\)[\s\S]*_rank_text ""1""\s+_currency\s+_chip\s+_text ""500""[\s\S]*_title_text ""Weekly""", parts[1]);
            Assert.Matches(@"_rank_text ""2""\s+_currency\s+_membership\s+_text ""Membership 30 days""", parts[1]);
            Assert.Matches(@"_period_text """ + period + @"""\s+_tourtype_text ""MTT""\s+_gametype_text ""NLH, PLO""", parts[1]);
            Assert.Contains("_infoText \"The leaderboard has been changed.\"", parts[2]);
            Assert.Matches(@"_item\(Clone\) \[button\]\s+_title_text ""Daily""[\s\S]*Leaderboard_detail\(Clone\)[\s\S]*_title_text ""Daily""", parts[2]);
            Assert.Contains("_infoText \"The leaderboard has been deleted.\"", parts[3]);
            Assert.DoesNotContain("Leaderboard_detail", parts[3]);
            Assert.DoesNotContain("_title_text \"Daily\"", parts[3]);
            Assert.Contains("_infoText \"Enter a title for the leaderboard.\"", parts[4]);
            Assert.DoesNotContain("Leaderboard_Create_New", parts[5]);
            Assert.Contains("_titleText \"Monthly\"", parts[5]);
            Assert.Contains("_text \"500\"", parts[5]);
            Assert.Contains("popup_instantiate_layer_Leaderboard_TimeSetting(Clone)", parts[6]);
            Assert.Matches(@"Leaderboard_Create_New\(Clone\)[\s\S]*_title_input_field \[input ""Monthly""\][\s\S]*_reward_item\(Clone\)[\s\S]*_text ""500""[\s\S]*_reward_item\(Clone\)\s+_rank_text ""2""", parts[6]);
            Assert.DoesNotContain("_titleText \"Monthly\"", parts[7]);
        }
    }
}
