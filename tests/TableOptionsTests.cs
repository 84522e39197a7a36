using System.Linq;
using Xunit;

namespace Tests
{
    public class TableOptionsTests
    {
        // a guest enters the stand-in club's NLH 1/2 table, takes the third seat and buys in at 100.00
        private static readonly string[] Seated =
        {
            "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
            "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 5",
        };

        private static string[] Then(params string[] more) => Seated.Concat(more).ToArray();

        // at the heads-up table (the 4th row): one guest sits out from the multi-table tab's menu (ignored while it
        // only watches; asked while buying in, no hand is dealt: the tab says sitting out, the bottom menu offers to come back,
        // the comeback panel counts down the sit-out time), comes back from the table's comeback panel waiting for the big blind
        // (checked from the table while it sits out; the next hand deals it in as the big blind, and the choice is gone), sits
        // out from the bottom menu and checks the hand down (the choice is offered again) and leaves from the tab for the
        // club's lobby; with its seat and the house player's the table is full, so a second guest watching it (its seat's
        // sit-out time shown, no choice of its own) may join its wait list (first in line) and cancel; in line again, it is
        // called to the seat the first guest leaves
        [Fact]
        public void SittingOutKeepsThePlayerOutUntilBackLeavingClosesTheTableAndAFullTablesWatcherJoinsTheWaitList()
        {
            using var server = new ServerStandIn();
            string[] guest = { "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button" };
            var seated = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(), guest.Concat(new[]
            {
                "wait 4", "click _enter_button#4", "wait 4", "click table0/_menuButton", "click table0/_sitOutButton", "wait 1", "screen",
                "click Seat0/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click table0/_sitOutButton", "wait 1",
                "click _max_btn", "click _confirmButton", "wait 4", "screen", "click _buttonWaitForBB", "wait 1", "screen", "wait 19",
                "click _inputController/_ctrlComeback", "wait 4", "screen", "click _bottomMenu/_sitOutGo/_sitOutButton",
                "click _btnCheck", "wait 3", "click _btnCheck", "wait 3", "click _btnCheck", "wait 3", "click _btnCheck", "wait 10",
                "screen", "click table0/_leaveButton", "wait 3", "screen",
            }).ToArray()));
            var watcher = StartRun.Run(server, StartRun.NewDataDir(), guest.Concat(new[]
            {
                "wait 20", "click _enter_button#4", "wait 4", "screen", "click _join_waiting", "wait 2", "screen",
                "click _cancel_waiting", "wait 2", "screen", "click _join_waiting", "wait 43", "screen",
            }).ToArray()).Split("--\n");
            var parts = seated.Result.Split("--\n");
            Assert.Contains("_statesText \"Observing\"", parts[0]);
            Assert.DoesNotContain("_buttonWaitForBB", parts[0]);
            var tab = parts[1].Substring(parts[1].IndexOf("    table0"));
            Assert.Contains("_statesText \"Sitting Out\"", tab);
            Assert.Contains("_playGo", tab);
            Assert.Contains("_backGo\n        _backButton", tab);
            Assert.DoesNotContain("_textAction", parts[1]);
            Assert.Matches("_buttonWaitForBB \\[button\\]\n *_uncheck_obj", parts[1]);
            Assert.Contains("_ctrlComeback [button]", parts[1]);
            // the comeback panel counts down the game's sit-out time (a minute)
            Assert.True(ComebackSecs(parts[2]) < ComebackSecs(parts[1]), ComebackSecs(parts[2]) + " after " + ComebackSecs(parts[1]));
            Assert.InRange(ComebackSecs(parts[2]), 1, 59);
            Assert.Matches("_buttonWaitForBB \\[button\\]\n *_check_obj", parts[2]);
            Assert.Contains("Raise</color>", parts[3]);
            Assert.Matches("_textName \"Player10000[12]\"\n *_textChips \"98\"", parts[3]);
            Assert.DoesNotContain("_buttonWaitForBB", parts[3]);
            Assert.DoesNotContain("_ctrlComeback [button]", parts[3]);
            Assert.Contains("_sittingOutGo", parts[3]);
            Assert.Contains("_sitOutGo\n        _sitOutButton", parts[3]);
            // sitting out from the bottom menu and checking the hand down, heads-up, the player is offered to wait for the big blind again
            Assert.Matches("_buttonWaitForBB \\[button\\]\n *_uncheck_obj", parts[4]);
            Assert.Contains("_ctrlComeback [button]", parts[4]);
            Assert.Contains("Lobby_Club_View(Clone)", parts[5]);
            Assert.DoesNotContain("NHPLOGameTable(Clone)", parts[5]);
            // the watcher, opening the table while the player sits out, sees the seat's sit-out time counting and no
            // wait-for-the-big-blind box of its own
            Assert.Matches("_ctrlComeback\n *_goTimeString\n *_textTime \"00:[0-5][0-9]\"", watcher[0]);
            Assert.DoesNotContain("_textTime \"00:00\"", watcher[0]);
            Assert.DoesNotContain("_buttonWaitForBB", watcher[0]);
            Assert.Contains("_join_waiting [button]", watcher[0]);
            Assert.Contains("_cancel_waiting [button]\n              _cancel_waiting_text \"My position: 1st\"", watcher[1]);
            Assert.DoesNotContain("_join_waiting [button]", watcher[1]);
            Assert.Contains("_join_waiting [button]", watcher[2]);
            Assert.DoesNotContain("_cancel_waiting [button]", watcher[2]);
            // in line again when the player leaves: the watcher is called to the seat that emptied (its buy-in opens) and sees
            // nobody else seated there
            Assert.Contains("popup_instantiate_layer_BuyIn(Clone)", watcher[3]);
            Assert.DoesNotContain("_cancel_waiting [button]", watcher[3]);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(watcher[3], "_textName \"Player"));
        }

        // the seconds the player's own comeback panel shows left
        private static int ComebackSecs(string screen) =>
            int.Parse(System.Text.RegularExpressions.Regex.Match(screen, "_ctrlComeback \\[button\\]\n *_goTimeString\n *_textTime \"00:(\\d\\d)\"").Groups[1].Value);

        // the dealer records the hand the player folded as the big blind; back in the club (leaving the table),
        // the career (club admin) shows one game of one hand: the table, its blinds and the 2.00 lost; the PLO tab has none
        [Fact]
        public void CareerShowsTheGamePlayedAtTheTableWithItsHandsAndResult()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click _btnFold", "wait 2", "click table0/_leaveButton", "wait 1",
                "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 3",
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _careerButton", "wait 3", "screen",
                "click _tabs/plo", "wait 2", "screen"));
            var parts = screen.Split("--\n");
            var career = parts[0].Substring(parts[0].IndexOf("popup_instantiate_fullscreen_Admin_Career(Clone)"));
            Assert.Contains("_total_game_count_text \"1\"", career);
            Assert.Contains("_total_hands_count_text \"1\"", career);
            Assert.Contains("_label \"NLH 1/2\"", career);
            Assert.Contains("_game_blind_text \"1/2\"", career);
            Assert.Contains("_game_hand_text \"1 hands\"", career);
            Assert.Contains("_game_balance_text \"<color=#E42A05>-2</color>\"", career);
            Assert.DoesNotContain("_noDataPrefab(Clone)", career);
            Assert.Contains("_total_game_count_text \"0\"", parts[1]);
            Assert.Contains("_noDataPrefab(Clone)", parts[1]);
            Assert.DoesNotContain("_itemPrefab(Clone)", parts[1]);
        }

        // from the table, the multi-table bar's free slot opens the club's game list in the table (its system games tab
        // shows the tournaments' panel instead, its club games tab the list again, whose club row's arrows step to the player's
        // other club, "Heron Quay", and back); entering its
        // NLH 5/10 row opens a second table (nine seats) beside the first and the next slot offers a third; the first table's
        // tab switches back to it (its menu stays shut); choosing the open NLH 5/10 again opens no third table but says so and
        // shows it: its tab, tapped once, opens its menu; the heads-up and the private table (after its password) make four
        [Fact]
        public void ASecondTableOpensFromTheMultiTableBarAndTheTabsSwitchBetweenThem()
        {
            using var server = new ServerStandIn("--union", "Alliance");
            var screen = StartRun.Run(server, StartRun.NewDataDir(),
                "wait 8", "click _guest_login_button", "wait 6", "click btn_ok", "wait 1", "click Create_Club_Button", "wait 2",
                "click Logos/Logo3", "type _club_name_input_field Heron Quay", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _joinUnionButton", "wait 2", "click _num0",
                "click _num5", "click _num0", "click _num1", "click _ok_button", "wait 2", "click _join_button", "wait 2",
                "click _goOK/_ok_button", "click popup_instantiate_fullscreen_Admin_ClubAdmin(Clone)/_closeButton", "wait 1",
                "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
                "click table1/_addTableButton", "wait 3", "screen", "click _tabs/_plo", "wait 2", "screen", "click _tabs/_all", "wait 2",
                "click _all_filter/_off_button_obj", "wait 2", "click _stake1/_all_range_off_button", "wait 2", "screen",
                "click _all_filter/_filter_expand_obj/_reset_button", "wait 2", "click _all_filter/_filter_expand_obj/_close_button", "wait 2",
                "click _system_game_btn", "wait 2", "screen",
                "click _stage_up_btn", "wait 2", "screen", "click _club_game_btn", "wait 1",
                "click _next_btn", "wait 2", "screen", "click _club_create_game_button_obj", "wait 2", "screen",
                "click popup_instantiate_fullscreen_CreateGame(Clone)/_closeButton", "wait 1", "click _prev_btn", "wait 2", "screen",
                "click Lobby_Club_Game_List_Item(Clone)/_enter_button#2", "wait 5",
                "click table0/_menuButton", "wait 1", "screen", "click table2/_addTableButton", "wait 3",
                "click Lobby_Club_Game_List_Item(Clone)/_enter_button#2", "wait 2", "click table1/_menuButton", "wait 1", "screen",
                "click table2/_addTableButton", "wait 3", "click Lobby_Club_Game_List_Item(Clone)/_enter_button#4", "wait 5",
                "click table3/_addTableButton", "wait 3", "click Lobby_Club_Game_List_Item(Clone)/_enter_button#3", "wait 2",
                "type _password_inputfield 98", "screen", "type _password_inputfield 9876", "click _confirm_btn", "wait 2", "screen",
                "type _password_inputfield 1234", "click _confirm_btn", "wait 2", "click Lobby_Club_Game_List_Item(Clone)/_enter_button#3", "wait 5",
                "screen");
            var parts = screen.Split("--\n");
            var add = parts[0].Substring(parts[0].IndexOf("popup_instantiate_fullscreen_WB_MultiTable(Clone)"));
            Assert.Contains("_game_title_text \"NLH 5/10\"", add);
            // its club row: the first of the player's two clubs, whose back arrow is off
            Assert.Contains("_club_name_text \"Stand-in Club\"", add);
            Assert.Contains("_prev_btn [button off]\n                _next_btn [button]\n", add);
            // the add-table popup opens on its club games tab (selected), the system games panel hidden; the system tab shows that
            // panel instead and the club tab brings the club list back
            Assert.Contains("_tabs\n        _club_game_btn [button]\n          _selected\n        _system_game_btn [button]\n", add);
            Assert.DoesNotContain("_system_game_panel", add);
            // its filter row's PLO tab lists the club's PLO games (none: the filler alone), and the all tab brings NLH 5/10 back
            // (the back screen below)
            var plo = parts[1].Substring(parts[1].IndexOf("popup_instantiate_fullscreen_WB_MultiTable(Clone)"));
            Assert.Contains("Lobby_Club_Game_List_filter_Item(Clone)\n                _plo_filter\n", plo);
            Assert.Contains("_plo [button]\n                    _selected\n", plo);
            Assert.Contains("Lobby_Club_Game_List_NoData_Item(Clone)", plo);
            Assert.DoesNotContain("NLH 5/10", plo);
            // its all tab's stake filter: the off button opens the club's blinds, and 1/2 picked turns the filter's button on and
            // drops NLH 5/10 from the list (the reset button brings it back: the back screen below)
            var stake = parts[2].Substring(parts[2].IndexOf("popup_instantiate_fullscreen_WB_MultiTable(Clone)"));
            Assert.Contains("_all_filter\n                  _on_button_obj [button]\n", stake);
            Assert.Contains("_stake1\n                              _all_range_on_button [button]\n                                Text \"1/2\"", stake);
            Assert.Contains("_game_title_text \"NLH 1/2\"", stake);
            Assert.DoesNotContain("NLH 5/10", stake);
            var system = parts[3].Substring(parts[3].IndexOf("popup_instantiate_fullscreen_WB_MultiTable(Clone)"));
            Assert.Contains("\n      _system_game_panel\n        _panel\n", system);
            Assert.DoesNotContain("_club_game_panel", system);
            Assert.DoesNotContain("NLH 5/10", system);
            // its list shows the stage-1 satellites (the "my tournaments" filter starts off)
            Assert.Contains("_tour_title_text \"Stage 1 Dai...\"", system);
            Assert.Contains("_tabs\n        _club_game_btn [button]\n        _system_game_btn [button]\n          _selected\n", system);
            // it starts on stage 1 (its down button off); the up button steps it to the stage-2 satellites
            Assert.Contains("_stage_1_obj\n          _stage_down_btn [button off]\n          _stage_up_btn [button]\n", system);
            Assert.Contains("_tour_title_text \"Stage 2 Dai...\"", parts[4]);
            Assert.DoesNotContain("Stage 1 Dai...", parts[4]);
            Assert.Contains("_stage_2_obj\n          _stage_down_btn [button]\n          _stage_up_btn [button]\n", parts[4]);
            var club = parts[5].Substring(parts[5].IndexOf("popup_instantiate_fullscreen_WB_MultiTable(Clone)"));
            // the club row's on arrow: the other club (the player's own, with a logo, applying to the house union), which has no
            // games; its master's union and create buttons show, the create button opens the create-game popup, and the back
            // arrow brings the first club's games back, its row alone
            Assert.Contains("_club_name_text \"Heron Quay\"", club);
            Assert.Contains("_union_button_obj [button]\n                _club_create_game_button_obj [button]", club);
            Assert.Contains("_prev_btn [button]\n                _next_btn [button off]\n", club);
            Assert.DoesNotContain("NLH 5/10", club);
            Assert.DoesNotContain("_system_game_panel", club);
            Assert.Contains("_tabs\n        _club_game_btn [button]\n          _selected\n        _system_game_btn [button]\n", club);
            Assert.Contains("popup_instantiate_fullscreen_CreateGame(Clone)\n      _custom_panel", parts[6]);
            Assert.DoesNotContain("popup_instantiate_fullscreen_CreateGame", parts[7]);
            var back = parts[7].Substring(parts[7].IndexOf("popup_instantiate_fullscreen_WB_MultiTable(Clone)"));
            back = back.Substring(0, back.IndexOf("\n      _tabs"));
            Assert.Contains("_club_name_text \"Stand-in Club\"", back);
            Assert.Contains("_game_title_text \"NLH 5/10\"", back);
            Assert.DoesNotContain("Heron Quay", back);
            Assert.DoesNotContain("WB_MultiTable", parts[8]);
            Assert.Equal(2, parts[8].Split("NHPLOGameTable(Clone)").Length - 1);
            Assert.Contains("SixMax", parts[8]);
            Assert.Contains("FullRing", parts[8]);
            var bar = parts[8].Substring(parts[8].IndexOf("    table0"));
            Assert.Contains("table1\n      _goState", bar);
            Assert.Contains("table2\n      _goEmpty", bar);
            Assert.DoesNotContain("_menuGo", bar);
            Assert.Contains("_infoText \"You are already at this table.\"", parts[9]);
            Assert.Equal(2, parts[9].Split("NHPLOGameTable(Clone)").Length - 1);
            Assert.Contains("table1\n      _goState\n      _menuGo", parts[9]);
            Assert.Contains("table2\n      _goEmpty", parts[9]);
            // the private table's password: two digits can't be confirmed; a wrong one shows the wrong-password message
            Assert.Contains("_confirm_btn [button off]", parts[10]);
            Assert.Contains("_err2_obj", parts[11]);
            Assert.DoesNotContain("_err1_obj", parts[11]);
            // the heads-up table and, its password given, the private one make four: no slot offers another
            Assert.Equal(4, parts[12].Split("NHPLOGameTable(Clone)").Length - 1);
            var full = parts[12].Substring(parts[12].IndexOf("    table0"));
            Assert.Contains("table3\n      _goState", full);
            Assert.DoesNotContain("_goEmpty", full);
        }
    }
}
