using Xunit;

namespace Tests
{
    public class ClubsTests
    {
        private static readonly string[] GuestLobby = { "wait 8", "click _guest_login_button", "wait 6" };

        private static string[] Then(params string[] more)
        {
            var all = new string[GuestLobby.Length + more.Length];
            GuestLobby.CopyTo(all, 0);
            more.CopyTo(all, GuestLobby.Length);
            return all;
        }

        [Fact]
        public void HomeListShowsTheClubsOfTheAccountAndTheBanners()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then("screen"));
            Assert.Contains("_text \"Stand-in Club\"", screen);
            Assert.Contains("_club_id_text \"ID: 101001\"", screen);
            // the url, shop and tour banners, each one a page that reacts to a tap
            Assert.Equal(3, screen.Split("Home_Club_Banner_Scroll_Item(Clone) [button]").Length - 1);
        }

        [Fact]
        public void CreatingAClubShowsItInTheHomeListAndATakenNameIsRefused()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Create_Club_Button", "wait 2",
                "type _club_name_input_field Stand-in Club", "click _change_btn", "wait 0.5", "screen",
                "type _club_name_input_field My Club", "click _change_btn", "wait 3", "screen"));
            Assert.Contains("This club name is already in use.", screen);
            Assert.Contains("_club_name_text \"My Club\"", screen);
            Assert.Contains("_club_id_text \"(ID : 101002)\"", screen);
            Assert.Contains("_club_id_text \"ID: 101002\"", screen);
        }

        private static string[] Keys(string digits)
        {
            var all = new string[digits.Length];
            for (int i = 0; i < digits.Length; i++) all[i] = "click Key" + digits[i];
            return all;
        }

        [Fact]
        public void SearchingAClubIdOnTheKeypadFindsItAndSendsAJoinRequestAndTheOwnClubIsRefused()
        {
            using var server = new ServerStandIn();
            StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Other Club", "click _change_btn", "wait 3"));
            var steps = new System.Collections.Generic.List<string>(Then("click Search_Club_Button", "wait 2"));
            steps.AddRange(Keys("101001"));
            steps.AddRange(new[] { "click _search_club_btn", "wait 2", "screen" });
            steps.AddRange(Keys("101003"));
            steps.AddRange(new[] { "click _keypad/_back_pad_button", "click Key2", "click _search_club_btn", "wait 2", "screen",
                "click buttonJoinObj", "wait 2", "screen" });
            var screen = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            Assert.Contains("You are already a member of this club.", screen);
            Assert.Contains("_club_name_text \"Other Club\"", screen);
            Assert.Contains("_club_no_club_id_text \"101002\"", screen);
            Assert.Contains("Your request has been sent.", screen);
        }

        [Fact]
        public void EnteringAClubOpensItsLobbyWithTheClubAndItsGameRows()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then("click Enter_Club_Button", "wait 4", "screen"));
            // the view sits in the lobby layout's club view, the club header first, then a row per game
            var view = screen.Substring(screen.IndexOf("    ClubView\n      Lobby_Club_View(Clone)"));
            Assert.Contains("_club_name_text \"Stand-in Club\"", view);
            Assert.Contains("Lobby_Club_Game_List_filter_Item(Clone)", view);
            Assert.Contains("_game_title_text \"NLH 1/2\"", view);
            Assert.Contains("_game_title_text \"NLH 5/10\"", view);
            // the first row showing a lock is the private table's
            var lines = view.Split('\n');
            var locked = System.Array.FindIndex(lines, l => l.Trim() == "_private_game_yn");
            Assert.Contains("\"Private 1/2\"", System.Array.FindLast(lines[..locked], l => l.Contains("_game_title_text")));
        }

        // a new account makes "Other Club" (ID 101002), then leaves the stand-in club, so its own club is the one to enter
        private static string[] CreateOtherClubAndLeaveTheStandInClub(params string[] more)
        {
            var steps = new System.Collections.Generic.List<string>(Then(
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Other Club", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Close_Button", "wait 1",
                "click Enter_Club_Button", "wait 3", "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2",
                "click _leaveClubButton", "wait 2"));
            steps.AddRange(more);
            return steps.ToArray();
        }

        private static string[] Num(string digits)
        {
            var all = new string[digits.Length];
            for (int i = 0; i < digits.Length; i++) all[i] = "click _num" + digits[i];
            return all;
        }

        [Fact]
        public void LeavingAClubTakesItsIdAndAWrongIdIsRefused()
        {
            using var server = new ServerStandIn();
            var steps = new System.Collections.Generic.List<string>(CreateOtherClubAndLeaveTheStandInClub(Num("101002")));
            steps.AddRange(new[] { "click _ok_button", "wait 2", "screen", "click _clear_button" });
            steps.AddRange(Num("101001"));
            steps.AddRange(new[] { "click _ok_button", "wait 3", "screen" });
            var parts = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray()).Split("\nRumManager");
            Assert.Equal(3, parts.Length);
            Assert.Contains("The club ID you entered is not correct.", parts[1]);
            Assert.Contains("_club_id_text \"ID: 101001\"", parts[1]);
            Assert.Contains("You have left the club.", parts[2]);
            Assert.DoesNotContain("_club_id_text \"ID: 101001\"", parts[2]);
            Assert.Contains("_club_id_text \"ID: 101002\"", parts[2]);
        }

        [Fact]
        public void TheOwnerSeesAnApplicationApprovesItAndTheMemberListGrows()
        {
            using var server = new ServerStandIn();
            string owner = StartRun.NewDataDir();
            var steps = new System.Collections.Generic.List<string>(CreateOtherClubAndLeaveTheStandInClub(Num("101001")));
            steps.AddRange(new[] { "click _ok_button", "wait 3" });
            StartRun.Run(server, owner, steps.ToArray());
            steps = new System.Collections.Generic.List<string>(Then("click Search_Club_Button", "wait 2"));
            steps.AddRange(Keys("101002"));
            steps.AddRange(new[] { "click _search_club_btn", "wait 2", "click buttonJoinObj", "wait 2" });
            StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            var parts = StartRun.Run(server, owner, "wait 10", "click Enter_Club_Button", "wait 3", "click _member_button", "wait 3",
                "click _applicationTab", "wait 2", "screen", "click LobbyClubMemberListApplicationItem(Clone)/_approveButton", "wait 2",
                "click _autoApproveToggle", "wait 2", "screen", "click _memberTab", "wait 2", "screen").Split("\nRumManager");
            Assert.Equal(4, parts.Length);
            Assert.Contains("_userMessage \"Hello, I am Player100002. Please let me join your club.\"", parts[1]);
            Assert.Contains("_userName \"Player100002\"", parts[1]);
            Assert.Contains("_off_obj", parts[1]);
            Assert.DoesNotContain("_userName", parts[2]);
            Assert.Contains("_on_obj", parts[2]);
            Assert.Contains("_totalMemberText \"Total Members <color=#FFFFFF>2</color>\"", parts[3]);
            Assert.Contains("_nickNameText \"Player100002\"", parts[3]);
        }

        [Fact]
        public void TheOwnerKeepsAnAliasAndANoteOnAnAutoApprovedMemberAndRemovesIt()
        {
            using var server = new ServerStandIn();
            string owner = StartRun.NewDataDir();
            var steps = new System.Collections.Generic.List<string>(CreateOtherClubAndLeaveTheStandInClub(Num("101001")));
            steps.AddRange(new[] { "click _ok_button", "wait 3", "click Enter_Club_Button", "wait 3", "click _member_button", "wait 3",
                "click _applicationTab", "wait 2", "click _autoApproveToggle", "wait 2" });
            StartRun.Run(server, owner, steps.ToArray());
            steps = new System.Collections.Generic.List<string>(Then("click Search_Club_Button", "wait 2"));
            steps.AddRange(Keys("101002"));
            steps.AddRange(new[] { "click _search_club_btn", "wait 2", "click buttonJoinObj", "wait 2", "screen" });
            var joined = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            Assert.Contains("_auth_message_title_text \"Welcome to the club!\"", joined);
            var parts = StartRun.Run(server, owner, "wait 10", "click Enter_Club_Button", "wait 3", "click _member_button", "wait 3",
                "type _searchInput Player100002", "wait 2", "click _detailButton", "wait 3", "screen",
                "type _aliasInputField Bob", "type _noteInputField Plays late", "wait 1",
                "click popup_instantiate_fullscreen_Club_Member_Detail(Clone)/_closeButton", "wait 2",
                "click _detailButton", "wait 3", "screen",
                "click _removalButton", "wait 2", "click popup_instantiate_layer_Member_Removal(Clone)/_removalButton", "wait 3", "screen").Split("\nRumManager");
            Assert.Equal(4, parts.Length);
            Assert.Contains("_playerNicknameText \"Player100002\"", parts[1]);
            Assert.Contains("_aliasInputField [input \"\"]", parts[1]);
            Assert.Contains("_aliasInputField [input \"Bob\"]", parts[2]);
            Assert.Contains("_noteInputField [input \"Plays late\"]", parts[2]);
            Assert.Contains("The member has been removed from the club.", parts[3]);
            Assert.DoesNotContain("Club_Member_Detail(Clone)", parts[3]);
            Assert.Contains("_totalMemberText \"Total Members <color=#FFFFFF>0</color>\"", parts[3]);
        }
    }
}
