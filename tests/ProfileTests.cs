using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Profile, settings and the lobby's own screens, run from the start as a user does.</summary>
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
        public void ProfileEditRefusesABadNicknameThenRenamesAndChangesTheAvatar()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click btn_change_nickname", "wait 2",
                "type _nickname_inputfield Ace_Two", "click _change_btn", "wait 2", "screen",
                "type _nickname_inputfield KingQueen", "click _change_btn", "wait 2", "screen",
                "click btn_change_avatar", "wait 2", "toggle type1", "wait 1", "click item2", "click _buttonSave", "wait 2", "screen",
                "click btn_change_state", "wait 2", "click _item(Clone)#5", "wait 1", "screen",
                "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4", "click btn_ok", "wait 1", "click btn_ok", "wait 1",
                "screen", "click table0/_leaveButton", "wait 3", "click me", "wait 2", "click btn_edit_profile", "wait 2", "screen",
                "click btn_change_state", "wait 2", "click _item(Clone)#5", "wait 1", "click btn_ok", "wait 2", "screen"));
            var screens = screen.Split("\n--\n");
            var saved = screens[2];
            var last = screens[3];
            // the avatar popup closes once saved; a state picked from the list shows on the profile and the list closes
            Assert.DoesNotContain("popup_instantiate_layer_Choose_Avatar_W(Clone)", saved);
            Assert.Contains("_state_text \"California\"", last);
            Assert.DoesNotContain("W_State_Select_Popup(Clone)", last);
            // with a table open the state is not sent: each OK shows the toast and leaves the popup open (a second OK did not
            // close it as if sent); the popup closed with the table, the profile reopened shows the state that was last sent
            Assert.Contains("_infoText \"This is already your nickname.\"", screens[4]);
            Assert.Contains("popup_instantiate_fullscreen_W_Profile_Setting(Clone)", screens[4]);
            Assert.Matches("\n *_state_text \"\"\n", screens[5]);
            // with no table open the state picked is sent and changed
            Assert.Contains("_infoText \"The change is complete.\"", screens[6]);
            Assert.Contains("A nickname cannot contain special characters.", screen);
            Assert.Contains("Your nickname has been changed.", screen);
            Assert.Contains("_user_nickname_text \"KingQueen\"", screen);
            Assert.Contains("_infoText \"Your avatar has been changed.\"", screen);
        }

        [Fact]
        public void InboxListsTheSystemNoticesAndOpensOne()
        {
            // the operator posts a system message after the log-in (--push inbox:TITLE|TEXT)
            using var server = new ServerStandIn("--push", "\"inbox:Tonight|A freeroll at nine.\"");
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click btn_inbox", "wait 2", "screen", "click _detailButton", "wait 2", "screen"));
            // listed newest first beside the server's notices, on the system tab alone (no club panel or empty detail); the first opens
            var list = screen.Split("\n--\n")[0];
            Assert.Contains("_titleText \"Server notice\"", list);
            Assert.Contains("_titleText \"Tonight\"", list);
            Assert.DoesNotContain("_clubPanel", list);
            Assert.DoesNotContain("_systemDetailPanel", list);
            Assert.Contains("_bodyText \"A freeroll at nine.\"", screen);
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

        // a player asks to join a club and reads the inbox; the owner approves while the player is in the lobby,
        // makes it an agent and bans its chat for 7 days: the inbox badge comes on at once and the club tab holds the club's
        // messages, with the role and the period as the game names them; the club view's bottom inbox lists them on its club tab
        [Fact]
        public async System.Threading.Tasks.Task ClubInboxTellsOfTheApprovedJoinAndLightsTheBadgeAtOnce()
        {
            using var server = new ServerStandIn();
            // the owner makes the club, waits in its lobby for the application and approves it
            var owner = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(), StartRun.GuestMakesAClub.Concat(new[] {
                "wait 40", "click _member_button", "wait 3", "click _applicationTab", "wait 2",
                "click LobbyClubMemberListApplicationItem(Clone)/_approveButton", "wait 2",
                "click _memberTab", "wait 2", "type _searchInput Player100002", "wait 2", "click _detailButton", "wait 3",
                "click _playerPanel/_holder/_roleFilterButton", "wait 2", "toggle _prefab(Clone)/_toggle#3", "click _completeButton", "wait 1",
                "click _changeButton", "wait 3", "click _agentPanel/_holder/_manageGroup/BanChat/Button", "wait 2",
                "click _items/_7day/_button", "click _buttonConfirm", "wait 2" }).ToArray()));
            await System.Threading.Tasks.Task.Delay(28000);
            var screens = StartRun.Run(server, StartRun.NewDataDir(), StartRun.GuestAsksToJoinClub101002.Concat(new[] {
                "click btn_ok", "click me", "wait 1", "click btn_inbox", "wait 2", "click popup_instantiate_fullscreen_InBox_W(Clone)/_closeButton",
                "wait 2", "screen", "wait 45", "screen", "click btn_inbox", "wait 2", "click _tab_club", "wait 3", "screen",
                "click popup_instantiate_fullscreen_InBox_W(Clone)/_closeButton", "wait 1", "click home", "wait 2", "click Enter_Club_Button#2", "wait 4",
                "click Lobby_Club_View(Clone)/_bottom_btn/_inbox_button", "wait 2", "click _tab_club", "wait 3", "screen" }).ToArray()).Split("\n--\n");
            await owner;
            Assert.DoesNotContain("_me_inbox_alert", screens[0]);
            Assert.Contains("_me_inbox_alert", screens[1]);
            Assert.Contains("_from_text \"MyClub\"", screens[2]);
            Assert.Contains("_msg_text \"Your role in MyClub has been changed to Agent.\"", screens[2]);
            Assert.Contains("_msg_text \"Your chat in MyClub has been restricted (7 day(s)).\"", screens[2]);
            // the club view's bottom inbox lists them on its club tab too
            Assert.Matches(@"popup_instantiate_fullscreen_InBox\(Clone\)\s+_clubPanel[\s\S]*InBoxClubItem\(Clone\)[\s\S]*_msg_text ""Your chat in MyClub has been restricted \(7 day\(s\)\).""", screens[3]);
        }

        [Fact]
        public void AutoTopUpIsKeptByTheServerForTheNextStart()
        {
            using var server = new ServerStandIn();
            var dataDir = StartRun.NewDataDir();
            var settings = StartRun.Run(server, dataDir, Steps(
                "click btn_game_setting", "wait 1", "click _autoTopUpButton", "wait 2",
                "click _use_toggle", "click popup_instantiate_layer_W_Auto_Top_Up(Clone)/_confirmButton", "wait 2",
                "click _customizeBettingButton", "wait 2", "click _normal0/_keypadButton", "wait 1", "click _num4", "click _num0",
                "click _ok_button", "wait 1", "click popup_instantiate_layer_Customize_Setting_W(Clone)/_confirmButton", "wait 1",
                "click _customizeBettingButton", "wait 2", "screen"));
            // the card style list shows its three sets; customize betting keeps a preset typed on its number pad
            Assert.Contains("_indexText \"Set 3\"", settings);
            Assert.Contains("popup_instantiate_layer_Customize_Setting_W(Clone)", settings);
            Assert.Contains("_text \"40%\"", settings);
            Assert.Contains("_text \"75%\"", settings);
            var screen = StartRun.Run(server, dataDir,
                "wait 10", "click btn_game_setting", "wait 1", "click _autoTopUpButton", "wait 2", "screen");
            var popup = screen.Substring(screen.IndexOf("popup_instantiate_layer_W_Auto_Top_Up(Clone)"));
            Assert.Contains("_on_obj", popup.Substring(0, popup.IndexOf("_set_a_slider")));
            Assert.Contains("_msg_text \"When your stack falls under 0 BB it is topped up to 20 BB before the next hand.\"", popup);
        }

        [Fact]
        public void QrCodeIsSentToAValidAddressOnly()
        {
            var cdn = StartRun.NewDataDir();
            using var server = new ServerStandIn("--cdn", cdn);
            var screens = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click btn_qrcode", "wait 3", "click btn_send_email", "wait 2",
                "type _email_input not-an-address", "click _change_btn", "wait 2", "screen",
                "type _email_input me@player.example", "click _change_btn", "wait 3", "screen")).Split("\n--\n");
            Assert.Contains("_change_btn [button off]", screens[0]);
            Assert.DoesNotContain("Your QR code has been sent to your e-mail.", screens[0]);
            Assert.Contains("_infoText \"Your QR code has been sent to your e-mail.\"", screens[1]);
            // the server took the QR image it was given (kept on its CDN folder, p=3)
            Assert.Single(Directory.GetFiles(Path.Combine(cdn, "image"), "*_3_*.png"));
        }

        // the swipe guide opens as the table starts and closes on its button; the straddle guide lists its lines
        [Fact]
        public void TableGuidesOpenAndClose()
        {
            using var server = new ServerStandIn("--seats-table");
            var screens = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6",
                "click Enter_Club_Button", "wait 4", "click _enter_button#5", "wait 5", "screen", "click Btn_Cancel", "wait 1",
                "click _straddleGuideButton", "wait 2", "screen", "click popup_instantiate_layer_Guide_InGame(Clone)/_closeButton", "wait 1", "screen").Split("\n--\n");
            Assert.Contains("popup_instantiate_layer_Swipe_Guide(Clone)", screens[0]);
            Assert.DoesNotContain("popup_instantiate_layer_Swipe_Guide(Clone)", screens[1]);
            Assert.Equal(4, screens[1].Split("_descItem(Clone)").Length - 1);
            Assert.DoesNotContain("popup_instantiate_layer_Guide_InGame(Clone)", screens[2]);
        }

        [Fact]
        public void IdentityCheckNeedsAMembership()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Steps("click _kyc_btn", "wait 1", "screen"));
            Assert.Contains("_infoText \"A membership is needed to verify your identity.\"", screen);
            Assert.DoesNotContain("KYCVerifyYourIdentity(Clone)", screen);
        }

        [Fact]
        public void HelpOpensThePolicyPagesAndTheLiveChatWithTheLog()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click _help_button", "wait 2", "click _privacy_button", "click _terms_button", "click _faq_button", "click _help_mail_button",
                "click _contact_us_button", "wait 3", "screen"));
            Assert.Contains("[Application.OpenURL] https://www.service.example/privacy", screen);
            Assert.Contains("[Application.OpenURL] https://www.service.example/terms", screen);
            Assert.Contains("[Application.OpenURL] https://www.service.example/faq", screen);
            Assert.Contains("[Application.OpenURL] mailto:help@support.example?subject=&body=", screen);
            Assert.Contains("Http/Api/ClientLog/Post Succeeded", screen);
            Assert.Contains("popup_instantiate_fullscreen_W_Live_Chat(Clone)", screen);
        }

        [Fact]
        public void SecondNicknameChangeCostsDiamondsBesideTheMePanelBalances()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click btn_change_nickname", "wait 2", "type _nickname_inputfield FirstName", "click _change_btn", "wait 2",
                "click btn_change_nickname", "wait 2", "screen",
                "type _nickname_inputfield SecondName", "click _change_btn", "wait 2",
                "click btn_change_nickname", "wait 2", "screen")).Split("\n--\n");
            Assert.Contains("_available_txt \"1,000\"", screens[0]);
            Assert.Contains("_cost_txt \"100\"", screens[0]);
            Assert.Contains("_available_txt \"900\"", screens[1]);
            Assert.Contains("_user_nickname_text \"SecondName\"", screens[1]);
            Assert.Matches("_currency_dollar_text( \\[button\\])?\n              _text \"0\"", screens[1]);
        }

        // a member (a coupon's gift) whose wallet the NFT web page linked sees it on the avatar popup's NFT tab; the
        // search waits for both fields, an NFT the wallet lacks is not found; disconnecting goes back to the explorer
        [Fact]
        public void NftWalletIsSearchedAndDisconnected()
        {
            using var server = new ServerStandIn("--push", "nft:0xW4LL3T");
            var screens = StartRun.Run(server, StartRun.NewDataDir(), Steps(
                "click btn_ok", "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip member30", "click _confirm_btn", "wait 2",
                "click btn_edit_profile", "wait 2", "click btn_change_avatar", "wait 2", "toggle type6", "wait 1", "screen",
                "type _contact_address_input 0x1234", "type _token_id_input 1", "click _buttonSearchNft", "wait 2", "screen",
                "click _buttonDisconnectWallet", "wait 1", "click _yes_button", "wait 2", "screen")).Split("\n--\n");
            Assert.Contains("_wallet_address_text \"0xW4LL3T\"", screens[0]);
            Assert.Contains("_buttonSearchNft [button off]", screens[0]);
            Assert.Contains("_infoText \"The requested data could not be found.\"", screens[1]);
            Assert.Contains("_explorerView", screens[2]);
            Assert.Contains("_buttonConnectWallet [button]", screens[2]);
        }

        // one player sits at the club's table; another, watching it, opens that player's profile, writes a note, names
        // label 1 "Shark" and gives it to the player; reopened, the profile shows both from the server. Opened before the
        // flop, the watcher's table shows the pot as the blinds called (4.00), not with the bets counted twice
        [Fact]
        public async System.Threading.Tasks.Task PlayerLabelAndNoteAreKeptForAnotherPlayer()
        {
            using var server = new ServerStandIn();
            string[] enter = { "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "click _enter_button", "wait 4" };
            var seated = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(), enter.Concat(new[] {
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 40" }).ToArray()));
            // the stand-in's game server tells two players' table links apart by their gc_key only, so the second comes later
            await System.Threading.Tasks.Task.Delay(8000);
            var screen = StartRun.Run(server, StartRun.NewDataDir(), enter.Concat(new[] {
                "wait 4", "screen", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goPlayState", "wait 2", "type _note_input Bluffs a lot",
                "click _labelSettingButton", "wait 1", "type _label1/_inputField Shark", "toggle _label1/_toggle",
                "click popup_instantiate_layer_ProfileEditLabelPopup(Clone)/_confirmButton", "wait 2",
                "click popup_instantiate_layer_ProfilePopup(Clone)/_cancelButton", "wait 2",
                "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goPlayState", "wait 2", "screen" }).ToArray());
            await seated;
            Assert.Contains("_totalPot\n                _text \"4\"", screen.Substring(0, screen.IndexOf("\n--\n")));
            var profile = screen.Substring(screen.LastIndexOf("popup_instantiate_layer_ProfilePopup(Clone)"));
            Assert.Contains("_label_text \"Shark\"", profile);
            Assert.Contains("_note_input [input \"Bluffs a lot\"]", profile);
        }

        [Fact]
        public void LanguageSwitchRestartsTheLobbyInTheChosenLanguage()
        {
            // a newer language sheet on the server's CDN, with a Korean column beside the English one
            var cdn = StartRun.NewDataDir();
            Directory.CreateDirectory(Path.Combine(cdn, "csv"));
            var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "All.csv"));
            var sheet = new List<string> { "key,English,Korean" };
            foreach (var line in lines.Skip(1))
            {
                var value = line.Substring(line.IndexOf(',') + 1);
                sheet.Add(line + ",KO " + value);
            }
            File.WriteAllLines(Path.Combine(cdn, "csv", "All2.csv"), sheet);
            using var server = new ServerStandIn("--cdn", cdn, "--csv-version", "20010080001", "--csv-file", "All2.csv");
            var screens = StartRun.Run(server, StartRun.NewDataDir(), "wait 10", "click _guest_login_button", "wait 5",
                "click btn_language", "wait 2", "screen", "click _origin(Clone)", "click btn_change", "wait 12", "screen").Split("\n--\n");
            Assert.Contains("_membership_zone_text \"Membership Zone\"", screens[0]);
            Assert.Contains("_text \"Korean\"", screens[0]);
            Assert.Contains("_membership_zone_text \"KO Membership Zone\"", screens[1]);
        }
    }
}
