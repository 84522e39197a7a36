using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class TournamentExtrasTests
    {
        // A guest redeems a coupon of two stage 2 tickets, registers for the running stage 2 satellite, is sent to its table
        // and bets the pot on every street; the house calls and (the dealer's shuffle is seeded) wins the all-in.
        private static string[] KnockedOut(params string[] more)
        {
            var all = new System.Collections.Generic.List<string>
            {
                "wait 8", "click _guest_login_button", "wait 6", "click me", "wait 2", "click _coupon_obj", "wait 1",
                "type _code_ip stage2pair", "click _confirm_btn", "wait 2", "click satellite_stage2", "wait 2", "click _normal",
                "wait 3", "click _regist_btn", "wait 2", "click _confirmButton", "wait 2", "click _complete_registration_btn", "wait 5",
                "click act3", "wait 4", "click act3", "wait 4", "click act3", "wait 4", "click act3", "wait 10",
            };
            all.AddRange(more);
            return all.ToArray();
        }

        private static string Table(string screen) => screen.Substring(screen.LastIndexOf("NHPLOGameTable(Clone)"));

        // the player goes all-in and is knocked out; the tournament allows one re-entry, so the prize popup offers it,
        // the re-entry popup gives the entries used and the ticket left, and its confirm buys the re-entry with that ticket
        // and seats the player at the table again, with the start chips, against the house that kept its stack.
        [Fact]
        public void AKnockedOutPlayerReEntersTheTournament()
        {
            using var server = new ServerStandIn("--deal-seed", "1");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), KnockedOut("screen", "click _reentryButton", "wait 3",
                "screen", "click popup_instantiate_layer_ReEntry(Clone)/_confirmButton", "wait 8", "screen"));
            var screens = screen.Split("RumManager");
            var prize = screens[^3].Substring(screens[^3].IndexOf("popup_instantiate_layer_TournamentPrize(Clone)"));
            Assert.Contains("_rankText \"2\"", prize);
            Assert.Contains("_reentry_btn_obj", prize);
            var reentry = screens[^2].Substring(screens[^2].IndexOf("popup_instantiate_layer_ReEntry(Clone)"));
            Assert.Contains("_reentryInfoText \"<color=#08a555>1</color>/1\"", reentry);
            Assert.Contains("_my_tickets \"My Stage 2 Tickets: 1\"", reentry);
            var table = Table(screens[^1]).Replace("\r", "");
            Assert.Matches(new Regex("_textName \"Player100001\"\n *_textChips \"[1-9]"), table);
            Assert.Matches(new Regex("_textName \"House\"\n *_textChips \"1[0-9],"), table);
        }

        // from the lobby: the knocked-out player starts the game again; the log-in's tournament list says the player is
        // out, so the satellite's information (its detail with the table's stacks) offers to register again, which opens the satellite re-entry popup; its confirm
        // buys the re-entry with the ticket left, and the registration's "enter" seats the player at the table again.
        [Fact]
        public void AKnockedOutPlayerReEntersFromTheSatellitesInformation()
        {
            using var server = new ServerStandIn("--deal-seed", "1");
            var player = StartRun.NewDataDir();
            StartRun.Run(server, player, KnockedOut());
            var screens = StartRun.Run(server, player, "wait 10", "click satellite_stage2", "wait 2", "click _normal", "wait 3",
                "screen", "click _regist_btn", "wait 3", "screen", "click _reentry_confirm_btn", "wait 3", "screen", "click _complete_registration_btn",
                "wait 8", "screen").Split("RumManager");
            // the detail gives the stacks at the tournament's table: the house holds all the chips
            Assert.Matches("_lastest_stack_text \"[^\"]*\n20,000\"", screens[^4].Replace("\r", ""));
            var reentry = screens[^3].Substring(screens[^3].IndexOf("popup_instantiate_layer_ReEntry_W(Clone)"));
            Assert.Contains("_reentry_info_text \"<color=#08a555>1</color>/1\"", reentry);
            Assert.Contains("_my_tickets \"My Stage 2 Tickets: 1\"", reentry);
            // the registration's completion shows its confirm button, which closes it
            Assert.Matches("Tournament_Registration_W\\(Clone\\)\n *_confirmButton \\[button\\] \"Confirm\"", screens[^2].Replace("\r", ""));
            Assert.Matches(new Regex("_textName \"Player100001\"\n *_textChips \"[1-9]"), Table(screens[^1]).Replace("\r", ""));
        }
    }
}
