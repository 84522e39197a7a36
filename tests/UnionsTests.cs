using Xunit;

namespace Tests
{
    public class UnionsTests
    {
        // a guest makes the club "MyClub" (ID 101002) and applies to the house union (0501), which shows its club's union
        // button; the next run then cancels the application and creates the union "Pokers" (ID 0502), which the operator
        // approves at once (--approve-unions)
        private static string MasterCreatesPokers(ServerStandIn server)
        {
            string data = StartRun.NewDataDir();
            StartRun.Run(server, data, OwnClubApplyingTo("MyClub", "1"));
            StartRun.Run(server, data, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 2",
                "click _cancel_application_button", "click _panel_second_obj/_confirm_button", "click _panel_third_obj/_confirm_button", "wait 2",
                "click _union_button_obj", "wait 2", "click _create_union_button", "wait 2", "type _create_union_name_input_field Pokers",
                "click _ok_btn", "wait 3");
            return data;
        }

        // a guest makes a club of that name and applies from its admin panel to the union 050<last>
        private static string[] OwnClubApplyingTo(string club, string last) => new[]
        {
            "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1", "click Create_Club_Button", "wait 2",
            "type _club_name_input_field " + club, "click _change_btn", "wait 3",
            "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
            "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _joinUnionButton", "wait 2",
            "click _num0", "click _num5", "click _num0", "click _num" + last, "click _ok_button", "wait 2", "click _join_button", "wait 2",
        };

        // "MyClub" makes "Pokers"; "OtherClub" (ID 101003) applies to it; the master opens the union's applicants and approves it
        private static (string master, string other, string[] approve) UnionWithAnApplicant(ServerStandIn server)
        {
            string master = MasterCreatesPokers(server);
            string other = StartRun.NewDataDir();
            StartRun.Run(server, other, OwnClubApplyingTo("OtherClub", "2"));
            return (master, other, new[] { "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3",
                "click _applicationButton", "wait 3", "screen", "click _approveButton", "wait 3", "screen",
                "click popup_instantiate_layer_Applicants_Union(Clone)/_closeButton", "wait 1" });
        }

        private static string[] With(string[] first, params string[] more) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(first, more));

        // the union button of the club that created an approved union opens the union's main screen (its name,
        // ID and counts, the master club's menus with disband, not leave); its club list holds the club, whose detail
        // shows its ID and master
        [Fact]
        public void MasterOpensItsUnionsMainScreenClubListAndClubDetail()
        {
            using var server = new ServerStandIn("--union", "Alliance", "--approve-unions");
            string data = MasterCreatesPokers(server);
            var parts = StartRun.Run(server, data, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3", "screen",
                "click _membersButton", "wait 3", "screen", "click _clubDetailButton", "wait 3", "screen").Split("--\n");
            Assert.Matches(@"Union_Main\(Clone\)\s+_panel\s+_unionNameText ""Pokers""\s+_unionIDText ""ID: 0502""\s+_unionClubsCountText ""1""\s+_unionMembersCountText ""1""", parts[0]);
            Assert.Contains("_disbandButton [button]", parts[0]);
            Assert.DoesNotContain("_leaveButton", parts[0]);
            Assert.Matches(@"Club_List_Union\(Clone\)[\s\S]*_item\(Clone\)[\s\S]*_clubNameText ""MyClub""", parts[1]);
            Assert.Matches(@"Club_List_Detail_Union\(Clone\)[\s\S]*_clubNameText ""MyClub""\s+_clubIDText ""ID: 101002""[\s\S]*_clubMasterNameText ""Player100001 ", parts[2]);
        }

        // the master club's member search lists the members of the union's clubs (the master, in "MyClub"); a search
        // that matches no one empties it; the union data lists the union's clubs with their figures, and its club filter
        // offers all clubs and each club by name (choosing "MyClub" shows it in the filter)
        [Fact]
        public void MasterSearchesTheUnionsMembersAndSeesItsData()
        {
            using var server = new ServerStandIn("--union", "Alliance", "--approve-unions");
            string data = MasterCreatesPokers(server);
            var parts = StartRun.Run(server, data, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3",
                "click _membersSearchButton", "wait 3", "screen", "type _searchInput Nobody", "wait 3", "screen",
                "click popup_instantiate_fullscreen_Union_Member_Search(Clone)/_closeButton", "wait 1", "click _unionDataButton", "wait 3",
                "click _filterButton", "wait 2", "screen", "toggle _prefab(Clone)/_toggle#2", "click _completeButton", "wait 3", "screen").Split("--\n");
            Assert.Matches(@"Union_Member_Search_Item\(Clone\)[\s\S]*_textNickname ""Player100001""[\s\S]*_info1Club\s+_text ""MyClub""", parts[0]);
            Assert.DoesNotContain("Union_Member_Search_Item(Clone)", parts[1]);
            Assert.Contains("_noDataGo", parts[1]);
            Assert.Matches(@"Union_Data\(Clone\)[\s\S]*_item\(Clone\)[\s\S]*_clubNameText ""MyClub""\s+_clubMasterText ""Player100001 [\s\S]*_clubPlayerCountText ""1""", parts[2]);
            Assert.Matches(@"_fieldText ""All clubs""[\s\S]*_fieldText ""MyClub""", parts[2]);
            Assert.Contains("_filterText \"MyClub\"", parts[3]);
        }

        // the master approves the club that applied (the union then counts two clubs and lists both); on that
        // club's detail it suspends the club (the toggle turns on, the list marks it), lets it create union tables, and
        // removes it by typing its ID (a wrong ID is refused with its message): the list then holds only the master's club
        [Fact]
        public void MasterApprovesAnApplicantSuspendsItAndRemovesIt()
        {
            using var server = new ServerStandIn("--union", "Alliance", "--approve-unions");
            var (master, _, approve) = UnionWithAnApplicant(server);
            var parts = StartRun.Run(server, master, With(approve, "click _membersButton", "wait 3", "click _clubDetailButton#2", "wait 3",
                "click _suspendClubToggle", "wait 1", "click _yes_button", "wait 2", "screen",
                "click _authCreateToggle", "wait 1", "click _yes_button", "wait 2", "screen", "click _removalButton", "wait 2",
                "click _num1", "click _num0", "click _num1", "click _num0", "click _num0", "click _num9", "click _ok_button", "wait 2", "screen",
                "click _back_button", "click _back_button", "click _back_button", "click _back_button", "click _back_button", "click _back_button",
                "click _num1", "click _num0", "click _num1", "click _num0", "click _num0", "click _num3", "click _ok_button", "wait 3", "screen")).Split("--\n");
            Assert.Matches(@"Applicants_Union\(Clone\)[\s\S]*_clubNameText ""OtherClub""", parts[0]);
            Assert.Contains("_infoText \"The application has been approved.\"", parts[1]);
            Assert.Contains("_unionClubsCountText \"2\"", parts[1]);
            Assert.Contains("_infoText \"The club has been suspended.\"", parts[2]);
            Assert.Matches(@"_clubNameText ""OtherClub""[\s\S]*_suspendMarkObj[\s\S]*Club_List_Detail_Union\(Clone\)[\s\S]*_suspendClubToggle\s+_handle_obj\s+_on_obj", parts[2]);
            Assert.Contains("_infoText \"The club can now create union tables.\"", parts[3]);
            Assert.Matches(@"_authCreateToggle\s+_handle_obj\s+_on_obj", parts[3]);
            Assert.Contains("The club ID you entered is not correct.", parts[4]);
            Assert.Contains("_infoText \"The club has been removed from the union.\"", parts[5]);
            Assert.DoesNotContain("OtherClub", parts[5]);
            Assert.DoesNotContain("Club_List_Detail_Union", parts[5]);
        }

        // once the applicant is approved, the master's new leaderboard can be the union's: its clubs are
        // chosen from the union's clubs (all chosen at first); choosing only "OtherClub" shows it on the form. Then a member
        // club's master sees the union's main screen without the master club's menus, with leave; leaving with an ID that
        // is not its union's is refused, with the union's ID it leaves; the union's master then sees one club and
        // disbands the union, after which its union button opens the union description (no union)
        [Fact]
        public void MasterChoosesALeaderboardsClubsThenAMemberClubLeavesAndTheMasterDisbands()
        {
            using var server = new ServerStandIn("--union", "Alliance", "--approve-unions");
            var (master, other, approve) = UnionWithAnApplicant(server);
            var board = StartRun.Run(server, master, With(approve, "click popup_instantiate_fullscreen_Union_Main(Clone)/_closeButton", "wait 1",
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _leaderboardButton", "wait 2", "click _create_button", "wait 2",
                "click _union_on", "wait 1", "click _select_clubs_btn", "wait 3", "screen", "click _select_all_clubs_checkbtn", "wait 1",
                "click _select_checkbtn#2", "wait 1", "click popup_instantiate_fullscreen_ChooseTheClubs(Clone)/_confirm_button", "wait 2", "screen")).Split("--\n");
            Assert.Matches(@"ChooseTheClubs\(Clone\)[\s\S]*_check_obj\s+_club_image[\s\S]*_main_text ""MyClub""[\s\S]*_check_obj\s+_club_image[\s\S]*_main_text ""OtherClub""", board[2]);
            Assert.Contains("_union_leaderboard_text \"OtherClub\"", board[3]);
            Assert.DoesNotContain("ChooseTheClubs(Clone)", board[3]);
            var member = StartRun.Run(server, other, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3", "screen",
                "click _leaveButton", "wait 2", "click _num1", "click _num2", "click _num3", "click _num4", "click _ok_button", "wait 2", "screen",
                "click _back_button", "click _back_button", "click _back_button", "click _back_button",
                "click _num0", "click _num5", "click _num0", "click _num2", "click _ok_button", "wait 3", "screen").Split("--\n");
            Assert.Matches(@"_unionNameText ""Pokers""[\s\S]*_unionClubsCountText ""2""", member[0]);
            Assert.Contains("_leaveButton [button]", member[0]);
            Assert.DoesNotContain("_applicationButton", member[0]);
            Assert.DoesNotContain("_disbandButton", member[0]);
            Assert.Contains("_infoText \"The ID you entered is not the ID of your club's union.\"", member[1]);
            Assert.Contains("_infoText \"Your club has left the union.\"", member[2]);
            Assert.DoesNotContain("Union_Main(Clone)", member[2]);
            var parts = StartRun.Run(server, master, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3", "screen",
                "click _disbandButton", "wait 2", "click _num0", "click _num5", "click _num0", "click _num2", "click _ok_button", "wait 3", "screen",
                "click _union_button_obj", "wait 3", "screen").Split("--\n");
            Assert.Contains("_unionClubsCountText \"1\"", parts[0]);
            Assert.Contains("_infoText \"The union has been disbanded.\"", parts[1]);
            Assert.DoesNotContain("Union_Main(Clone)", parts[1]);
            Assert.Contains("popup_instantiate_fullscreen_Union_Description(Clone)", parts[2]);
        }
    }
}
