using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class TableTests
    {
        // a guest reaches the lobby, enters the stand-in club and taps the first game row's enter button (NLH 1/2, six seats)
        private static readonly string[] AtTheTable =
        {
            "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
        };

        private static string[] Then(params string[] more)
        {
            var all = new string[AtTheTable.Length + more.Length];
            AtTheTable.CopyTo(all, 0);
            more.CopyTo(all, AtTheTable.Length);
            return all;
        }

        private static int Count(string text, string part) => text.Split(part).Length - 1;

        [Fact]
        public void EnteringARingTableDrawsTheTableWithItsSeatsInPlaceOfTheLobby()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then("screen"));
            // the club's lobby gives way to the table, drawn with the six seats of its ring size, all empty
            Assert.DoesNotContain("Lobby_Club_View(Clone)", screen);
            var table = screen.Substring(screen.IndexOf("NHPLOGameTable(Clone)"));
            Assert.Contains("SixMax", table);
            Assert.Equal(6, Count(table, "PlayerSeat(Clone)"));
            Assert.Equal(6, Count(table, "_goEmptyState [button]"));
            // the table's tab says the player watches: the game server let the player in
            Assert.Contains("_statesText \"Observing\"", screen);
        }

        // the player sits in the third seat and buys in at the most the balance allows (100.00 of the club's chips)
        private static readonly string[] SitAndBuyIn =
        {
            "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "screen", "click _max_btn", "click _confirmButton", "wait 5",
        };

        private static string[] Seated(params string[] more)
        {
            var all = new System.Collections.Generic.List<string>(Then(SitAndBuyIn));
            all.AddRange(more);
            return all.ToArray();
        }

        // a seat's name and chips: "_textName "X"" followed by its "_textChips "N""
        private static int Chips(string screen, string name)
        {
            var m = System.Text.RegularExpressions.Regex.Match(screen, "_textName \"" + name + "\"\\s*_textChips \"(\\d+)\"");
            Assert.True(m.Success, name + " has no chips shown");
            return int.Parse(m.Groups[1].Value);
        }

        [Fact]
        public void TakingASeatOpensTheBuyInWithTheTablesLimitsAndBuyingInDealsThePlayerIn()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Seated("screen", "click _top_up_obj", "wait 2", "screen"));
            var parts = screen.Split("RumManager");
            // the buy-in: the table's 40.00 minimum, its 200.00 maximum held to the club balance of 100.00, the 1/2 blinds
            var buyIn = parts[1].Substring(parts[1].IndexOf("popup_instantiate_layer_BuyIn(Clone)"));
            Assert.Contains("_textTitle \"Buy-in\"", buyIn);
            Assert.Contains("_textMinBuyIn \"40\"", buyIn);
            Assert.Contains("_textMaxBuyIn \"100\"", buyIn);
            Assert.Contains("_textAvailableBalance \"100\"", buyIn);
            Assert.Contains("1 / 2", buyIn);
            // bought in, the popup is gone and the house player's table deals a hand: the big blind's turn, check or raise
            Assert.DoesNotContain("popup_instantiate_layer_BuyIn(Clone)", parts[2]);
            Assert.Contains("_btnCheck [button]\n                  _textAction \"<color=#FFFFFF>Check</color>\"", parts[2]);
            Assert.Contains("_textAction \"<color=#FFFFFF>Raise</color>\"", parts[2]);
            // the seats show who sits there and their chips: the player's 100.00 less the big blind, the house's 200.00
            // less the small blind and the call
            Assert.Equal(98, Chips(parts[2], "Player100001"));
            Assert.Equal(198, Chips(parts[2], "House"));
            // a top-up with the whole club balance already at the table: nothing left, the popup says so and can't confirm
            var topUp = parts[3].Substring(parts[3].IndexOf("popup_instantiate_layer_TopUp(Clone)"));
            Assert.Contains("_textAvailableBalance \"0\"", topUp);
            Assert.Contains("Insufficient balance.", topUp);
            Assert.Contains("_confirmButton [button off]", topUp);
        }

        [Fact]
        public void PlayingAHandRaisesBetsChecksDownToTheShowdownAndFoldsTheNext()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Seated(
                // as the big blind, raise to 10 on the key pad; the house calls
                "click _goOriginBtn", "click _keypad/_back_pad_button", "click _keypad/1", "click _keypad/0", "click _btnEnter", "wait 4", "screen",
                // on the flop type a bet of 10 and confirm it in the raise popup; the house calls
                "type _bet_amount_inputfield 10", "wait 1", "screen", "click popup_instantiate_layer_Raise_PC(Clone)/_confirmButton", "wait 4",
                // on the turn bet half the pot (20) with the second bet button; the house calls
                "click act1", "wait 4", "screen",
                // check the river to the showdown; the next hand deals the player the button
                "click _btnCheck", "wait 4", "screen", "wait 9", "screen",
                "click _btnFold", "wait 5", "screen",
                // the player's own profile: the hands played at this table and overall
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goPlayState", "wait 3", "screen"));
            var parts = screen.Split("RumManager");
            Assert.Equal(90, Chips(parts[2], "Player100001"));
            Assert.Equal(190, Chips(parts[2], "House"));
            // the flop: no bet yet, so check or bet; the raise and the call are in the pot
            Assert.Contains("_textAction \"<color=#FFFFFF>Bet</color>\"", parts[2]);
            Assert.DoesNotContain("Raise</color>", parts[2]);
            Assert.Contains("_totalPot\n                _text \"20\"", parts[2]);
            var popup = parts[3].Substring(parts[3].IndexOf("popup_instantiate_layer_Raise_PC(Clone)"));
            Assert.Contains("_btn_msg_text \"Bet 10\"", popup);
            Assert.Equal(60, Chips(parts[4], "Player100001"));
            Assert.Equal(160, Chips(parts[4], "House"));
            // the river: the pot label is the pot, the turn's bets moved into it, none left in front of the seats
            Assert.Contains("_totalPot\n                _text \"80\"", parts[4]);
            Assert.Equal(5, Regex.Matches(Board(parts[4]), "card\\d\n").Count);
            Assert.DoesNotContain("_pot_obj\n                        _pot_text", parts[4]);
            // the showdown: both hands turn up and the better one (both, split) shows it won
            Assert.Contains("_winEffect", parts[5]);
            // the pot of 80 went to the better hand (or was split), then the blinds of the next hand (1 from the player on
            // the button, 2 from the house): fold, call the big blind or raise; the last hand's board is gone
            int mine = Chips(parts[6], "Player100001"), house = Chips(parts[6], "House");
            Assert.Contains(mine, new[] { 59, 99, 139 });
            Assert.Equal(297, mine + house);
            Assert.Contains("_btnCall [button]\n                  _textAction \"<color=#FFFFFF>Call</color>\"", parts[6]);
            Assert.Contains("_textAction \"<color=#FFFFFF>Fold</color>\"", parts[6]);
            Assert.Contains("_textAction \"<color=#FFFFFF>Raise</color>\"", parts[6]);
            Assert.DoesNotContain("card0", Board(parts[6]));
            Assert.Contains("_totalPot\n                _text \"3\"", parts[6]);
            // folded, the house takes the blinds (its uncalled big blind back, then the pot) once the pot is paid
            Assert.Equal(mine, Chips(parts[7], "Player100001"));
            Assert.Equal(house + 3, Chips(parts[7], "House"));
            // two hands, one raised before the flop and its flop bet first: a continuation bet
            var profile = parts[8].Substring(parts[8].IndexOf("popup_instantiate_layer_ProfilePopup_Me(Clone)"));
            Assert.Contains("_total_hand_text \"2\"", profile);
            Assert.Contains("_total_per_text \"50%\"", profile);
            Assert.Contains("_total_cbet_text \"100%\"", profile);
            Assert.Matches("\n *_hand_text \"2\"", profile);
            Assert.Matches("\n *_per_text \"50%\"", profile);
        }

        // the table's community cards: what lies between the card controller and the chips
        private static string Board(string screen)
        {
            int i = screen.IndexOf("_communityCardController");
            return screen.Substring(i, screen.IndexOf("_chipsController", i) - i);
        }

        // a seat of the table as the screen shows it: from the seat to its speech bubble
        private static string SeatOf(string screen, int seat)
        {
            int i = screen.IndexOf("Seat" + seat + "\n", screen.IndexOf("NHPLOGameTable(Clone)"));
            return screen.Substring(i, screen.IndexOf("ChatEmoji", i) - i);
        }

        // at PLO Hi-Lo 1/2 (--plo-sho-tables, the 4th row; --deal-seed 18 deals the house Kc Td 2c Kd and the player
        // Ac 5d 6d As, the board 6h 9c 8d 9d 3d): each seat holds four cards; on the flop the player's hand is named under the
        // seat (a pair of aces, no low); checked down, the house's king-high flush takes the high half of the pot of
        // 4.00 and the player's 8-6-5-3-A the low half: the high winner's seat lights up, then the low's;
        // the hand history and the real-time results name the house the high winner and the player the low
        [Fact]
        public void AnOmahaHiLoHandDealsFourCardsEachAndSplitsThePotBetweenTheHighAndTheLowHand()
        {
            using var server = new ServerStandIn("--plo-sho-tables", "--deal-seed", "18");
            var steps = new System.Collections.Generic.List<string>(AtTheTable);
            steps[steps.IndexOf("click _enter_button")] = "click _enter_button#4";
            steps.AddRange(SitAndBuyIn);
            steps.AddRange(new[] { "screen", "click _btnCheck", "wait 3", "screen", "click _btnCheck", "wait 3", "click _btnCheck", "wait 3", "click _btnCheck" });
            for (int i = 0; i < 9; i++) steps.AddRange(new[] { "wait 1", "screen" });
            steps.AddRange(new[] { "click _handHistoryBtn", "wait 3", "screen", "click _closeButton", "wait 1", "click _detail_info_popup_btn", "wait 2", "screen" });
            var all = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray()).Split("RumManager");
            var parts = all.Take(all.Length - 2).ToArray();
            Assert.Equal(4, Regex.Matches(SeatOf(parts[2], 0), "card\\d\n").Count);
            Assert.Equal(4, Regex.Matches(SeatOf(parts[2], 2), "card\\d\n").Count);
            Assert.Contains("_hand_text \"One pair, As\nNo low\"", SeatOf(parts[3], 2));
            // the seats light up in turn: the house's (high) first, the player's (low) last; the player's hands read high, then low
            var lit = Enumerable.Range(3, parts.Length - 3).Select(k => (SeatOf(parts[k], 0).Contains("_winEffect") ? "H" : "") + (SeatOf(parts[k], 2).Contains("_winEffect") ? "L" : ""))
                .Where(x => x != "").ToList();
            Assert.Equal("H", lit[0]);
            Assert.Equal("L", lit[lit.Count - 1]);
            Assert.Contains("_text \"Flush, 9 high\nLow: 8-6-5-3-A\"", SeatOf(parts[parts.Length - 1], 2));
            // each took back the 2.00 put in
            Assert.Equal(100, Chips(parts[parts.Length - 1], "Player100001"));
            Assert.Equal(200, Chips(parts[parts.Length - 1], "House"));
            var history = all[all.Length - 2].Substring(all[all.Length - 2].IndexOf("\n                    river\n"));
            Assert.Matches("_nickname_text \"House\"\n(.*\n){3} *wins\n *hilo\n.*\n *_winTypeText \"High wins\"\n(.*\n){7} *_moneyText \"2\"", history);
            Assert.Matches("_nickname_text \"Player100001\"\n(.*\n){3} *wins\n *hilo\n.*\n *_winTypeText \"Low wins\"\n(.*\n){7} *_moneyText \"2\"", history);
            var results = all[all.Length - 1].Substring(all[all.Length - 1].IndexOf("popup_instantiate_Real_Time_Result(Clone)"));
            Assert.Matches("_nickname_text \"House\"\n.*\n *_winHigh\n", results);
            Assert.Matches("_nickname_text \"Player100001\"\n.*\n *_winLow\n", results);
        }

        // at PLO Hi-Lo 1/2 (--deal-seed 20 deals the house Qh Jd Jc 6c and the player 7d 3h 2h Qc, the board Ts Ah 8s Ac 4h):
        // bought in at the least, the player raises, bets and goes all-in on the turn; the house calls and the cards turn up. The
        // house wins every high, 10 of the 40 rivers give the player a low: each seat's chance counts the low half of each board,
        // 75% / 25% on the turn, 50% / 50% on the river (the house's high and the player's 8-4-3-2-A split the pot). The table is
        // reached through the lobby's filters: the all tab's 1/2 keeps 6+ 1/2, the PLO tab's PLO5 drops the PLO4
        // hi-lo table and PLO4 Hi-Lo brings it back, alone
        [Fact]
        public void AHiLoAllInsChancesCountTheLowHalfOfEachBoard()
        {
            using var server = new ServerStandIn("--plo-sho-tables", "--deal-seed", "20");
            var steps = new System.Collections.Generic.List<string>(AtTheTable);
            steps.InsertRange(steps.IndexOf("click _enter_button"), new[] { "click _all_filter/_off_button_obj", "wait 3",
                "click _stake1/_all_range_off_button", "wait 3", "screen", "click _tabs/_plo", "wait 3", "click _plo_filter/_off_button_obj",
                "wait 3", "click _plo5_off_button", "wait 3", "screen", "click _plo4_hl_off_button", "wait 3" });
            steps.AddRange(new[] { "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _min_btn", "click _confirmButton", "wait 5" });
            foreach (var bet in new[] { "25", "50", "100" })
                steps.AddRange(new[] { "type _bet_amount_inputfield " + bet, "wait 1", "click popup_instantiate_layer_Raise_PC(Clone)/_confirmButton", "wait 4" });
            steps.RemoveAt(steps.Count - 1);
            for (int i = 0; i < 20; i++) steps.AddRange(new[] { "wait 0.3", "screen" });
            var screen = StartRun.Run(server, StartRun.NewDataDir(), steps.ToArray());
            Assert.Contains("_game_title_text \"6+ 1/2\"", screen.Split("--\n")[0]);
            Assert.DoesNotContain("PLO Hi-Lo 1/2", screen.Split("--\n")[1]);
            var parts = screen.Split("RumManager").Where(p => p.Contains("_singleText")).ToList();
            string Chances(string part) => Regex.Match(SeatOf(part, 0), "_singleText \"(.*)\"").Groups[1].Value + " / " + Regex.Match(SeatOf(part, 2), "_singleText \"(.*)\"").Groups[1].Value;
            Assert.Equal("75% / 25%", Chances(parts[0]));
            Assert.Equal("50% / 50%", Chances(parts[parts.Count - 1]));
        }

        [Fact]
        public void TheTurnsClockChecksForAnIdlePlayerAndTheTimeBankGivesMoreTime()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Seated(
                // the big blind's turn runs 15 seconds; the player does nothing. On the flop the time bank button shows halfway
                // through the turn; tapped (before the screen, whose printing takes time), the bank starts when the clock runs out
                "wait 23", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goPlayState/_timeBankBtn", "screen", "wait 9", "screen",
                // leaving in the middle of the hand asks first (the seat plays in the hand)
                "click table0/_leaveButton", "wait 1", "screen"));
            var parts = screen.Split("RumManager");
            // timed out, the player checked: the blinds stay as they were and the flop comes to the player (check or bet)
            Assert.Equal(98, Chips(parts[2], "Player100001"));
            Assert.Equal(198, Chips(parts[2], "House"));
            Assert.Contains("_textAction \"<color=#FFFFFF>Bet</color>\"", parts[2]);
            // the time bank runs: its button pressed, counting down from 30, the clock red, and the turn still the player's
            var mine = parts[3].Substring(parts[3].IndexOf("Seat2\n"));
            Assert.Matches("_timeBankBtn \\[button\\]\\s*_pressed_obj\\s*_time_text \"([12]?\\d|30)\"", mine);
            Assert.Contains("_barRed", mine);
            Assert.Contains("_textAction \"<color=#FFFFFF>Bet</color>\"", parts[3]);
            Assert.Contains("popup_instantiate_layer_InGameMessageBoxPopup(Clone)\n                  _title_text \"Leave Table\"\n                  _msg_text \"Do you want to leave the table?\"", parts[4]);
        }
    }
}
