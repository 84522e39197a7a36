using Xunit;

namespace Tests
{
    /// <summary>Issue 10: profile, settings and the lobby's own screens, run from the start as a user does.</summary>
    public class ProfileTests
    {
        private static readonly string[] GuestLogin = { "wait 8", "click _guest_login_button", "wait 5" };

        private static string[] Steps(params string[] more)
        {
            var all = new string[GuestLogin.Length + more.Length];
            GuestLogin.CopyTo(all, 0);
            more.CopyTo(all, GuestLogin.Length);
            return all;
        }

        [Fact]
        public void NicknameChangeRefusesSpecialCharactersThenRenamesTheMePanel()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click btn_change_nickname", "wait 2",
                "type _nickname_inputfield Ace_Two", "click _change_btn", "wait 2", "screen",
                "type _nickname_inputfield KingQueen", "click _change_btn", "wait 2", "screen"));
            Assert.Contains("A nickname cannot contain special characters.", screen);
            Assert.Contains("Your nickname has been changed.", screen);
            Assert.Contains("_user_nickname_text \"KingQueen\"", screen);
        }

        [Fact]
        public void InboxListsTheSystemNoticesAndOpensOne()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click btn_inbox", "wait 2", "click _detailButton", "wait 2", "screen"));
            Assert.Contains("_titleText \"Server notice\"", screen);
            Assert.Contains("_bodyText \"Your account is ready. Join a table from the club list.\"", screen);
        }

        [Fact]
        public void InboxBadgeShowsNewNoticesUntilTheInboxIsRead()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "screen", "click btn_inbox", "wait 2", "screen")).Split("\n--\n");
            Assert.Contains("_me_inbox_alert", screens[0]);
            Assert.Contains("InBoxSystemItem", screens[1]);
            Assert.DoesNotContain("_me_inbox_alert", screens[1]);
        }
    }
}
