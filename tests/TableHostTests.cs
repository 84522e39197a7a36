using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class TableHostTests
    {
        // the club host's table options: the host of "Ring Club" sits at its NLH 1/2 table; a member sits too and
        // the table starts itself (its four hours run). The host opens the host settings from the table's menu: buy-in approval
        // turns on (the approval button shows), the table is extended by 3 hours (the table's information shows the later
        // end), a disband asked and cancelled leaves the settings open, and a disband confirmed closes them; the hand being
        // played ends (both fold on their turns) and with it the table: its result shows and its seats empty
        [Fact]
        public async Task TheHostTurnsOnApprovalExtendsTheTableAndDisbandsIt()
        {
            using var server = new ServerStandIn();
            string host = TableApprovalTests.ClubWithAGame(server, 1);
            // the host enters and sits (about 24 s in); the member sits about 33 s in
            var hostRun = Task.Run(() => StartRun.Run(server, host, TableApprovalTests.Host(
                "click Seat1/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton", "wait 22",
                "click _detail_info_popup_btn", "wait 3", "screen", "click popup_instantiate_Real_Time_Result(Clone)/_closeButton", "wait 1",
                "click _hostOptionButton", "wait 3", "screen", "click _autho", "wait 2",
                "slide _extend_table_slider 3", "click popup_instantiate_layer_TableHostSetting(Clone)/_confirmButton", "wait 3", "screen",
                "click _detail_info_popup_btn", "wait 3", "screen", "click popup_instantiate_Real_Time_Result(Clone)/_closeButton", "wait 1",
                "click _hostOptionButton", "wait 3", "click _disbandButton", "wait 1", "screen",
                "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_cancelButton", "wait 1", "screen",
                "click _disbandButton", "wait 1", "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 3", "screen",
                "click _btnFold", "wait 4", "click _btnFold", "wait 4", "click _btnFold", "wait 4", "click _btnFold", "wait 4",
                "click _btnFold", "wait 4", "click _btnFold", "wait 4", "wait 5", "screen")));
            StartRun.Run(server, StartRun.NewDataDir(), TableApprovalTests.Member(
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton", "wait 30",
                "click _btnFold", "wait 5", "click _btnFold", "wait 5", "click _btnFold", "wait 5", "click _btnFold", "wait 5", "click _btnFold",
                "wait 5", "click _btnFold", "wait 5", "click _btnFold", "wait 5", "click _btnFold", "wait 5", "click _btnFold", "wait 5"));
            var parts = (await hostRun).Split("\n--\n");
            Assert.Equal(9, parts.Length);
            // started: the table's game length (the template's four hours) runs
            Assert.Matches("_remaining_time_text \"03:5[0-9]:", parts[0]);
            // the settings as the server has them: approval off, nothing added yet
            Assert.Matches(@"TableHostSetting\(Clone\)\s+_disbandButton \[button\]\s+_autho\s+_handle_obj\s+_off_obj", parts[1]);
            Assert.Contains("_extend_table_text \"0 hour\"", parts[1]);
            Assert.DoesNotContain("_authorizationBtn", parts[1]);
            // approval on: the host's approval button shows; confirmed, the settings close and the table ends 3 hours later
            Assert.Contains("_authorizationBtn [button]", parts[2]);
            Assert.DoesNotContain("TableHostSetting(Clone)", parts[2]);
            Assert.Matches("_remaining_time_text \"06:5[0-9]:", parts[3]);
            // the disband is asked first; cancelled, the settings (approval now on) stay open
            Assert.Contains("_title_text \"Disband table\"", parts[4]);
            Assert.DoesNotContain("InGameMessageBoxPopup(Clone)", parts[5]);
            Assert.Matches(@"TableHostSetting\(Clone\)\s+_disbandButton \[button\]\s+_autho\s+_handle_obj\s+_on_obj", parts[5]);
            // confirmed, the settings close
            Assert.DoesNotContain("InGameMessageBoxPopup(Clone)", parts[6]);
            Assert.DoesNotContain("TableHostSetting(Clone)", parts[6]);
            // the hand over, the table ends: its result shows and no one sits at it any more
            Assert.Contains("Game_Result(Clone)", parts[7]);
            Assert.DoesNotContain("_textName \"Player", parts[7]);
        }

        // a club table's end (the server's game length shortened to 20 s): the host of "Ring Club" sits at its NLH 1/2
        // table, which starts itself with the house player, and leaves one of the three auto-extensions in the host settings.
        // At its end the table is extended by its game length (the table's information shows the new end; the settings none
        // left); at the next end the hand being played ends (the host folds on each turn) and with it the table: its result
        // shows and its seats empty
        [Fact]
        public void TheTableIsExtendedWhileTheHostsAutoExtensionsRemainAndThenEnds()
        {
            using var server = new ServerStandIn("--game-length", "20");
            string host = TableApprovalTests.ClubWithAGame(server, 1);
            var parts = StartRun.Run(server, host, TableApprovalTests.Host(
                "click Seat1/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton", "wait 3",
                "click _hostOptionButton", "wait 3", "screen", "slide _auto_extention_slider 1",
                "click popup_instantiate_layer_TableHostSetting(Clone)/_confirmButton", "wait 14",
                "click _detail_info_popup_btn", "wait 3", "screen", "click popup_instantiate_Real_Time_Result(Clone)/_closeButton", "wait 1",
                "click _hostOptionButton", "wait 3", "screen", "click popup_instantiate_layer_TableHostSetting(Clone)/_cancelButton", "wait 1",
                "click _btnFold", "wait 4", "click _btnFold", "wait 4", "click _btnFold", "wait 4", "click _btnFold", "wait 4",
                "click _btnFold", "wait 4", "click _btnFold", "wait 4", "wait 5", "screen")).Split("\n--\n");
            Assert.Equal(5, parts.Length);
            // the host's three auto-extensions; one is left
            Assert.Contains("_auto_extention_text \"3 times\"", parts[0]);
            // extended at its end: a new game length runs, and no auto-extension is left
            Assert.Matches("_remaining_time_text \"00:00:[01][0-9]\"", parts[1]);
            Assert.Matches(@"_auto_extention\s+_handle_obj\s+_off_obj", parts[2]);
            Assert.Contains("_auto_extention_text \"0 time\"", parts[2]);
            // at its next end the table ends: its result shows and no one sits at it any more
            Assert.Contains("Game_Result(Clone)", parts[3]);
            Assert.DoesNotContain("_textName \"Player", parts[3]);
        }

        // the club host's start-game: "Ring Club" makes a table from the operator's "NLH 1/2 Manual" template (it does
        // not start itself). The host sits and sees the start button; a member sits and no hand is dealt. The host taps
        // start: a hand is dealt (the house player joined the host) and the button is gone. The member, the big blind, leaves the
        // table while the host acts; the host folds, the member's seat folds on its turn and the house player takes the pot
        // with the member's blind in it (5.00); the member's seat empties once the hand is over
        [Fact]
        public async Task TheHostStartsATableThatDoesNotStartItself()
        {
            using var server = new ServerStandIn();
            string host = TableApprovalTests.ClubWithAGame(server, 3);
            var hostRun = Task.Run(() => StartRun.Run(server, host, TableApprovalTests.Host(
                "click Seat1/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton", "wait 22",
                "screen", "click _auto_start_obj", "wait 6", "screen", "wait 4", "click _btnFold", "wait 3", "screen", "wait 5", "screen")));
            string member = StartRun.Run(server, StartRun.NewDataDir(), TableApprovalTests.Member(
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 3", "click _max_btn", "click _confirmButton", "wait 8", "screen",
                "wait 11", "click table0/_leaveButton", "wait 1",
                "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 19"));
            var parts = (await hostRun).Split("\n--\n");
            Assert.Equal(5, parts.Length);
            // two seated and nothing dealt: the host's start button shows
            Assert.Contains("_auto_start_obj [button]", parts[0]);
            Assert.DoesNotContain("card0", parts[0]);
            Assert.DoesNotContain("card0", member);
            // started: the hole cards are dealt, the blinds posted, and the button is gone
            Assert.Contains("card0", parts[1]);
            Assert.Contains("_pot_text \"2\"", parts[1]);
            Assert.DoesNotContain("_auto_start_obj", parts[1]);
            var house = parts[2].Substring(parts[2].IndexOf("_textName \"House\""));
            house = house.Substring(0, house.IndexOf("_textName \"Player100001\""));
            Assert.Contains("_winEffect", house);
            Assert.Matches("GainChip\\s*Pot\\(Clone\\)[\\s\\S]*_pot_text \"5\"", house);
            Assert.DoesNotContain("_textName \"Player100002\"", parts[3]);
        }
    }
}
