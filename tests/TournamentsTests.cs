using System.IO;
using Xunit;

namespace Tests
{
    public class TournamentsTests
    {
        // A data folder whose saved lobby tab (PlayerPrefs MainPanel_idx, which the lobby keeps when a satellite tab is
        // chosen) is satellite stage 1, as a player who left the lobby there has.
        private static string DataDirOnStage1()
        {
            var dir = StartRun.NewDataDir();
            File.WriteAllText(Path.Combine(dir, "playerprefs.json"), "{\"MainPanel_idx\":2}");
            return dir;
        }

        // Job 1: the online satellites of stage 1, listed from the server's tournaments (two of them, both free).
        [Fact]
        public void SatelliteTabListsTheStageTournaments()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, DataDirOnStage1(), "wait 8", "click _guest_login_button", "wait 6", "screen");
            Assert.Contains("_tour_title_text \"Stage 1 Dai", screen);
            Assert.Contains("_tour_title_text \"Stage 1 Tur", screen);
            Assert.Contains("_tour_eligible_text \"Free\"", screen);
        }

        // Job 2: a tap on a listed satellite opens its information with the tournament's tabs.
        [Fact]
        public void TappingASatelliteOpensItsInformation()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, DataDirOnStage1(), "wait 8", "click _guest_login_button", "wait 6",
                "click _normal", "wait 3", "screen");
            Assert.Contains("popup_instantiate_fullscreen_W_OnlineSatellite_Information(Clone)", screen);
            Assert.Contains("_title_text \"Stage 1 Dai", screen);
            Assert.Contains("SatelliteDetail_PrizePanel(Clone)", screen);
        }
    }
}
