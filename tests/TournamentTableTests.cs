using Xunit;

namespace Tests
{
    public class TournamentTableTests
    {
        // A guest redeems the welcome coupon (a stage 2 ticket), registers for the stage 2 satellite that is already running
        // and, registered, is sent to its table at once.
        private static string[] AtTheTable(params string[] more)
        {
            var all = new System.Collections.Generic.List<string>
            {
                "wait 8", "click _guest_login_button", "wait 6", "click me", "wait 2", "click _coupon_obj", "wait 1",
                "type _code_ip welcome2025", "click _confirm_btn", "wait 2", "click satellite_stage2", "wait 2", "click _normal",
                "wait 3", "click _regist_btn", "wait 2", "click _confirmButton", "wait 2", "click _complete_registration_btn", "wait 5",
            };
            all.AddRange(more);
            return all.ToArray();
        }

        private static string Table(string screen) => screen.Substring(screen.LastIndexOf("NHPLOGameTable(Clone)"));

        // A guest makes a club, creates a sit-and-go in it, registers from its information (read first) and is sent to its
        // table, against the house player.
        private static string[] AtTheClubSitAndGo(params string[] more)
        {
            System.Collections.Generic.List<string> all =
            [
                .. StartRun.GuestMakesAClub,
                "click _club_create_game_button_obj", "wait 2", "click _sng_button", "wait 2", "type _table_name_input_field Friday SNG",
                "click _create_game_button", "wait 3", "click _enter_button", "wait 3", "screen", "click _regist_btn", "wait 3",
                "click _confirmButton", "wait 3", "click _ok_button",
            ];
            all.AddRange(more);
            return all.ToArray();
        }

        // Entering a running tournament seats the player at its table with the start chips, against the house
        // player, and the first hand is dealt at the level's blinds (the player's hole cards, a Hold'em game's): the player's turn.
        // The tournament's detail, opened from the table, reads the table: the two players (their equal stacks share the
        // rank, as at the table), its level's blinds and the next ones, its first prize; its players tab lists the house
        // player too, its blinds tab the table's levels, the table's level marked. The table tab's tournament-info button
        // closes the detail and opens it again; its blinds tab, left open while the table moves up a level (after the break),
        // marks the table's new level.
        [Fact]
        public void RegisteringForARunningSatelliteSeatsThePlayerAtItsTable()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, StartRun.NewDataDir(), AtTheTable("screen", "click _detail_info_popup_btn", "wait 3", "screen",
                "click tab_players", "wait 2", "screen", "click tab_blinds", "wait 2", "screen", "click table0/tour_info", "wait 2", "screen",
                "click table0/tour_info", "wait 3", "screen", "click tab_blinds", "wait 20", "screen"))
                .Replace("\r", "").Split("RumManager");
            var table = Table(screens[^7]);
            var detail = screens[^6].Substring(screens[^6].IndexOf("SatelliteDetailPanel(Clone)"));
            Assert.Contains("_myRank \"1st\"", table);
            Assert.Contains("_play_players_left_text \"<color=#6DCA1B>1st</color> / 2\"", detail);
            Assert.Contains("_player_text \"House\"", screens[^5]);
            var marked = System.Text.RegularExpressions.Regex.Match(screens[^4], "_slected_obj\n *_level_text \"(\\d+)\"\n *_blinds_text \"([\\d,]+)/");
            Assert.Equal((100 * int.Parse(marked.Groups[1].Value)).ToString("N0"), marked.Groups[2].Value);
            // the blinds tab left open follows the table up: it marks the level the table plays now
            var later = System.Text.RegularExpressions.Regex.Match(screens[^1], "_slected_obj\n *_level_text \"(\\d+)\"\n *_blinds_text \"([\\d,]+)/");
            string now = System.Text.RegularExpressions.Regex.Match(Table(screens[^1]), "_levelTitle \"Level (\\d+)\"").Groups[1].Value;
            Assert.True(int.Parse(now) > int.Parse(marked.Groups[1].Value));
            Assert.Equal(now, later.Groups[1].Value);
            Assert.Matches("_play_1st_prize_text\n *_layout\n *noIcon\n *PlusText \"\"\n *Icon\n *Text \"Final Ticket\"", detail);
            int level = int.Parse(System.Text.RegularExpressions.Regex.Match(detail, "_level_text \"Level (\\d+)\"").Groups[1].Value);
            Assert.Contains($"<color=#1BC0CA>{100 * level} / {200 * level}</color>", detail.Substring(detail.IndexOf("_current_blind_text")));
            Assert.Contains($"<color=#1BC0CA>{100 * level + 100} / {200 * level + 200}</color>", detail.Substring(detail.IndexOf("_next_blind_text")));
            Assert.Contains("_textName \"Player100001\"\n                            _textChips \"9,900\"", table);
            Assert.Contains("_textName \"House\"\n                            _textChips \"9,800\"", table);
            Assert.Contains("_curBlinds \"100/200\"", table);
            Assert.Contains("_textAction \"<color=#FFFFFF>Fold</color>\"", table);
            Assert.Contains("pos0(Clone)", table);
            Assert.DoesNotContain("popup_instantiate_fullscreen_W_OnlineSatellite_Information(Clone)", screens[^3]);
            Assert.Contains("popup_instantiate_fullscreen_W_OnlineSatellite_Information(Clone)", screens[^2]);
        }

        // The tournament's pushes drawn at the table (level and the next one, players left, rank, prize, the next
        // break); then the player bets the pot on every street, the house calls, and the all-in knocks the house out (the
        // dealer's shuffle is seeded, so the pot is never split): the prize popup gives the player's place among the two, the
        // ticket won by its name and the player knocked out, the header the place; the me tab's tournaments list the place and
        // the hand, whose history opens.
        [Fact]
        public void TheTournamentsPushesShowAtTheTableAndItsEndGivesThePrizePopup()
        {
            using var server = new ServerStandIn("--deal-seed", "9");
            var player = StartRun.NewDataDir();
            var screen = StartRun.Run(server, player, AtTheTable("screen", "click act3", "wait 4", "click act3", "wait 4",
                "click act3", "wait 4", "click act3", "wait 10", "screen"));
            var screens = screen.Split("RumManager");
            var entered = Table(screens[^2]);
            Assert.Contains("_levelTitle \"Level 1\"", entered);
            Assert.Contains("_nextBlinds \"200/400\"", entered);
            Assert.Contains("_playersLeft \"<color=\"#FFD65A\">2</color> / 2\"", entered);
            Assert.Contains("_myRank \"1st\"", entered);
            Assert.Contains("_prize1Value \"Final Ticket\"", entered);
            Assert.Matches("_prize3Title \"Next Prize\"\r?\n *_prize3Value \"Final Ticket\"", entered);
            Assert.Contains("_nextBreak \"Next Break 00:0", entered);
            var end = Table(screens[^1]);
            var prize = end.Substring(end.IndexOf("popup_instantiate_layer_TournamentPrize(Clone)"));
            Assert.Contains("_rankTotalText \"/2\"", prize);
            Assert.Matches("_prize\r?\n *_layout\r?\n *ticket\r?\n *PlusText \"\"\r?\n *Icon\r?\n *Text \"Final Ticket\"", prize);
            Assert.Contains("_knock_out_player_count_text \"Players knocked out: <size=22>1</size>\"", prize);
            Assert.Contains("_tourTitleText \"Stage 2 Hyp...\"", prize);
            Assert.Contains("_myRank \"1st\"", end);
            // the me tab's tournaments: the place and the hand played, whose history opens
            var mine = StartRun.Run(server, player, "wait 10", "click me", "wait 1", "click btn_hand_history", "wait 3", "screen",
                "click _showHandHistoryButton", "wait 3", "screen").Replace("\r", "");
            Assert.Contains("_statusText \"1st\"\n                _myHandText \"1 hands\"", mine);
            // the row ends when the tournament ended
            Assert.Matches("_endDateText \"[A-Z][a-z]{2} \\d+, \\d{4} \\d\\d:\\d\\d\"\n *_statusText \"1st\"", mine);
            Assert.Contains("popup_instantiate_fullscreen_HandHistory(Clone)", mine);
            Assert.Contains("_textName \"Player100001\"", mine.Substring(mine.LastIndexOf("HandHistory(Clone)")));
        }

        // a club sit-and-go starts at its table (the notice of its start shows first) and, its only table, is the final
        // table: the final table's popup lists the two players and their stacks. The player bets the pot on every street
        // and (the shuffle is seeded) wins the all-in: the tournament is over, and the result popup lists the places, the
        // winner paid the pool the lobby lists: the one buy-in taken (90; the house player's seat is none).
        // The result closed, the me tab's tournaments list the prize as the result reads it and open the hand in
        // the hand history's nine seats (the sit-and-go's table size).
        [Fact]
        public void AClubSitAndGoPlaysItsFinalTableToItsResult()
        {
            using var server = new ServerStandIn("--deal-seed", "5");
            // the final table's popup is read before the registration box's OK, which enters the tournament again (the table
            // reconnects and closes its popups)
            var screen = StartRun.Run(server, StartRun.NewDataDir(), [.. AtTheClubSitAndGo()[..^1], "wait 4", "screen", "click _ok_button",
                "wait 4", "click act3", "wait 4", "click act3", "wait 4", "click act3", "wait 4", "click act3", "wait 10", "screen",
                "click popup_instantiate_layer_Game_Result(Clone)/_confirmButton", "wait 4", "click me", "wait 1", "click btn_hand_history",
                "wait 3", "click _showHandHistoryButton", "wait 3", "screen"]).Replace("\r", "");
            var screens = screen.Split("RumManager");
            Assert.Contains("Popup/MessageNotice_PreStart/Open", screen);
            var final = screens[^3].Substring(screens[^3].IndexOf("popup_instantiate_fullscreen_FinalTable(Clone)"));
            Assert.Matches("_nicknameText \"Player100001\"\\s+_chipsText \"1,000\"\\s+_bbText \"5BB\"\\s+_percentText \"50%\"", final);
            Assert.Contains("_titleText \"Friday SNG\"", final);
            var result = screens[^2].Substring(screens[^2].IndexOf("popup_instantiate_layer_Game_Result(Clone)"));
            Assert.Contains("_titleText \"Tournament result\"", result);
            Assert.Matches("_nicknameText \"Player100001\"(.|\\n)*_nicknameText \"House\"", result);
            Assert.Matches("_nicknameText \"Player100001\"\\s+_userIDText \"[^\"]*\"\\s+_prizeText \"<b>90</b>\"", result);
            Assert.Contains("_myPrizeText \"90\"", screens[^1]);
            var hand = screens[^1].Substring(screens[^1].IndexOf("popup_instantiate_fullscreen_HandHistory(Clone)"));
            Assert.Contains("_stage_no_text \"#1\"", hand);
            Assert.Matches("FullRing\n *Seat0\n[\\s\\S]*_textName \"Player100001\"\n *_textChips \"2,000\"[\\s\\S]*_textName \"House\"\n *_textChips \"0\"[\\s\\S]*Seat8\n", hand);
            Assert.Contains("_winTypeText \"Wins 2,000\"", hand);
        }

        // a club sit-and-go lost to the house player (the shuffle is seeded: the house wins the all-in) ends, as
        // a sit-and-go has no re-entry: the result popup lists the house first with the pool; the club's games no longer
        // list it.
        [Fact]
        public void AClubSitAndGoLostToTheHouseEnds()
        {
            using var server = new ServerStandIn("--deal-seed", "1");
            var player = StartRun.NewDataDir();
            var screens = StartRun.Run(server, player, AtTheClubSitAndGo("wait 4", "click act3", "wait 4", "click act3", "wait 4", "click act3",
                "wait 4", "click act3", "wait 10", "screen")).Split("RumManager");
            var result = screens[^1].Substring(screens[^1].IndexOf("popup_instantiate_layer_Game_Result(Clone)"));
            Assert.Matches("_nicknameText \"House\"\\s+_userIDText \"\"\\s+_prizeText \"<b>90</b>\"(.|\\n)*_nicknameText \"Player100001\"", result);
            var list = StartRun.Run(server, player, "wait 10", "click Enter_Club_Button#2", "wait 3", "screen");
            Assert.Contains("Lobby_Club_View(Clone)", list);
            Assert.DoesNotContain("_label \"Friday SNG\"", list);
        }

        // the information's prize pool is the buy-ins taken (none before the registration). The player folds the first
        // hand after the first level's time: the table breaks (with its count-down). The host stops its running sit-and-go
        // from the table's host settings: the stopped popup gives the prize pool shared out, and the result that follows
        // lists the players left by their stacks.
        [Fact]
        public void TheTableBreaksAndTheHostStopsItsClubSitAndGoAtTheTable()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, StartRun.NewDataDir(), AtTheClubSitAndGo("wait 7", "click _btnFold", "wait 11", "screen",
                "click _hostOptionButton", "wait 2", "click _cancelTournament", "wait 1", "click _yes_button", "wait 4", "screen",
                "click popup_instantiate_layer_InGameTournamentStoped(Clone)/_confirmButton", "wait 3", "screen")).Split("RumManager");
            Assert.Contains("_prize1Text \"0\"", screens[^4]);
            Assert.Contains("_nextBreak \"On Break\"", screens[^3]);
            // late registration ended with the first level: the table's late registration gives way to the average stack
            Assert.Contains("_lrTitle \"Avg. stack\"", screens[^3]);
            Assert.Contains("_msgText \"Break: 0m 0", screens[^3]);
            var stopped = screens[^2].Substring(screens[^2].IndexOf("popup_instantiate_layer_InGameTournamentStoped(Clone)"));
            Assert.Matches("_msg_text \"[1-9]", stopped);
            var result = screens[^1].Substring(screens[^1].IndexOf("popup_instantiate_layer_Game_Result(Clone)"));
            Assert.Contains("_nicknameText \"Player100001\"", result);
            Assert.Contains("_nicknameText \"House\"", result);
        }
    }
}
