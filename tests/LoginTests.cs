/*
 * Drives the game from a fresh start against a ServerStandIn and checks e-mail sign-up, e-mail
 * log-in with auto-login on the next start, and the forgotten-password reset. Each test passes
 * StartRun.Run a data folder and a script of steps. The output is split on "--\n", so part N holds
 * what the Nth "screen" step showed. The log-in and reset tests first run the shared SignUp script
 * on the same server so the account exists. They then use a new data folder, so the next run
 * starts logged out.
 */
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        // signs up through SignUpPopup: e-mail, the verification (the stand-in verifies at once), the password
        private static readonly string[] SignUp =
        {
            "wait 8", "click _sign_up_button", "wait 1", "type _emailInputField ann@example.com", "click _continueButton", "wait 5",
            "type _passwordInputField annpass123", "type _confirmPasswordInputField annpass123", "click _registerButton", "wait 4", "screen",
        };

        // sign up with e-mail (/register p=3 and p=4, CONN_Register, then log-in) brings up the lobby
        [Fact]
        public void SignUpWithEmailBringsUpTheLobby()
        {
            using var server = new ServerStandIn();
            // The first confirmation, annpass12, differs from annpass123, so the first register
            // click must be refused. Retyping the confirmation and clicking again completes the
            // sign-up.
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _sign_up_button", "wait 1",
                "type _emailInputField ann@example.com", "click _continueButton", "wait 5", "screen",
                "type _passwordInputField annpass123", "type _confirmPasswordInputField annpass12", "click _registerButton", "wait 0.5", "screen",
                "type _confirmPasswordInputField annpass123", "click _registerButton", "wait 4", "screen");
            // Three "screen" steps give three parts: the password panel, the mismatch, and the
            // lobby.
            var parts = screen.Split("--\n");
            Assert.Contains("SignUpFillPasswordPanel", parts[0]);
            Assert.Contains("The passwords do not match.", parts[1]);
            Assert.DoesNotContain("LobbyScene", parts[1]);
            Assert.Contains("LobbyScene", parts[2]);
        }

        // an empty password and a wrong one show the game's message; the right one opens the lobby; the next start logs in by itself
        [Fact]
        public void LogInWithEmailAndPasswordThenAutoLoginOnTheNextStart()
        {
            using var server = new ServerStandIn();
            // The account is made in a run of its own. Log-in then runs with another new data
            // folder, so that run starts logged out.
            Assert.Contains("LobbyScene", StartRun.Run(server, StartRun.NewDataDir(), SignUp));
            var data = StartRun.NewDataDir();
            // The first click sends only the e-mail, which brings up the empty-password message
            // asserted below.
            var screen = StartRun.Run(server, data, "wait 8", "type _login_id_input ann@example.com", "click _login_button", "wait 0.5", "screen",
                "type _login_pw_input wrongpass1", "click _login_button", "wait 1.5", "screen",
                "type _login_pw_input annpass123", "click _login_button", "wait 3", "screen");
            var parts = screen.Split("--\n");
            Assert.Contains("Please enter your password.", parts[0]);
            Assert.Contains("The e-mail or password is incorrect.", parts[1]);
            Assert.DoesNotContain("LobbyScene", parts[1]);
            Assert.Contains("LobbyScene", parts[2]);
            // Reusing the log-in run's data folder makes this start reach the lobby with no log-in
            // button, which shows the saved log-in was used.
            var next = StartRun.Run(server, data, "wait 8", "screen");
            Assert.Contains("LobbyScene", next);
            Assert.DoesNotContain("_login_button", next);
        }

        // forgot password (/forgotpw p=4 and p=5), then log in with the new password
        [Fact]
        public void ForgotPasswordThenLogInWithTheNewOne()
        {
            using var server = new ServerStandIn();
            Assert.Contains("LobbyScene", StartRun.Run(server, StartRun.NewDataDir(), SignUp));
            // This data folder differs from the sign-up's, so the client starts logged out.
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _forgot_password_button", "wait 1",
                "type _emailInputField ann@example.com", "click _continueButton", "wait 5",
                "type _passwordInputField newpass456", "type _confirmPasswordInputField newpass456", "click _registerButton", "wait 1", "screen",
                "type _login_id_input ann@example.com", "type _login_pw_input newpass456", "click _login_button", "wait 3", "screen");
            var parts = screen.Split("--\n");
            Assert.Contains("Your password has been changed.", parts[0]);
            // The second part comes after logging in with newpass456, so reaching the lobby shows
            // the new password took effect.
            Assert.Contains("LobbyScene", parts[1]);
        }
    }
}
