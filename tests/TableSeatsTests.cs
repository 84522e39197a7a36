using System.Linq;
using Xunit;

namespace Tests
{
    public class TableSeatsTests
    {
        private static readonly string[] Guest = { "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4" };

        private static string[] Steps(params string[] more) => Guest.Concat(more).ToArray();

        // a seat's name and chips: "_textName "X"" followed by its "_textChips "N"" (the last seat shown)
        private static int Chips(string screen, string name)
        {
            var m = System.Text.RegularExpressions.Regex.Matches(screen, "_textName \"" + name + "\"\\s*_textChips \"(\\d+)\"");
            Assert.True(m.Count > 0, name + " has no chips shown");
            return int.Parse(m[m.Count - 1].Groups[1].Value);
        }

        private static string From(string screen, string part) => screen.Substring(screen.IndexOf(part));

        // at NLH 1/2: the guest buys in at the 40.00 minimum (38 after the big blind); the top-up's slider moved to
        // 10 big blinds adds 20.00 of the 60.00 left; the table settings' auto top-up, turned on to fall under 50 BB and top
        // up to 50 BB, takes the last 40.00 of the balance once the hand is checked down, before the next one
        [Fact]
        public void TopUpAddsTheSlidersAmountAndAutoTopUpRefillsTheStackBetweenHands()
        {
            using var server = new ServerStandIn();
            var parts = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click _enter_button", "wait 4", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _min_btn",
                "click _confirmButton", "wait 4", "click _top_up_obj", "wait 2", "slide _sliderBuyIn 10", "wait 1", "screen",
                "click _confirmButton", "wait 2", "screen",
                "click _bottomMenu/_gameSettingButton", "wait 2", "click _autoTopUpButton", "wait 2", "click _use_toggle",
                "slide _set_a_slider 50", "slide _set_b_slider 50", "wait 1", "screen", "click _confirmButton", "wait 1",
                "click _btnCheck", "wait 4", "click _btnCheck", "wait 4", "click _btnCheck", "wait 4", "click _btnCheck", "wait 12",
                "click _top_up_obj", "wait 2", "screen")).Split("--\n");
            var topUp = From(parts[0], "popup_instantiate_layer_TopUp(Clone)");
            Assert.Contains("_textAvailableBalance \"60\"", topUp);
            Assert.Contains("_textAmountValue \"20\"", topUp);
            Assert.Contains("_confirmButton [button]", topUp);
            Assert.Equal(38, Chips(parts[0], "Player100001"));
            Assert.DoesNotContain("popup_instantiate_layer_TopUp(Clone)", parts[1]);
            Assert.Equal(58, Chips(parts[1], "Player100001"));
            var auto = From(parts[2], "popup_instantiate_layer_AutoTopUp(Clone)");
            Assert.Contains("_msg_text \"When your stack falls under 50 BB it is topped up to 50 BB before the next hand.\"", auto);
            // after the hand (the pot of 4.00 lost, split or won) the stack is topped up to 100.00 as far as the 40.00 left goes;
            // the next hand's small blind (1.00) is out of it
            int stack = Chips(parts[3], "Player100001") + 1;
            var balance = int.Parse(System.Text.RegularExpressions.Regex.Match(From(parts[3], "popup_instantiate_layer_TopUp(Clone)"), "_textAvailableBalance \"(\\d+)\"").Groups[1].Value);
            Assert.InRange(stack, 98, 100);
            Assert.True(stack == 100 || balance == 0, stack + " with " + balance + " left");
        }

        // at the straddle table (--seats-table, the 5th row): two house players sit with the guest; the guest turns
        // the bottom menu's straddle on while buying in, and as the first to act is asked to straddle 2 big blinds: it does
        // (its seat shows the straddle, the house players call it); the hand checked down, the second hand is a bomb pot.
        // A second guest watching the table sees the straddle mark on the first guest's seat, and again once it opens the
        // table anew
        [Fact]
        public void TheFirstToActStraddlesAndTheNextHandIsABombPot()
        {
            using var server = new ServerStandIn("--seats-table");
            var watching = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(),
                "wait 11", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 2", "click _enter_button#5", "wait 12",
                "screen", "click table0/_leaveButton", "wait 3", "click _enter_button#5", "wait 4", "screen"));
            var parts = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click _enter_button#5", "wait 4", "click Seat0/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2",
                "click _bottomMenu/_straddleToggle", "wait 1", "click _min_btn", "click _confirmButton", "wait 6", "screen",
                "click _straddleButton", "wait 4", "screen",
                "click _btnCheck", "wait 4", "click _btnCheck", "wait 4", "click _btnCheck", "wait 4", "click _btnCheck", "wait 12",
                "screen")).Split("--\n");
            var ask = From(parts[0], "_straddleControls");
            Assert.Matches("_straddleButton \\[button\\]\\s*_allinButton \\[button off\\]", ask);
            Assert.Contains("_straddleText \"4\"", ask);
            Assert.Equal(40, Chips(parts[0], "Player100001"));
            // the seats turned the player's to the front: the seat tapped (Seat0) is left empty, with no copy of the player
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(parts[0], "_textName \"Player100001\""));
            Assert.DoesNotContain("_bombPotAnim", parts[0]);
            Assert.DoesNotContain("_straddleControls", parts[1]);
            Assert.Equal(36, Chips(parts[1], "Player100001"));
            Assert.Equal(196, Chips(parts[1], "House"));
            Assert.Equal(196, Chips(parts[1], "House 2"));
            var mine = parts[1].Substring(parts[1].LastIndexOf("_textName \"Player100001\""));
            Assert.Contains("_straddleText \"4\"", mine.Substring(0, mine.IndexOf("_textName", 10)));
            // the bomb pot: its animation plays; the straddle's bubble went with the flop of the hand before
            Assert.Matches("_bombPotController\\s*_bombPotAnim", parts[2]);
            Assert.DoesNotContain("_straddleText \"4\"", parts[2]);
            foreach (var seen in watching.Result.Split("--\n").Take(2))
            {
                var seat = From(seen, "_textName \"Player100001\"");
                Assert.Contains("_straddleLabel", seat.IndexOf("_textName", 10) < 0 ? seat : seat.Substring(0, seat.IndexOf("_textName", 10)));
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(seen, "_straddleLabel"));
            }
        }

        // at the VPIP table (--vpip-table, the 5th row, the only one marked VPIP in the club's list): a seat tapped shows
        // the VPIP notice (20%, 10 hands); confirmed, the seat is asked for and refused, as the new player has no VPIP
        // recorded: the toast says so and no buy-in opens
        [Fact]
        public void AVpipTablesSeatShowsTheNoticeAndAPlayerUnderItsVpipIsRefused()
        {
            using var server = new ServerStandIn("--vpip-table");
            var parts = StartRun.Run(server, StartRun.NewDataDir(), Steps("screen",
                "click _enter_button#5", "wait 4", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "screen",
                "click popup_instantiate_layer_VPIPNotice(Clone)/_confirmButton", "wait 2", "screen")).Split("--\n");
            Assert.Matches("_vpip_obj\\s*_ringGameLabel\\s*_image\\s*_text \"NLH\"\\s*_satelliteText \"\"\\s*_game_title_text \"NLH 1/2 VPIP\"", parts[0]);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(parts[0], "_vpip_obj"));
            var notice = From(parts[1], "popup_instantiate_layer_VPIPNotice(Clone)");
            Assert.Contains("_Required_vip_text \"20%\"", notice);
            Assert.Contains("_hand_threshold_text \"10 hands\"", notice);
            Assert.DoesNotContain("popup_instantiate_layer_VPIPNotice(Clone)", parts[2]);
            Assert.Contains("_infoText \"This table needs a VPIP of at least 20%.\"", parts[2]);
            Assert.DoesNotContain("popup_instantiate_layer_BuyIn(Clone)", parts[2]);
        }
    }
}
