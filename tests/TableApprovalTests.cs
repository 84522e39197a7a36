using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class TableApprovalTests
    {
        // a guest makes "Ring Club" (ID 101002), lets members in at once and makes a ring game from an operator template (the
        // first: NLH 1/2, the second: NLH 1/2 Approval, the third: NLH 1/2 Manual); returns the host's data
        internal static string ClubWithAGame(ServerStandIn server, int template)
        {
            string host = StartRun.NewDataDir();
            StartRun.Run(server, host, "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1",
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Ring Club", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
                "click _member_button", "wait 3", "click _applicationTab", "wait 2", "click _autoApproveToggle", "wait 2",
                "click _club_create_game_button_obj", "wait 2", "click _templete_tab", "wait 2",
                "click _nlh_select_toggle#" + template, "wait 1", "click start_create_button", "wait 4");
            return host;
        }

        // the host logs in again and enters Ring Club's table (the second club of the home list), about 18 s in
        internal static string[] Host(params string[] more) =>
            new[] { "wait 10", "click Enter_Club_Button#2", "wait 4", "click _enter_button", "wait 4" }.Concat(more).ToArray();

        // a second guest joins Ring Club by its ID (let in at once) and enters its table, about 29 s in
        internal static string[] Member(params string[] more) =>
            new[] { "wait 8", "click _guest_login_button", "wait 6", "click Search_Club_Button", "wait 2",
                "click Key1", "click Key0", "click Key1", "click Key0", "click Key0", "click Key2", "click _search_club_btn", "wait 2",
                "click buttonJoinObj", "wait 3", "click Enter_Club_Button#2", "wait 4", "click _enter_button", "wait 4" }.Concat(more).ToArray();

        // host approval: at the Approval table the member's sit-down is held and the request popup shows; the host's
        // tab marks a request, the host's list shows the member and the host rejects it (the member's popup closes); asked
        // again, the host approves and the member's table takes the seat and opens the buy-in, and the member buys in
        [Fact]
        public async Task AMembersBuyInWaitsForTheHostWhoRejectsItOnceThenApprovesItAndTheMemberSitsDown()
        {
            using var server = new ServerStandIn();
            var host = ClubWithAGame(server, 2);
            var hostRun = Task.Run(() => StartRun.Run(server, host, Host(
                "wait 28", "screen", "click _authorizationBtn", "wait 3", "screen",
                "click _item(Clone)/_rejectButton", "wait 2", "screen",
                "wait 23", "click _authorizationBtn", "wait 3", "click _item(Clone)/_acceptButton", "wait 2", "screen")));
            var parts = StartRun.Run(server, StartRun.NewDataDir(), Member(
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 4", "screen",
                "wait 28", "screen", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 4", "screen",
                "wait 23", "screen", "click _max_btn", "click _confirmButton", "wait 5", "screen")).Split("\n--\n");
            var hostParts = (await hostRun).Split("\n--\n");
            Assert.Equal(6, parts.Length);
            Assert.Equal(5, hostParts.Length);
            // held: the request popup, no buy-in
            Assert.Contains("popup_instantiate_Buyin_Authorization_Request(Clone)", parts[0]);
            Assert.DoesNotContain("popup_instantiate_layer_BuyIn(Clone)", parts[0]);
            // the host's tab marks a request; its list names the member
            Assert.Contains("_authorizationBtn [button]\n    _authorizationExclamationObj", hostParts[0]);
            var list = hostParts[1].Substring(hostParts[1].IndexOf("popup_instantiate_Buyin_Authorization(Clone)"));
            Assert.Contains("_nicknameText \"Player100002\"", list);
            // rejected: the host is told, the member's request popup is gone and no buy-in opens; asked again, the popup is back
            Assert.Contains("The buy-in request has been rejected.", hostParts[2]);
            Assert.DoesNotContain("popup_instantiate_Buyin_Authorization(Clone)", hostParts[2]);
            Assert.DoesNotContain("Buyin_Authorization_Request(Clone)", parts[1]);
            Assert.DoesNotContain("popup_instantiate_layer_BuyIn(Clone)", parts[1]);
            Assert.Contains("popup_instantiate_Buyin_Authorization_Request(Clone)", parts[2]);
            // approved: the member's table takes the seat and asks for the buy-in; bought in, the member plays
            Assert.Contains("The buy-in request has been approved.", hostParts[3]);
            Assert.DoesNotContain("Buyin_Authorization_Request(Clone)", parts[3]);
            Assert.Contains("popup_instantiate_layer_BuyIn(Clone)", parts[3]);
            Assert.DoesNotContain("popup_instantiate_layer_BuyIn(Clone)", parts[4]);
            Assert.Contains("_textName \"Player100002\"\n                            _textChips", parts[4]);
        }

        // a club MTT made with buy-in approval on (the creation form's switch): a member's registration is held (the
        // approval's cancel shows) and the member withdraws it; asked again, the host's information marks the request, its list
        // names the member and the host rejects it: the member's registration is gone; asked a third time, the host approves and
        // the member is registered (one entry, its unregister shows) and the member's club view reads its club chips less the
        // buy-in (100 less 90 + 10)
        [Fact]
        public async Task AMembersTournamentRegistrationWaitsForTheHostWhoRejectsItThenApprovesIt()
        {
            using var server = new ServerStandIn();
            string host = StartRun.NewDataDir(), member = StartRun.NewDataDir();
            StartRun.Run(server, host, [.. StartRun.GuestMakesAClub, "click _member_button", "wait 3", "click _applicationTab", "wait 2",
                "click _autoApproveToggle", "wait 2", .. StartRun.OwnerMakesAnMtt[..^2], "click _mtt_panel/_authorized_register", .. StartRun.OwnerMakesAnMtt[^2..]]);
            StartRun.Run(server, member, StartRun.GuestAsksToJoinClub101002);
            var hostRun = Task.Run(() => StartRun.Run(server, host, "wait 10", "click Enter_Club_Button#2", "wait 4", "click _enter_button",
                "wait 24", "click _autho_btn_obj", "wait 3", "screen", "click _item(Clone)/_rejectButton", "wait 2", "screen",
                "wait 20", "click _autho_btn_obj", "wait 3", "click _item(Clone)/_acceptButton", "wait 2", "screen"));
            var parts = StartRun.Run(server, member, "wait 10", "click Enter_Club_Button#2", "wait 4", "click _enter_button", "wait 3",
                "click _regist_btn", "wait 3", "click _confirmButton", "wait 3", "screen", "click _unreg_autho_btn", "wait 3", "screen",
                "click _regist_btn", "wait 3", "click _confirmButton", "wait 23", "screen",
                "click _regist_btn", "wait 3", "click _confirmButton", "wait 25", "screen").Split("\n--\n");
            var hostParts = (await hostRun).Split("\n--\n");
            Assert.Equal(5, parts.Length);
            Assert.Equal(4, hostParts.Length);
            // held, then withdrawn
            Assert.Contains("_unreg_autho_btn [button]", parts[0]);
            Assert.DoesNotContain("_regist_btn [button]", parts[0]);
            Assert.Contains("_regist_btn [button]", parts[1]);
            Assert.DoesNotContain("_unreg_autho_btn [button]", parts[1]);
            // the host's information marks the request and its list names the member; rejected, the member may ask again
            Assert.Contains("_autho_btn_obj [button]\n      _autho_exclamation_mark_obj", hostParts[0]);
            Assert.Contains("_nicknameText \"Player100002\"", hostParts[0].Substring(hostParts[0].IndexOf("popup_instantiate_Buyin_Authorization(Clone)")));
            Assert.Contains("The buy-in request has been rejected.", hostParts[1]);
            Assert.Contains("_regist_btn [button]", parts[2]);
            Assert.DoesNotContain("_unreg_autho_btn [button]", parts[2]);
            // approved: registered, one entry
            Assert.Contains("The buy-in request has been approved.", hostParts[2]);
            Assert.Contains("_unreg_btn [button]", parts[3]);
            Assert.Contains("_entries_text \"1\"", parts[3]);
            Assert.Contains("_my_club_chips_text \"0\"", parts[3]);
        }

        // the seat block Seat2 of a screen (up to Seat3)
        private static string Seat2(string screen)
        {
            int from = screen.IndexOf("Seat2\n");
            return screen.Substring(from, screen.IndexOf("Seat3\n", from) - from);
        }

        // kick-out: the member sits and buys in; the host taps the member's seat, kicks the member out from the profile
        // and confirms; the member is told and, confirming, leaves the table for the club's lobby; the host sees the seat free
        [Fact]
        public async Task TheHostKicksASeatedMemberOutWhoIsToldAndLeavesTheTable()
        {
            using var server = new ServerStandIn();
            var host = ClubWithAGame(server, 1);
            var hostRun = Task.Run(() => StartRun.Run(server, host, Host(
                "wait 28", "screen", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goPlayState", "wait 2",
                "click popup_instantiate_layer_ProfilePopup(Clone)/_confirmButton", "wait 8", "screen",
                "click popup_instantiate_layer_KickOut(Clone)/_confirmButton", "wait 6", "screen")));
            var parts = StartRun.Run(server, StartRun.NewDataDir(), Member(
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton",
                "wait 40", "screen", "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 3", "screen")).Split("\n--\n");
            var hostParts = (await hostRun).Split("\n--\n");
            Assert.Equal(3, parts.Length);
            Assert.Equal(4, hostParts.Length);
            Assert.DoesNotContain("_goEmptyState", Seat2(hostParts[0]));
            Assert.Contains("_nickname_text \"Player100002\"", hostParts[1].Substring(hostParts[1].IndexOf("popup_instantiate_layer_KickOut(Clone)")));
            // the member is told, and confirming leaves the table
            var box = parts[0].Substring(parts[0].IndexOf("popup_instantiate_layer_InGameMessageBoxPopup(Clone)"));
            Assert.Contains("_msg_text \"You have been removed from the table by the host.\"", box);
            Assert.DoesNotContain("NHPLOGameTable(Clone)", parts[1]);
            Assert.Contains("Lobby_Club_View(Clone)", parts[1]);
            // the host's table frees the seat
            Assert.DoesNotContain("popup_instantiate_layer_KickOut(Clone)", hostParts[2]);
            Assert.Contains("_goEmptyState [button]", Seat2(hostParts[2]));
        }
    }
}
