using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class TableFeaturesTests
    {
        // a guest enters the house club's fourth table (NLH 1/2 RIT: run it multiple times, all-in insurance and squeeze on),
        // sits in the third seat, buys in 100.00 and, as the big blind, raises all of it on the key pad; the house calls
        private static string[] AllIn(params string[] more)
        {
            var all = new System.Collections.Generic.List<string>
            {
                "wait 10", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "click _enter_button#4", "wait 4",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 5",
                "click _goOriginBtn", "click _keypad/_back_pad_button", "click _keypad/1", "click _keypad/0", "click _keypad/0", "click _btnEnter",
                "wait 3",
            };
            all.AddRange(more);
            return all.ToArray();
        }

        private static string Section(string screen, string from, string to)
        {
            int i = screen.IndexOf(from);
            Assert.True(i >= 0, from + " not on the screen");
            int j = screen.IndexOf(to, i + from.Length);
            return j < 0 ? screen.Substring(i) : screen.Substring(i, j - i);
        }

        // a seat's chips: the nick name shown on it, then its chips
        private static int Chips(string screen, string name)
        {
            var m = Regex.Match(screen, "_nickNameText \"" + name + "\"\\s*(?:.*\\n){0,12}?\\s*_textChips \"(\\d+)\"");
            Assert.True(m.Success, name + " has no chips shown");
            return int.Parse(m.Groups[1].Value);
        }

        // the table says it runs it multiple times and insures all-ins; all-in before the flop, the player is asked to
        // run it more than once and proposes twice; the house agrees, and the rest of the board is dealt twice, a row each.
        // Without a membership the throwable items stay shut. Once the run ends (--deal-seed 1: the player wins both runs),
        // the next hand is dealt and shows its main pot again. The hand history shows both boards and a win row for each.
        [Fact]
        public void AnAllInRunsTheBoardTwiceOnceTheHouseAgrees()
        {
            using var server = new ServerStandIn("--extras-table", "--deal-seed", "1");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), AllIn("screen", "click _twice_button", "wait 1.5", "screen", "wait 9.5", "screen",
                "wait 16", "screen", "click _handHistoryBtn", "wait 3", "screen"));
            var parts = screen.Split("RumManager");
            Assert.Contains("_text \"Run It Multiple Times / All-in Insurance\"", parts[1]);
            var ask = Section(parts[1], "popup_instantiate_layer_RunItMultiTime(Clone)", "_textStageNo");
            Assert.Contains("_compose_panel", ask);
            Assert.Contains("_twice_button [button]", ask);
            Assert.DoesNotContain("splashInventory", parts[1]);
            // the betting round's main pot shows while the player is asked, and gives way to the boards' own pots once they run
            Assert.Contains("_totalPot\n                _text \"200\"", parts[1]);
            Assert.DoesNotContain("_totalPot", parts[3]);
            // the house's answer shows on its seat (from a second after the tap, for a second)
            Assert.Contains("_action_text \"<b>Let's do it!</b>\"", Section(parts[2], " Seat0\n", " Seat1\n"));
            var boards = Section(parts[3], "            _rit\n", "            _aii");
            Assert.Contains("board0", boards);
            Assert.Contains("board2", boards);
            Assert.Equal(10, Regex.Matches(boards, "card[0-4]\n").Count);
            Assert.Contains("_totalPot", parts[4]);
            // the next hand waited for the boards: each seat holds what the runs paid it, less its blind
            Assert.Equal(199, Chips(parts[4], "Player100001"));
            Assert.Equal(98, Chips(parts[4], "House"));
            var history = parts[5].Substring(parts[5].IndexOf("popup_instantiate_fullscreen_HandHistory(Clone)"));
            Assert.Contains("board1\n", Section(history, "_boards\n", "blinds\n"));
            Assert.DoesNotContain("board2", Section(history, "_boards\n", "blinds\n"));
            Assert.Matches("_boardIndexText \"Board 1\"\n *_winTypeText \"Wins 100\"[\\s\\S]*_boardIndexText \"Board 2\"\n *_winTypeText \"Wins 100\"", history);
        }

        // the player declines to run it twice; on the turn the player ahead is offered insurance against the river cards
        // that beat or tie the hand (with these cards, --deal-seed 1, the player: seven outs); the all-in's cards are up and each
        // seat shows its chance on the turn (the house's 7 outs of 44 cards, 15.91%); the popup lists them and the
        // premium (an out tapped is dropped from it), the player buys it and the seat says so. The river misses the outs: the payout (none) plays and the hand
        // ends, the player winning the pot less the premium (175.00, less the next hand's small blind once it is dealt). The hand
        // history shows the insurance bought on the turn, its payout (none) on the river and the pot of 200.00 won.
        [Fact]
        public void OnTheTurnThePlayerAheadBuysInsurance()
        {
            using var server = new ServerStandIn("--extras-table", "--deal-seed", "1");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), AllIn("click _skip_button", "wait 3", "screen", "click _item_go/card0", "wait 1", "screen",
                "click _item_go/card0", "wait 1", "click _buy_button", "wait 1", "screen", "wait 20", "screen", "click _handHistoryBtn", "wait 3", "screen"));
            var parts = screen.Split("RumManager");
            var offer = Section(parts[1], "popup_instantiate_layer_AllinInsurance(Clone)", "_textStageNo");
            Assert.Contains("_select_outs_text \"Selected outs <color=#89FF3A>7</color> / 7\"", offer);
            // no out is forced (7 outs, the insurance not mandatory): no card shows the lock marker
            Assert.DoesNotContain("_force_selected_obj", offer);
            Assert.Contains("_odds_text \"4\"", offer);
            Assert.Contains("_premium_text \"25\"", offer);
            Assert.Contains("_singleText \"15.91%\"", Section(parts[1], " Seat0\n", " Seat1\n"));
            Assert.Contains("_singleText \"84.09%\"", Section(parts[1], " Seat2\n", " Seat3\n"));
            // an out tapped is dropped from the cover (tapped again, it is back)
            Assert.Contains("_select_outs_text \"Selected outs <color=#89FF3A>6</color> / 7\"", parts[2]);
            Assert.DoesNotContain("popup_instantiate_layer_AllinInsurance(Clone)", parts[3]);
            Assert.Contains("_action_text \"<b>Insured</b>\"", Section(parts[3], " Seat2\n", " Seat3\n"));
            Assert.Contains(Chips(parts[4], "Player100001"), new[] { 174, 175 });
            var history = parts[5].Substring(parts[5].IndexOf("popup_instantiate_fullscreen_HandHistory(Clone)"));
            Assert.Contains("_action_text \"Insurance\"\n                          _amount_text \"Insurance accepted\"", Section(history, "\n                    turn\n", "\n                    river\n"));
            var river = Section(history, "\n                    river\n", "_hand_step_text");
            Assert.Contains("_action_text \"Insurance\"\n                          _amount_text \"0\"", river);
            Assert.Contains("_winTypeText \"Wins 200\"", river);
        }

        // the player declines to run it twice and the insurance (--deal-seed 1: the player leads and wins); before the
        // river the player squeezes it: the card's view with its open button, the board's river face down beside it. The
        // open button turns the card up and the view closes; the river turned on the board, the pot goes to the player
        // (200.00, less the next hand's small blind once it is dealt).
        [Fact]
        public void ThePlayerSqueezesTheRiverOpenAndThePotIsPaid()
        {
            using var server = new ServerStandIn("--extras-table", "--deal-seed", "1");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), AllIn("click _skip_button", "wait 5", "click _close_btn_obj", "wait 3",
                "screen", "click _open_btn", "wait 5", "screen", "wait 12", "screen"));
            var parts = screen.Split("RumManager");
            var squeeze = Section(parts[1], "                  _squeeze\n", "                  card0\n");
            Assert.Contains("_open_btn [button]", squeeze);
            Assert.Contains("_squeeze_board_river", squeeze);
            Assert.DoesNotContain("_open_btn", parts[2]);
            Assert.DoesNotMatch("_squeeze\n", parts[2]);
            Assert.DoesNotContain("_squeeze", parts[3]);
            Assert.Contains(Chips(parts[3], "Player100001"), new[] { 199, 200 });
        }

        // the squeeze's time runs out: the game server deals the river, and its state (the last betting round) turns
        // the squeezed card up by itself; the views close and the pot is paid. With these cards (--deal-seed 6) every river
        // splits the pot: no one leads, so no insurance is offered, and the pot is split (100.00 back to the player, less the
        // next hand's small blind once it is dealt).
        [Fact]
        public void ASqueezeLeftAloneEndsWhenTheRiverIsDealt()
        {
            using var server = new ServerStandIn("--extras-table", "--deal-seed", "6");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), AllIn("click _skip_button", "wait 5", "screen", "wait 16", "screen"));
            var parts = screen.Split("RumManager");
            Assert.DoesNotContain("popup_instantiate_layer_AllinInsurance(Clone)", parts[1]);
            Assert.Contains("_open_btn [button]", parts[1]);
            Assert.DoesNotContain("_squeeze", parts[2]);
            Assert.Contains(Chips(parts[2], "Player100001"), new[] { 99, 100 });
        }

        // a membership the MEMBER30 coupon gives opens the throwable items at the table; an egg is picked and thrown at
        // the house, which spends the ticket: the items close. Before the throw, the launcher's information button opens the
        // throwables' information, whose more-info button opens the game's page.
        [Fact]
        public void AMemberThrowsAnEggAndTheTicketIsSpent()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 10", "click _guest_login_button", "wait 6",
                "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip member30", "click _confirm_btn", "wait 2",
                "click _confirmButton", "click home", "wait 3", "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 4",
                "screen", "click egg", "wait 2", "screen", "click infoButton", "wait 2", "screen", "click _moreInfoButton", "wait 1",
                "click popup_instantiate_layer_Splash_information(Clone)/_dimButton", "wait 1", "click launchButton", "wait 3", "screen");
            var parts = screen.Split("RumManager");
            Assert.Contains("splashInventory\n                bucket [button]\n                egg [button]\n                cigarette [button]\n                punch [button]", parts[1]);
            Assert.Contains("splashLauncher\n                launchButton [button]", parts[2]);
            Assert.Contains("expireText \"Expires in 10 Hands\"", parts[2]);
            Assert.Contains("popup_instantiate_layer_Splash_information(Clone)\n                  _moreInfoButton [button]", parts[3]);
            Assert.Contains("[Application.OpenURL] https://www.service.example/", screen);
            Assert.DoesNotContain("Splash_information", parts[4]);
            Assert.DoesNotContain("splashInventory", parts[4]);
            Assert.DoesNotContain("splashLauncher", parts[4]);
        }

        // seated, the player opens the chat from the table's bottom menu (the portrait entry), types a line and sends it:
        // it shows in a bubble on the player's seat and in the chat's list as the player's own; an emoji sent the same way shows
        // there instead, and in the list as the player's own too. Another player sitting at the table sees both in its chat's
        // list, under the sender's nickname.
        [Fact]
        public async System.Threading.Tasks.Task TheBottomMenusChatSendsALineToThePlayersSeat()
        {
            using var server = new ServerStandIn();
            var other = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(), "wait 10", "click _guest_login_button",
                "wait 6", "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
                "click Seat0/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _min_btn", "click _confirmButton", "wait 30",
                "click _bottomMenu/_chattingButton", "wait 3", "screen"));
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 10", "click _guest_login_button", "wait 6",
                "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 3",
                "click _bottomMenu/_chattingButton", "wait 2", "screen", "type _panel/_inputField hello table", "click _panel/_sendButton",
                "wait 2", "screen", "click chatEmoji5", "wait 2", "screen", "click _bottomMenu/_chattingButton", "wait 2", "screen");
            var parts = screen.Split("RumManager");
            var popup = Section(parts[1], "popup_instantiate_Chat_Emoji(Clone)", "_textStageNo");
            Assert.Contains("_inputField [input \"\"]", popup);
            Assert.Contains("chatEmoji29 [button]", popup);
            Assert.Contains("_action_text \"hello table\"", Section(parts[2], " Seat2\n", " Seat3\n"));
            var me = Regex.Match(Section(parts[2], " Seat2\n", " Seat3\n"), "_textName \"(Player\\d+)\"").Groups[1].Value;
            // the line in the chat's list, as the player's own (no nickname over it)
            var list = Section(parts[2], "popup_instantiate_Chat_Emoji(Clone)", "_sendButton");
            Assert.Matches("textMine\\(Clone\\)\n *_msgText \"hello table\"\n *_timeText \"\\d\\d:\\d\\d\"", list);
            Assert.DoesNotContain("textPlayer(Clone)", list);
            Assert.DoesNotContain("_nicknameText", list);
            // then an emoji from the emoji buttons: it takes the bubble's place on the seat (and the chat closes)
            Assert.DoesNotContain("popup_instantiate_Chat_Emoji(Clone)", parts[3]);
            var seat = Section(parts[3], " Seat2\n", " Seat3\n");
            Assert.Contains("_image_script", seat);
            Assert.DoesNotContain("hello table", seat);
            // opened again, the list holds the line and the emoji, both the player's own
            list = Section(parts[4], "popup_instantiate_Chat_Emoji(Clone)", "_sendButton");
            Assert.Matches("textMine\\(Clone\\)\n *_msgText \"hello table\"\n(.*\n)* *imageMine\\(Clone\\)\n *_emojiImage\n", list);
            Assert.DoesNotContain("Player(Clone)", list);
            // the other player's list: the line and the emoji under the sender's nickname
            var theirs = Section((await other).Split("RumManager")[1], "popup_instantiate_Chat_Emoji(Clone)", "_sendButton");
            Assert.Matches("textPlayer\\(Clone\\)\n(.*\n)*? *_nicknameText \"" + me + "\"\n *_msgText \"hello table\"\n", theirs);
            Assert.Matches("imagePlayer\\(Clone\\)\n(.*\n)*? *_nicknameText \"" + me + "\"\n *_emojiImage\n", theirs);
            Assert.DoesNotContain("Mine(Clone)", theirs);
        }
    }
}
