using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartGoesThroughTheSplashToTheLoginScreen()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "screen");
            Assert.Contains("IntroController", screen);
            Assert.Contains("_login_button", screen);
        }

        // a recommended update may be declined, the newer language sheet and the CDN's bundles are downloaded, then the login screen
        [Fact]
        public void RecommendedUpdateDeclinedThenTheNewerSheetIsUsedOnTheLoginScreen()
        {
            var cdn = StartRun.NewDataDir();
            Directory.CreateDirectory(Path.Combine(cdn, "csv"));
            // Only the msg_empty_email row changes, so its new text on the login screen can come
            // only from the downloaded sheet.
            var sheet = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Localization", "All.csv"))
                .Select(l => l.StartsWith("msg_empty_email,") ? "msg_empty_email,The newer sheet asks for your e-mail." : l);
            File.WriteAllLines(Path.Combine(cdn, "csv", "All_9.csv"), sheet);
            Directory.CreateDirectory(Path.Combine(cdn, "assetbundle"));
            File.WriteAllText(Path.Combine(cdn, "assetbundle", "pc_cards.assetbundle"), "cards");
            var data = StartRun.NewDataDir();
            using var server = new ServerStandIn("--recommend-version", "9.9.9", "--csv-version", "90000000000000", "--csv-file", "All_9.csv", "--cdn", cdn);
            var screen = StartRun.Run(server, data, "wait 6", "screen", "click _cancel_button", "wait 4", "click _login_button", "wait 0.5", "screen");
            // Each "screen" output is followed by a "--" line: parts[0] is the update prompt,
            // parts[1] the login screen.
            var parts = screen.Split("--\n");
            Assert.Contains("popup_instantiate_layer_W_Update", parts[0]);
            Assert.DoesNotContain("_login_button", parts[0]);
            Assert.Contains("_login_button", parts[1]);
            Assert.Contains("The newer sheet asks for your e-mail.", parts[1]);
            // The bundle must land under the data directory's assetbundle folder with the CDN
            // file's content.
            Assert.Equal("cards", File.ReadAllText(Path.Combine(data, "assetbundle", "pc_cards.assetbundle")));
        }
    }
}
