using Xunit;

namespace Tests
{
    public class ClubsTests
    {
        private static readonly string[] GuestLobby = { "wait 8", "click _guest_login_button", "wait 6" };

        private static string[] Then(params string[] more)
        {
            var all = new string[GuestLobby.Length + more.Length];
            GuestLobby.CopyTo(all, 0);
            more.CopyTo(all, GuestLobby.Length);
            return all;
        }

        [Fact]
        public void HomeListShowsTheClubsOfTheAccountAndTheBanners()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then("screen"));
            Assert.Contains("_text \"Stand-in Club\"", screen);
            Assert.Contains("_club_id_text \"ID: 1001\"", screen);
            // the url, shop and tour banners, each one a page that reacts to a tap
            Assert.Equal(3, screen.Split("Home_Club_Banner_Scroll_Item(Clone) [button]").Length - 1);
        }

        [Fact]
        public void CreatingAClubShowsItInTheHomeListAndATakenNameIsRefused()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Then(
                "click Create_Club_Button", "wait 2",
                "type _club_name_input_field Stand-in Club", "click _change_btn", "wait 0.5", "screen",
                "type _club_name_input_field My Club", "click _change_btn", "wait 3", "screen"));
            Assert.Contains("This club name is already in use.", screen);
            Assert.Contains("_club_name_text \"My Club\"", screen);
            Assert.Contains("_club_id_text \"(ID : 1002)\"", screen);
            Assert.Contains("_club_id_text \"ID: 1002\"", screen);
        }
    }
}
