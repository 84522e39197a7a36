using Xunit;

namespace Tests
{
    public class AccountTests
    {
        // a guest binds an e-mail (the passwords typed twice must match), logs out and logs in with that e-mail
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
            Assert.DoesNotContain("W_BindEmail_Noti", lobby);
            var taken = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 5",
                "click _bind_email_button", "wait 1", "type _emailInputField bound@b.example", "click _continueButton", "wait 1.5", "screen");
            Assert.Contains("This e-mail address is already in use.", taken);
        }

        // change the password of an e-mail account (a wrong current password is refused; each typed password can be
        // shown and hidden again), then log in with the new one; the account's deletion asks for it (shown and hidden too)
        [Fact]
        public void EmailAccountChangesItsPassword()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 5",
                "click _bind_email_button", "wait 1",
                "type _emailInputField change@b.example", "click _continueButton", "wait 4",
                "type _passwordInputField secret123", "type _confirmPasswordInputField secret123", "click _registerButton", "wait 2",
                "click _confirmButton", "click btn_close", "wait 1",
                "click _change_password_button", "wait 1",
                "type _current_password_inputField wrongpass1", "type _new_password_inputField secret456",
                "type _new_password_confirm_inputField secret456", "click _change_btn", "wait 1",
                "click _current_password_visible_button", "click _password_visible_button", "click _confirm_password_visible_button",
                "screen",
                "click _current_password_invisible_button", "click _password_invisible_button", "click _confirm_password_invisible_button",
                "screen",
                "type _current_password_inputField secret123", "click _change_btn", "wait 2",
                "screen",
                "click _ok_button", "click _logout_button", "wait 1", "click _logout_confirm_button", "wait 6",
                "type _login_id_input change@b.example", "type _login_pw_input secret456", "click _login_button", "wait 5",
                "screen",
                "click _help_button", "wait 1", "click _delete_account_button", "wait 1", "type _password_inputField secret456",
                "click _password_visible_button", "screen", "click _password_invisible_button", "screen").Split("--\n");
            Assert.Contains("The e-mail or password is incorrect.", screens[0]);
            foreach (var (field, typed) in new[] { ("_current_password_inputField", "wrongpass1"), ("_new_password_inputField", "secret456"), ("_new_password_confirm_inputField", "secret456") })
            {
                Assert.Contains(field + " [input \"" + typed + "\"]\n        Text \"" + typed + "\"", screens[0]);
                Assert.Contains(field + " [input \"" + typed + "\"]\n        Text \"" + new string('*', typed.Length) + "\"", screens[1]);
            }
            Assert.Contains("popup_instantiate_layer_W_Change_Password_Complete(Clone)", screens[2]);
            Assert.Contains("MePanel(Clone)", screens[3]);
            Assert.Contains("_password_inputField [input \"secret456\"]\n        Text \"secret456\"", screens[4]);
            Assert.Contains("_password_inputField [input \"secret456\"]\n        Text \"*********\"", screens[5]);
        }

        // a guest deletes the account (the agreement box must be ticked) and is back on the login screen; it can't log in again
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
            Assert.DoesNotContain("[ERROR KEY", screen);
            var last = screen.Substring(screen.LastIndexOf("LifeCycleSystem"));
            Assert.Contains("_guest_login_button", last);
            Assert.Contains("This account has been deleted or blocked", last);
        }

        // web log-in (the web view shows the server's /login page; its form leads to /login_res); later an e-mail
        // log-in with the e-mail that came with that account is sent to the account linkage popup, which logs in through
        // the web again and then sets the e-mail's password
        [Fact]
        public void SocialLogInThroughTheWebAndAccountLinkage()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _facebook_login_button", "wait 2",
                "type id fb-user", "type email fb@b.example", "click Log in", "wait 5",
                "click _logout_button", "wait 1", "click _logout_confirm_button", "wait 6",
                "type _login_id_input fb@b.example", "type _login_pw_input secret123", "click _login_button", "wait 3",
                "screen",
                "click _facebook_button", "wait 2", "type id fb-user", "click Log in", "wait 5", "screen",
                "type _new_password_inputField secret123", "type _new_password_confirm_inputField secret123",
                "click _password_invisible_button", "click _confirm_password_invisible_button", "screen",
                "click _password_visible_button", "click _confirm_password_visible_button", "screen",
                "click _change_btn", "wait 2",
                "screen");
            Assert.Contains("This e-mail is linked to a Facebook account.", screen);
            var parts = screen.Split("--\n");
            Assert.Contains("_new_password_inputField [input \"secret123\"]\n        Text \"secret123\"", parts[2]);
            Assert.Contains("_new_password_confirm_inputField [input \"secret123\"]\n        Text \"secret123\"", parts[2]);
            Assert.Contains("_new_password_inputField [input \"secret123\"]\n        Text \"*********\"", parts[3]);
            Assert.Contains("_new_password_confirm_inputField [input \"secret123\"]\n        Text \"*********\"", parts[3]);
            var setPassword = parts[1];
            Assert.Contains("popup_instantiate_layer_W_Set_Password(Clone)", setPassword);
            Assert.Contains("_email_text \"fb@b.example\"", setPassword.Substring(setPassword.IndexOf("W_Set_Password(Clone)")));
            var last = screen.Substring(screen.LastIndexOf("LifeCycleSystem"));
            Assert.Contains("popup_instantiate_layer_W_Set_Password_Complete(Clone)", last);
            Assert.Contains("_email_text \"fb@b.example\"", last);
            Assert.Contains("MePanel(Clone)", last);
        }

        // the server cuts the lobby link; the client logs in again with its session (relogin) and the server's next
        // notice arrives; the player then sits at a table. The same device, started again while that table is in progress,
        // logs in and is taken back to the table (CONN_Login_Lock_INFO), and so is a start after both have ended.
        [Fact]
        public async System.Threading.Tasks.Task LobbyLinkDropIsRestoredByReloginAndATableInProgressIsRejoined()
        {
            using var server = new ServerStandIn("--push drop", "--push \"notice:Welcome back\"");
            var device = StartRun.NewDataDir();
            var first = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, device, "wait 8",
                "click _guest_login_button", "wait 12", "screen",
                "click Enter_Club_Button", "wait 6", "click _enter_button", "wait 6",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 30"));
            await System.Threading.Tasks.Task.Delay(46000);
            var again = StartRun.Run(server, device, "wait 12", "screen");
            var screen = await first;
            // both starts ended (their game links dropped): the seat is kept, and a third start is taken back to it too
            var third = StartRun.Run(server, device, "wait 12", "screen");
            Assert.Contains("_msg_text \"Welcome back\"", screen);
            Assert.Contains("MePanel(Clone)", screen);
            Assert.Contains("NHPLOGameTable(Clone)", again);
            Assert.Contains("_textName \"Player100001\"", again.Substring(again.IndexOf("NHPLOGameTable(Clone)")));
            Assert.Contains("_textName \"Player100001\"", third.Substring(third.IndexOf("NHPLOGameTable(Clone)")));
        }

        // more than four tables in progress: the log-in lists them (the club's row, then a row a table) to
        // pick up to four; the three picked open, the fourth slot stays free
        [Fact]
        public void ALogInWithFiveTablesInProgressListsThemAndThePickedOnesOpen()
        {
            using var server = new ServerStandIn("--left-tables", "5");
            var parts = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6", "click btn_ok", "wait 3",
                "click _check/_button", "click _check/_button#3", "click _check/_button#5", "screen", "click _confirm_button", "wait 6",
                "screen").Split("\n--\n");
            var list = parts[0].Substring(parts[0].IndexOf("popup_instantiate_layer_W_Recovery_Multi_Table_List(Clone)"));
            Assert.Contains("_name_text \"Stand-in Club\"", list);
            Assert.Contains("_title_text \"NLH 0.1/0.2 #5\"", list);
            Assert.Equal(3, list.Split("_check_obj").Length - 1);
            Assert.Equal(2, list.Split("_uncheck_obj").Length - 1);
            Assert.DoesNotContain("Recovery_Multi_Table_List", parts[1]);
            Assert.Equal(3, parts[1].Split("NHPLOGameTable(Clone)").Length - 1);
            Assert.Equal(3, parts[1].Split("_textName \"Player100001\"").Length - 1);
            Assert.Contains("table3\n      _goEmpty", parts[1]);
        }

        // the lobby server is down past the reconnect window: the connection-failed popup shows to both players; one
        // exits to the start, the other, once the server is back, reconnects from it (the club lists its tables again)
        [Fact]
        public async System.Threading.Tasks.Task LobbyServerDownShowsTheConnectionFailedPopup()
        {
            using var server = new ServerStandIn("--push down:45");
            var exit = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 42", "click _exit_button", "wait 8", "screen"));
            var screens = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 40", "screen", "wait 12", "click _reconnect_button", "wait 6",
                "click Enter_Club_Button", "wait 4", "screen").Split("--\n");
            var start = await exit;
            Assert.Contains("_message \"Connection to the server failed.", screens[0]);
            Assert.Contains("_reconnect_button [button]", screens[0]);
            Assert.DoesNotContain("Connected_Failed", screens[1]);
            Assert.Contains("NLH 1/2", screens[1]);
            Assert.Contains("_guest_login_button", start.Substring(start.LastIndexOf("LifeCycleSystem")));
        }

        // server notices after log-in: a notice, a system notice (its text from conf p=5), a wide message (its
        // banner) and its cancel, an older forced version (ignored), the maintenance reserve, then the block that sends
        // the player back to the login screen
        [Fact]
        public void ServerNoticesShowTheirPopups()
        {
            using var server = new ServerStandIn("--push \"notice:Tables close at midnight\"", "--push \"system-notice:Weekend event|Double points\"",
                "--push \"wide:Hello all\"", "--push wide-cancel", "--push force-update:0.0.1", "--push maintenance-reserve", "--push block");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 3.5", "screen", "wait 2", "click btn_ok", "wait 1", "screen",
                "wait 1.5", "screen", "wait 5", "screen", "wait 5.5",
                "screen");
            Assert.Contains("_msg_text \"Tables close at midnight\"", screen);
            Assert.Contains("_content_text \"Double points\"", screen);
            Assert.Contains("  _wide_notice_popup", screen);
            Assert.Contains("popup_instantiate_layer_W_BindEmail_Noti(Clone)", screen);
            Assert.Contains("Games cannot be created during maintenance.", screen);
            Assert.DoesNotContain("popup_instantiate_layer_W_Update", screen);
            var last = screen.Substring(screen.LastIndexOf("LifeCycleSystem"));
            Assert.Contains("This account has been blocked.", last);
            Assert.Contains("_guest_login_button", last);
        }

        // the server's maintenance start: the OK of its box quits the game
        [Fact]
        public void MaintenanceStartOkQuitsTheGame()
        {
            using var server = new ServerStandIn("--push maintenance-start");
            var parts = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 5", "screen", "click _ok_button", "wait 2", "screen").Split("--\n");
            Assert.Contains("The server maintenance is about to start.", parts[0]);
            Assert.Equal(2, parts.Length);
        }

        // with rum_yn on, the lobby's network checks (API, then socket look-up, connect and ping; the check pair
        // too) reach the server stand-in
        [Fact]
        public void NetworkChecksRunAgainstTheServer()
        {
            using var server = new ServerStandIn("--rum");
            var output = StartRun.Run(server, StartRun.NewDataDir(), "wait 8",
                "click _guest_login_button", "wait 10");
            Assert.Contains("Http/TEST_VA/Post Succeeded", output);
            Assert.Contains("Socket/TEST_VA/Connect Succeeded", output);
            Assert.Contains("Socket/TEST_VA/Ping Succeeded", output);
            Assert.Contains("Socket/TEST_FF/Connect Succeeded", output);
        }
    }
}
