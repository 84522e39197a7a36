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

        // Job 4: entering a running tournament seats the player at its table with the start chips, against the house
        // player, and the first hand is dealt at the level's blinds: the player's turn.
        [Fact]
        public void RegisteringForARunningSatelliteSeatsThePlayerAtItsTable()
        {
            using var server = new ServerStandIn();
            var table = Table(StartRun.Run(server, StartRun.NewDataDir(), AtTheTable("screen")));
            Assert.Contains("_textName \"Player100001\"\n                          _textChips \"9,900\"", table);
            Assert.Contains("_textName \"House\"\n                          _textChips \"9,800\"", table);
            Assert.Contains("_curBlinds \"100/200\"", table);
            Assert.Contains("_textAction \"<color=#FFFFFF>Fold</color>\"", table);
        }

        // Job 10: the tournament's pushes drawn at the table (level and the next one, players left, rank, prize, the next
        // break); then the player bets the pot on every street, the house calls, and the all-in leaves one of them out (the
        // dealer's shuffle is seeded, so the pot is never split): the prize popup gives the player's place among the two.
        [Fact]
        public void TheTournamentsPushesShowAtTheTableAndItsEndGivesThePrizePopup()
        {
            using var server = new ServerStandIn("--deal-seed", "1");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), AtTheTable("screen", "click act3", "wait 2", "click act3", "wait 2",
                "click act3", "wait 2", "click act3", "wait 10", "screen"));
            var screens = screen.Split("RumManager");
            var entered = Table(screens[^2]);
            Assert.Contains("_levelTitle \"Level 1\"", entered);
            Assert.Contains("_nextBlinds \"200/400\"", entered);
            Assert.Contains("_playersLeft \"<color=\"#FFD65A\">2</color> / 2\"", entered);
            Assert.Contains("_myRank \"1st\"", entered);
            Assert.Contains("_prize1Value \"Final Ticket\"", entered);
            Assert.Contains("_nextBreak \"Next Break 00:0", entered);
            var end = Table(screens[^1]);
            var prize = end.Substring(end.IndexOf("popup_instantiate_layer_TournamentPrize(Clone)"));
            Assert.Contains("_rankTotalText \"/2\"", prize);
            Assert.Contains("_tourTitleText \"Stage 2 Hyp...\"", prize);
        }
    }
}
