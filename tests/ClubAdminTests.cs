using Xunit;

namespace Tests
{
    public class ClubAdminTests
    {
        // a guest creates a club of its own and enters its lobby, where it is the master
        private static readonly string[] OwnClub =
        {
            "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1", "click Create_Club_Button", "wait 2",
            "type _club_name_input_field MyClub", "click _change_btn", "wait 3",
            "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
        };

        private static string[] Then(params string[] more) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(OwnClub, more));

        // job 13: the club counter lists the members with their chips; send out with nothing chosen does nothing;
        // choosing a member, send out (its pretest) and 50 on the keypad move 50 chips from the club to the member
        [Fact]
        public void CounterSendsOutChipsToAChosenMember()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Lobby_Club_View(Clone)/_bottom_btn/_cashier_button", "wait 2", "click _sendButton", "wait 1", "screen",
                "toggle _selectToggle", "click _sendButton", "wait 2", "click _num5", "click _num0", "click _ok_button", "wait 2", "screen"));
            var parts = screen.Split("--\n");
            Assert.Contains("_textChip \"100\"", parts[0]);
            Assert.DoesNotContain("Counter_SendOut", parts[0]);
            Assert.Contains("_textChip \"150\"", parts[1]);
            Assert.Contains("_clubChipsHeaderText \"Club Chips\"", parts[1]);
        }
        // job 14: the club admin of a master shows the master panel: the club's creation date (today) and its
        // all-games figures from the server (a new club: no games, no hands)
        [Fact]
        public void ClubAdminShowsTheMastersPanelWithTheClubFigures()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "screen"));
            Assert.Contains("popup_instantiate_fullscreen_Admin_ClubAdmin(Clone)", screen);
            Assert.Contains("_dateMainText \"Club Creation Date\"", screen);
            Assert.Contains("_dateText \"" + System.DateTime.Now.ToString("yyyy-MM-dd") + "\"", screen);
            Assert.Contains("_gameTitleText \"All\"", screen);
            Assert.Contains("_gameDataText \"0\"", screen);
            Assert.DoesNotContain("_playerPanel", screen);
        }
        // job 15: the master joins a union from the club admin: an ID no union has is refused; the house club's union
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
        // job 16: the master's club leaderboards: a leaderboard made from the form (a title and a 500-chip reward) shows
        // in the manage list as announced; saving a template with no title is refused; a titled one is saved and then
        // listed among the club's templates with its title and total prize
        [Fact]
        public void MasterCreatesALeaderboardAndSavesATemplate()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _leaderboardButton", "wait 2",
                "click _create_button", "wait 2", "type _title_input_field Weekly", "click _reward_chips_inputfield/_btn",
                "type _reward_chips_inputfield/_inputfield 500", "click _confirm_button", "wait 3", "screen",
                "click _create_button", "wait 2", "click _save_template_button", "wait 1", "screen",
                "type _title_input_field Monthly", "click _reward_chips_inputfield/_btn", "type _reward_chips_inputfield/_inputfield 500",
                "click _save_template_button", "wait 2", "click _template_button", "wait 2", "screen"));
            var parts = screen.Split("--\n");
            Assert.Contains("_infoText \"The leaderboard has been created.\"", parts[0]);
            Assert.Matches(@"_list_scroll\s+Viewport\s+Content\s+_item\(Clone\)\s+_title_text ""Weekly""", parts[0]);
            Assert.Contains("_announced", parts[0]);
            Assert.Contains("_infoText \"Enter a title for the leaderboard.\"", parts[1]);
            Assert.DoesNotContain("Leaderboard_Create_New", parts[2]);
            Assert.Contains("_titleText \"Monthly\"", parts[2]);
            Assert.Contains("_text \"500\"", parts[2]);
        }
    }
}
