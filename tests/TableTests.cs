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
    }
}
