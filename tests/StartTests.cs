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
    }
}
