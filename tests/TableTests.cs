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

        [Fact]
        public void TakingASeatOpensTheBuyInWithTheTablesLimitsAndBuyingInDealsThePlayerIn()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Seated("screen"));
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
        }

        [Fact]
        public void PlayingAHandChecksItDownToTheShowdownAndTheNextHandComes()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Seated(
                "click _btnCheck", "wait 3", "screen", "click _btnCheck", "wait 3", "click _btnCheck", "wait 3", "click _btnCheck", "wait 8", "screen"));
            var parts = screen.Split("RumManager");
            // checked as the big blind, the flop is dealt and the player acts first: no bet yet, so check or bet
            Assert.Contains("_textAction \"<color=#FFFFFF>Bet</color>\"", parts[2]);
            Assert.DoesNotContain("Raise</color>", parts[2]);
            // checked down through turn and river, the pot goes to the better hand and the next hand is dealt with the
            // player on the button: fold, call the big blind or raise
            Assert.Contains("_btnCall [button]\n                  _textAction \"<color=#FFFFFF>Call</color>\"", parts[3]);
            Assert.Contains("_textAction \"<color=#FFFFFF>Fold</color>\"", parts[3]);
            Assert.Contains("_textAction \"<color=#FFFFFF>Raise</color>\"", parts[3]);
        }
    }
}
