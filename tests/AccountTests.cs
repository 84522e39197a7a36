using Xunit;

namespace Tests
{
    public class AccountTests
    {
        // job 6: a guest binds an e-mail (the passwords typed twice must match), logs out and logs in with that e-mail
        [Fact]
        public void GuestBindsAnEmailAndLogsInWithIt()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 5",
                "click _bind_email_button", "wait 1",
                "type _emailInputField bound@b.example", "click _continueButton", "wait 4",
                "type _passwordInputField secret123", "type _confirmPasswordInputField secret124", "click _registerButton", "wait 2",
                "screen",
                "type _confirmPasswordInputField secret123", "click _registerButton", "wait 2",
                "click _confirmButton", "click btn_close", "wait 1",
                "click _logout_button", "wait 1", "click _logout_confirm_button", "wait 6",
                "type _login_id_input bound@b.example", "type _login_pw_input secret123", "click _login_button", "wait 5",
                "screen");
            Assert.Contains("The passwords do not match.", screen);
            var lobby = screen.Substring(screen.LastIndexOf("LifeCycleSystem"));
            Assert.Contains("MePanel(Clone)", lobby);
            Assert.Contains("_nickNameText \"Player", lobby);
        }

        // job 7: change the password of an e-mail account (a wrong current password is refused), then log in with the new one
        [Fact]
        public void EmailAccountChangesItsPassword()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 5",
                "click _bind_email_button", "wait 1",
                "type _emailInputField change@b.example", "click _continueButton", "wait 4",
                "type _passwordInputField secret123", "type _confirmPasswordInputField secret123", "click _registerButton", "wait 2",
                "click _confirmButton", "click btn_close", "wait 1",
                "click _change_password_button", "wait 1",
                "type _current_password_inputField wrongpass1", "type _new_password_inputField secret456",
                "type _new_password_confirm_inputField secret456", "click _change_btn", "wait 1",
                "screen",
                "type _current_password_inputField secret123", "click _change_btn", "wait 2",
                "screen",
                "click _ok_button", "click _logout_button", "wait 1", "click _logout_confirm_button", "wait 6",
                "type _login_id_input change@b.example", "type _login_pw_input secret456", "click _login_button", "wait 5",
                "screen");
            Assert.Contains("The e-mail or password is incorrect.", screen);
            Assert.Contains("popup_instantiate_layer_W_Change_Password_Complete(Clone)", screen);
            Assert.Contains("MePanel(Clone)", screen.Substring(screen.LastIndexOf("LifeCycleSystem")));
        }

        // job 8: a guest deletes the account (the agreement box must be ticked) and is back on the login screen; it can't log in again
        [Fact]
        public void GuestDeletesTheAccount()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 5", "click btn_close",
                "click _help_button", "wait 1", "click _delete_account_button", "wait 1",
                "click _confirm_button", "wait 0.5", "screen",
                "toggle _nearest_blind_toggle", "click _confirm_button", "wait 1",
                "click _yes_button", "wait 6",
                "click _guest_login_button", "wait 1.5",
                "screen");
            Assert.Contains("Please tick the box to agree", screen);
            var last = screen.Substring(screen.LastIndexOf("LifeCycleSystem"));
            Assert.Contains("_guest_login_button", last);
            Assert.Contains("This account has been deleted.", last);
        }
    }
}
