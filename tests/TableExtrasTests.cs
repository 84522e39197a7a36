using Xunit;

namespace Tests
{
    public class TableExtrasTests
    {
        // a guest enters the stand-in club's NLH 1/2 table, sits in the third seat, buys in 100.00 and checks the first hand down
        private static string[] Played(params string[] more)
        {
            var all = new System.Collections.Generic.List<string>
            {
                "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 5",
                "click _btnCheck", "wait 3", "click _btnCheck", "wait 3", "click _btnCheck", "wait 3", "click _btnCheck",
            };
            all.AddRange(more);
            return all.ToArray();
        }

        [Fact]
        public void FoldingOffersToShowTheCardsAndTheRabbitHuntOfTheFlop()
        {
            using var server = new ServerStandIn();
            // on the button in the second hand the player folds: the house wins before the flop
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Played(
                "wait 13", "click _btnFold", "wait 8", "screen", "click ShowButton", "wait 1", "screen"));
            var parts = screen.Split("RumManager");
            // the player may show both cards or either one; the three flop cards that would have come lie under covers,
            // the last one taking the tap that turns them
            var offer = parts[1].Substring(parts[1].IndexOf("_goShowCard"));
            Assert.Contains("_goHoldem\n                  ShowButton [button]", offer);
            Assert.Contains("ShowLButton [button]", offer);
            Assert.Contains("ShowRButton [button]", offer);
            var board = parts[1].Substring(parts[1].IndexOf("board0"), parts[1].IndexOf("path0") - parts[1].IndexOf("board0"));
            Assert.Equal(3, board.Split("RabbitHunt(Clone)").Length - 1);
            Assert.Contains("card2\n                    _imageLargeCard\n                    RabbitHunt(Clone)\n                      _button [button]", board);
            // shown, the offer is gone
            Assert.DoesNotContain("_goShowCard\n", parts[2]);
        }

        [Fact]
        public void TheTableInformationButtonShowsTheRealTimeResultsOfThePlayedHand()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Played("wait 4", "click _detail_info_popup_btn", "wait 2", "screen"));
            var popup = screen.Split("RumManager")[1];
            popup = popup.Substring(popup.IndexOf("popup_instantiate_Real_Time_Result(Clone)"));
            // the table, its blinds and the player's buy-in; the first hand's row names its winner and what the winner took
            Assert.Contains("_table_name_text \"NLH 1/2\"", popup);
            Assert.Contains("_blinds_text \"1/2\"", popup);
            Assert.Contains("_buyin_text \"100\"", popup);
            Assert.Contains("_stage_no_text \"#1\"", popup);
            Assert.Matches("_nickname_text \"(House|Player100001)\"\n *_win_money_text \"<color=#1DA660>\\+[24]</color>\"", popup);
            Assert.Contains("_showdownObj", popup);
        }
        [Fact]
        public void TappingTheSeatsOpensTheProfilesWithTheHandsPlayedAtTheTable()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Played("wait 6",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goPlayState", "wait 2", "screen", "click _cancelButton", "wait 1",
                "click Seat0/PlayerSeat/PlayerSeat(Clone)/_goPlayState", "wait 2", "screen"));
            var parts = screen.Split("RumManager");
            // the player's own profile: the club balance left after the buy-in, one hand played, seen to the showdown
            var mine = parts[1].Substring(parts[1].IndexOf("popup_instantiate_layer_ProfilePopup_Me(Clone)"));
            Assert.Contains("_nicname_text \"Player100001\"", mine);
            Assert.Contains("_user_chips_text \"0\"", mine);
            Assert.Contains("_total_hand_text \"1\"", mine);
            Assert.Contains("_total_wtsd_text \"100%\"", mine);
            Assert.Contains("_hand_text \"1\"", mine);
            // the house player's profile in its place
            Assert.DoesNotContain("ProfilePopup_Me(Clone)", parts[2]);
            var other = parts[2].Substring(parts[2].IndexOf("popup_instantiate_layer_ProfilePopup(Clone)"));
            Assert.Contains("_nicname_text \"House\"", other);
            Assert.Contains("_hand_text \"0\"", other);
        }
        [Fact]
        public void TheHandHistoryReplaysThePlayedHandWithItsSeatsBlindsAndPot()
        {
            // --deal-seed 12: the player raises to 8.00 before the flop (6.00 more) and bets 6.00 on it, the house calls both, then both
            // check to the showdown, which the house wins
            using var server = new ServerStandIn("--deal-seed", "12");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), new[]
            {
                "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 5",
                "click _goOriginBtn", "click _keypad/_back_pad_button", "click _keypad/8", "click _btnEnter", "wait 4",
                "type _bet_amount_inputfield 6", "wait 1", "click popup_instantiate_layer_Raise_PC(Clone)/_confirmButton", "wait 4",
                "click _btnCheck", "wait 4", "click _btnCheck", "wait 10", "click _handHistoryBtn", "wait 3", "screen",
            }).Replace("\r", "");
            var popup = screen.Split("RumManager")[1];
            popup = popup.Substring(popup.IndexOf("popup_instantiate_fullscreen_HandHistory(Clone)"));
            // the first of one hand, both players in their seats with the chips they ended with (the pot of 28.00 won by the house)
            Assert.Contains("_stage_no_text \"#1\"", popup);
            Assert.Contains("_hand_step_text \"<color=#00ff71>1</color> / 1\"", popup);
            Assert.Matches("_textName \"House\"\n *_textChips \"214\"", popup);
            Assert.Matches("_textName \"Player100001\"\n *_textChips \"86\"", popup);
            // each street's rows under its own panel: a player's name, then what was done on its side (the player's own: mine)
            string Street(string name_, string next_) => popup.Substring(popup.IndexOf("\n                    " + name_ + "\n"), popup.IndexOf("\n                    " + next_ + "\n") - popup.IndexOf("\n                    " + name_ + "\n"));
            string Row(string nick_, string side_, string action_, string amount_) => "_nickname_text \"" + nick_ + "\"\n                        btn\n                          _position_text \"\"\n                        " + side_ + "\n                          _action_text \"" + action_ + "\"" + (amount_ == null ? "" : "\n                          _amount_text \"" + amount_ + "\"");
            string blinds = Street("blinds", "preflop"), preflop = Street("preflop", "flop"), flop = Street("flop", "turn"), turn = Street("turn", "river");
            string river = popup.Substring(popup.IndexOf("\n                    river\n"), popup.IndexOf("_hand_step_text") - popup.IndexOf("\n                    river\n"));
            // the blinds, the house's small blind and the player's big blind
            Assert.Contains(Row("House", "other", "SB", "1"), blinds);
            Assert.Contains(Row("Player100001", "mine", "BB", "2"), blinds);
            // before the flop the house calls, the player raises (putting in 6.00 more) and the house calls it
            Assert.Contains(Row("House", "other", "Call", "1"), preflop);
            Assert.Contains(Row("Player100001", "mine", "Raise", "6"), preflop);
            Assert.Contains(Row("House", "other", "Call", "6"), preflop);
            Assert.DoesNotContain("Bet", preflop);
            // on the flop the player bets 6.00 and the house calls; the turn and the river are checked
            Assert.Contains(Row("Player100001", "mine", "Bet", "6"), flop);
            Assert.Contains(Row("House", "other", "Call", "6"), flop);
            Assert.DoesNotContain("Raise", flop);
            Assert.Contains(Row("Player100001", "mine", "Check", null), turn);
            Assert.Contains(Row("House", "other", "Check", null), turn);
            Assert.Contains(Row("House", "other", "Check", null), river);
            // the showdown under the river: both show their two cards, the house wins the pot with its best five
            Assert.Equal(2, river.Split("card_show(Clone)").Length - 1);
            Assert.Contains("_nickname_text \"House\"\n                        btn\n                          _position_text \"\"\n                        other\n                          cards\n                            card0\n                            card1\n", river);
            Assert.Contains("_nickname_text \"Player100001\"\n                        btn\n                          _position_text \"\"\n                        mine\n                          cards\n                            card0\n                            card1\n", river);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(river, "summary\\(Clone\\)"));
            Assert.Contains("_nickname_text \"House\"\n                        btn\n                          _position_text \"\"\n                        other\n                          wins\n                            normal\n                              _boardIndexText \"\"\n                              _winTypeText \"Wins 28\"", river);
            Assert.DoesNotContain("card_show(Clone)", turn);
            // the pot going into each street: the blinds, then 16.00 after the raise, 28.00 after the flop's bet
            Assert.Contains("_pot_preflop_text \"3\"", popup);
            Assert.Contains("_pot_flop_text \"16\"", popup);
            Assert.Contains("_pot_turn_text \"28\"", popup);
            Assert.Contains("_pot_river_text \"28\"", popup);
            // one hand: neither an earlier nor a later one to step to
            Assert.Contains("_prev_button [button off]", popup);
            Assert.Contains("_next_button [button off]", popup);
        }
        [Fact]
        public void AfterTheShowdownAnEmojiIsRecommendedAndTappingItShowsItOnThePlayersSeat()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Played("wait 4", "screen", "click emoji1", "wait 1", "screen"));
            var parts = screen.Split("RumManager");
            // three emojis to answer the hand with, none yet on a seat
            Assert.Contains("_recommand_emoji_parent_obj\n              emoji0 [button]\n              emoji1 [button]\n              emoji2 [button]", parts[1]);
            Assert.DoesNotContain("_image_script", parts[1]);
            // sent, the choice is gone and the emoji shows on the player's seat (the third) alone
            Assert.DoesNotContain("_recommand_emoji_parent_obj", parts[2]);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(parts[2], "_image_script"));
            var before = parts[2].Substring(0, parts[2].IndexOf("_image_script"));
            Assert.StartsWith(" Seat2\n", before.Substring(before.LastIndexOf(" Seat")));
        }
    }
}
