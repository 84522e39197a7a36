using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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

        // The online satellites of stage 1, listed from the server's tournaments (two of them, both free).
        [Fact]
        public void SatelliteTabListsTheStageTournaments()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, DataDirOnStage1(), "wait 8", "click _guest_login_button", "wait 6", "screen");
            Assert.Contains("_tour_title_text \"Stage 1 Dai", screen);
            Assert.Contains("_tour_title_text \"Stage 1 Tur", screen);
            Assert.Contains("_tour_eligible_text \"Free\"", screen);
        }

        // A tap on a listed satellite opens its information with the tournament's tabs: the detail gives its state and
        // time, the prizes tab its prize by name, the satellites tab the event its ticket enters (a tap opens its information)
        // and the satellites that lead to it; the closes take the popups away. The final's prizes tab (its row the third, after
        // stage 1's two) lists the T-dollars its winner is paid, as its prize reads.
        [Fact]
        public void TappingASatelliteOpensItsInformation()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, DataDirOnStage1(), "wait 8", "click _guest_login_button", "wait 6",
                "click _normal", "wait 3", "screen", "click tab_prizes", "wait 2", "screen", "click tab_satellite", "wait 2", "screen",
                "click _target_event_obj", "wait 3", "screen", "click _close_btn", "wait 1", "click _close_btn", "wait 2", "screen",
                "click satellite_stage3", "wait 2", "click _normal#3", "wait 3", "click tab_prizes", "wait 2", "screen")
                .Replace("\r", "").Split("RumManager");
            var final = screens[^1].Substring(screens[^1].IndexOf("SatelliteDetail_PrizePanel(Clone)"));
            Assert.Matches("_rank_text \"1\"\n *_prize_text\n *_layout\n *tdollar\n *Text \"1,000\"", final);
            Assert.Matches("_multi_currency\n *_layout\n *tdollar\n *PlusText \"\"\n *Icon\n *Text \"1,000\"", final);
            screens = screens[..^1];
            Assert.Contains("popup_instantiate_fullscreen_W_OnlineSatellite_Information(Clone)", screens[^5]);
            Assert.Contains("_title_text \"Stage 1 Dai", screens[^5]);
            Assert.Contains("_time_head_text \"Registering\"", screens[^5]);
            Assert.Contains("tab_prizes [button]\n        on", screens[^4]);
            Assert.Contains("SatelliteDetail_PrizePanel(Clone)", screens[^4]);
            Assert.Matches("_rank_text \"1\"\n *_prize_text\n *_layout\n *noIcon\n *Text \"Stage 2 Ticket\"", screens[^4]);
            Assert.Contains("_title_text \"Stage 2 Dai", screens[^2]);
            var satellites = screens[^3].Substring(screens[^3].IndexOf("SatelliteDetail_SatellitePanel(Clone)"));
            Assert.Contains("_target_event_title_text \"Stage 2 Daily Satellite\"", satellites);
            Assert.Contains("_upcomming_title_text \"Stage 1 Dai", satellites);
            Assert.Contains("_upcomming_title_text \"Stage 1 Tur", satellites);
            Assert.DoesNotContain("OnlineSatellite_Information(Clone)", screens[^1]);
        }

        // The passport tab lists the live events from the server (three, and the list's last row shows nothing); a tap
        // opens the event's detail. A member (by a coupon) with no T-dollars who asks to register is told the buy-in is short
        // (the register button stays off); with T-dollars from another coupon the registration first stops at the identity
        // check, which the player then sends from its prompt (the review verifies it); reopened, the event registers (the
        // popup confirms it), then cancels; a live ticket (from a coupon) pays the High Roller Cup, chosen on its buy-in step;
        // the Amazon passport then redeems T$100 (its amount list's third row) of the T-dollars for a gift card sent to the e-mail
        // typed, and the Luxon Pay one
        // T$1,000 into the wallet, which it first asks to connect (through the Luxon web page); the RALVEREL one redeems T$1,000
        // to the nickname typed (its redeem button stays off until a nickname is typed).
        [Fact]
        public void PassportLiveEventsAndRedeems()
        {
            using var server = new ServerStandIn("--kyc-verify");
            var screen = StartRun.Run(server, ProfileExtrasTests.DataDirWithDocument(), new[] { "wait 8", "click _guest_login_button", "wait 6",
                "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip member30", "click _confirm_btn", "wait 2",
                "click _coupon_obj", "wait 1", "type _code_ip liveticket", "click _confirm_btn", "wait 2",
                "click passport", "wait 3", "screen", "click _item(Clone)", "wait 2", "click _register_btn", "wait 1", "screen",
                "click _close_btn", "wait 1", "click me", "wait 1", "click _coupon_obj", "wait 1", "type _code_ip tdollar3000",
                "click _confirm_btn", "wait 2", "click passport", "wait 2", "click _item(Clone)", "wait 2", "click _register_btn",
                "wait 1", "click _register_btn", "wait 2", "screen", "click _yes_button", "wait 2" }
                .Concat(ProfileExtrasTests.Kyc).Concat(ProfileExtrasTests.UploadAndSend).Concat(new[] {
                "click _close_btn", "wait 1", "click _item(Clone)", "wait 2", "click _register_btn",
                "wait 1", "click _register_btn", "wait 2", "screen", "click _register_btn", "wait 1", "click _unregister_btn",
                "wait 1", "click _yes_button", "wait 2", "screen", "click _close_btn", "wait 1", "click _item(Clone)#2", "wait 2",
                "click _register_btn", "wait 1", "toggle _live_ticket_toggle", "wait 1", "screen", "click _register_btn", "wait 2",
                "click _close_btn", "wait 1", "click _item(Clone)#2", "wait 2", "screen", "click _close_btn", "wait 1", "click me", "wait 2",
                "screen", "click passport", "wait 2", "click _next_btn", "wait 1", "click _next_btn", "wait 1",
                "click _next_btn", "wait 2", "type _emailInput me@mail.example", "click _filterButton", "wait 2", "screen",
                "toggle _prefab(Clone)/_toggle#3", "click _completeButton", "wait 1", "click _redeemButton", "wait 2",
                "click popup_instantiate_fullscreen_LiveEvent_Redeem_W(Clone)/_confirmPanel/_confirmButton", "wait 2", "screen",
                "click popup_instantiate_fullscreen_LiveEvent_Redeem_W(Clone)/_completePanel/_confirmButton", "click _next_btn", "wait 1",
                "click _keypadButton", "wait 1", "click _add_1000_btn", "click " + Keypad + "/_confirm_btn", "wait 1",
                "click _redeemButton", "wait 1", "screen", "click _yes_button", "wait 2", "click Connect Luxon Pay", "wait 2",
                "click _ok_button", "click _keypadButton", "wait 1", "click _add_1000_btn", "click " + Keypad + "/_confirm_btn", "wait 1",
                "click _redeemButton", "wait 1",
                "click popup_instantiate_fullscreen_LiveEvent_Redeem_W(Clone)/_confirmPanel/_confirmButton", "wait 2", "screen",
                "click popup_instantiate_fullscreen_LiveEvent_Redeem_W(Clone)/_completePanel/_confirmButton", "click _next_btn", "wait 1",
                "click _keypadButton", "wait 1", "click _add_1000_btn", "click " + Keypad + "/_confirm_btn", "wait 1", "screen",
                "type _nickNameInputField AceOfRivers", "screen", "click _redeemButton", "wait 1",
                "click popup_instantiate_fullscreen_LiveEvent_Redeem_W(Clone)/_confirmPanel/_confirmButton", "wait 2", "screen" }).ToArray());
            Assert.Contains("_live_title_text \"Spring Main Event\"", screen);
            Assert.Contains("_list_venue_text \"Harbour Resort\"", screen);
            var list = screen.Substring(0, screen.IndexOf("RumManager", screen.IndexOf("_live_title_text"))).Replace("\r", "");
            Assert.Equal(3, Regex.Matches(list, "_item\\(Clone\\) \\[button\\]\n *_panel_obj").Count);
            Assert.Equal(4, Regex.Matches(list, "_item\\(Clone\\) \\[button\\]").Count);
            Assert.Contains("_eligible_amount \"1,500\"", screen);
            Assert.Contains("_notice_msg_text \"You do not have enough T$ for this buy-in.\"", screen);
            Assert.Contains("_register_btn [button off]", screen);
            Assert.Contains("Your identity has not been verified yet.", screen);
            Assert.Contains("_tdollar_text \"1,500\"", screen);
            Assert.Contains("_infoText \"Your registration has been cancelled.\"", screen);
            Assert.Contains("_tdollar_text \"3,000\"", screen);
            // the live ticket pays the High Roller Cup (T$5,000, more than the T-dollars held): registered, the ticket spent
            var screens = screen.Split("RumManager");
            int roller = System.Array.FindIndex(screens, x => x.Contains("_name_text \"High Roller Cup\""));
            Assert.Matches("_lt_available_livetickets_text \"1 Ticket\"(.|\n)*_live_ticket_toggle \\[toggle on\\]\r?\n *_register_btn \\[button\\]\r?\n", screens[roller - 1]);
            Assert.Matches("_name_text \"High Roller Cup\"(\r?\n +_[^\n]*){6}\r?\n *_unregister_btn \\[button\\]", screens[roller]);
            Assert.Matches("_currency_livetickets_text \\[button\\]\r?\n *_text \"0\"", screens[roller + 1]);
            var last = screens[^4].Substring(screens[^4].IndexOf("popup_instantiate_fullscreen_LiveEvent_Redeem_W(Clone)"));
            Assert.Contains("_completePanel", last);
            var amounts = screens[^7].Substring(screens[^7].IndexOf("popup_instantiate_layer_Filter_W(Clone)")).Replace("\r", "");
            Assert.Matches("_toggle \\[toggle on\\]\n *_fieldText \"20\"(.|\n)*_fieldText \"50\"(.|\n)*_fieldText \"100\"(.|\n)*_fieldText \"500\"", amounts);
            Assert.Contains("_amazon\n          _emailText \"me@mail.example\"\n          _amount_text \"100\"", screens[^6].Replace("\r", ""));
            Assert.Contains("_tdollar_text \"2,900\"", screen);
            Assert.Contains("_msg_text \"Connect your Luxon account to redeem.\"", screen);
            Assert.Contains("_luxon\n          _emailText \"\"\n          _amount_text \"1,000\"", last.Replace("\r", ""));
            Assert.Contains("_tdollar_text \"1,900\"", last);
            Assert.Matches("_redeemButton \\[button off\\]\r?\n *_redeemText \"1,000\"", screens[^3]);
            Assert.Contains("_nickNameInputField [input \"AceOfRivers\"]", screens[^2]);
            Assert.Matches("_redeemButton \\[button\\]\r?\n *_redeemText \"1,000\"", screens[^2]);
            Assert.Contains("_completePanel", screens[^1]);
            Assert.Contains("_ralverel\n          _emailText \"\"\n          _amount_text \"1,000\"", screens[^1].Replace("\r", ""));
            Assert.Contains("_tdollar_text \"900\"", screens[^1]);
        }

        private const string Keypad = "popup_instantiate_layer_bottom_ralverel_redeem_keypad(Clone)";

        // A free satellite is registered for from its information (the registration popup confirms it, the players tab,
        // opened once while it was empty, lists the player with the start chips, the blinds tab lists the levels on its first
        // view and when opened again, and the information offers to unregister), and the unregistration is confirmed and done.
        [Fact]
        public void RegisteringAndUnregisteringForASatellite()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, DataDirOnStage1(), "wait 8", "click _guest_login_button", "wait 6",
                "click _normal", "wait 3", "click tab_blinds", "wait 2", "screen", "click tab_players", "wait 2", "click tab_detail",
                "wait 1", "click _regist_btn", "wait 2", "click _confirmButton", "wait 2",
                "click _complete_registration_btn", "wait 1", "click tab_players", "wait 2", "screen", "click tab_blinds", "wait 2",
                "screen", "click _unreg_btn", "wait 1", "click _buttonUnRegisterObj", "wait 2", "screen");
            var screens = screen.Split("RumManager");
            Assert.Matches("_level_text \"1\"\r?\n *_blinds_text \"50/100\"", screens[^4]);
            Assert.Matches("_level_text \"1\"\r?\n *_blinds_text \"50/100\"", screens[^2]);
            Assert.Matches("_player_text \"Player100001\"\n *_chips_text\n *_layout\n *noIcon\n *Text \"10,000\"", screen.Replace("\r", ""));
            Assert.Contains("popup_instantiate_bottom_W_Satellite_UnRegistration_W(Clone)", screen);
            Assert.Contains("_unregistration_complete_obj", screen);
            Assert.Contains("_regist_btn [button]", screen);
        }

        // The server's lucky draw is offered at log-in and entered; a coupon typed on the me tab: an unknown code is
        // refused under the field, the server's welcome code gives its ticket in the reward popup. A friend who joins with
        // the player's user ID as referral code (after one naming no player, refused) opens the first refer-a-friend step (of
        // three, the last a gift card), which the player then claims; with two more friends the gift card is claimed too, to
        // the e-mail typed on its first step and shown on its second, with the ticket its step shows (the me tab's stage 2
        // tickets: the coupon's, the first step's and the last's). The friend, a member by a coupon, is offered its own
        // reward once the identity check closes, and claims its ticket.
        [Fact]
        public void LuckyDrawCouponAndReferAFriend()
        {
            using var server = new ServerStandIn("--lucky-draw", "\"A trip to the Spring Main Event\"");
            var player = StartRun.NewDataDir();
            var screen = StartRun.Run(server, player, "wait 8", "click _guest_login_button", "wait 6",
                "click _event_button_1_obj", "wait 2", "screen",
                "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip nosuch", "click _confirm_btn", "wait 2",
                "screen", "type _code_ip welcome2025", "click _confirm_btn", "wait 2", "screen");
            Assert.Contains("_prize_text \"A trip to the Spring Main Event\"", screen);
            Assert.Contains("_event_button_2_obj [button]", screen);
            Assert.Contains("_error_text \"This coupon code does not exist.\"", screen);
            Assert.Contains("popup_instantiate_layer_coupon_reward_W(Clone)", screen);
            Assert.Contains("_rewardText \"Stage 2 Ticket\"", screen);
            var id = Regex.Match(screen, "_user_id_text \"ID: ([^\"]+)\"").Groups[1].Value;
            var more = Enumerable.Range(0, 2).Select(_ => System.Threading.Tasks.Task.Run(() => StartRun.Run(server, StartRun.NewDataDir(),
                "wait 8", "click _guest_login_button", "wait 6", "type _refer_code_inputfield " + id, "click btn_ok", "wait 2"))).ToArray();
            var friend = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6",
                "type _refer_code_inputfield NOSUCH123", "click btn_ok", "wait 2", "screen",
                "type _refer_code_inputfield " + id, "click btn_ok", "wait 2", "click me", "wait 2", "click _coupon_obj", "wait 1",
                "type _code_ip member30", "click _confirm_btn", "wait 2", "click btn_edit_profile", "wait 2", "click _kyc_btn", "wait 2",
                "click popup_instantiate_layer_W_KYCVerifyYourIdentity(Clone)/_close_button", "wait 1",
                "click popup_instantiate_fullscreen_W_Profile_Setting(Clone)/btn_ok", "wait 2", "screen",
                "click popup_instantiate_layer_W_Refer_A_Friend_Reward_Ticket(Clone)/_confirmButton", "wait 2", "click club", "wait 1",
                "click me", "wait 2", "screen").Split("\n--\n");
            Assert.Contains("The account does not exist.", friend[0]);
            Assert.Contains("Refer_A_Friend_Reward_Ticket(Clone)\n      _rewardCountText \"1 Ticket(s)\"", friend[1]);
            Assert.Matches("_currency_stage_2_tickets_text \\[button\\]\r?\n *_text \"1\"", friend[2]);
            System.Threading.Tasks.Task.WaitAll(more);
            screen = StartRun.Run(server, player, "wait 10", "click me", "wait 1", "click _refer_a_friend_btn_obj", "wait 2", "screen",
                "click _claimButton", "wait 1", "screen", "click _confirmButton", "wait 2", "click _claimButton#3", "wait 1",
                "type _input_user_id_inputField dara.voss@riverboard.example", "click _next_button", "wait 1", "screen",
                "click _confirm_button", "wait 2", "screen", "click club", "wait 1", "click me", "wait 2", "screen");
            Assert.Contains("_friendText \"3\"", screen);
            Assert.Contains("_email_text \"dara.voss@riverboard.example\"", screen);
            Assert.Contains("_rankText \"3\"", screen);
            Assert.Contains("Gift Card($50)", screen);
            Assert.Contains("_rewardCountText \"1 Ticket(s)\"", screen);
            var last = screen.Substring(screen.LastIndexOf("Refer_A_Friend_Event(Clone)"));
            Assert.Matches("_recvGo\r?\n *_ticketGo", last);
            Assert.Matches("_recvGo\r?\n *_amazonGo", last);
            Assert.Matches("_currency_stage_2_tickets_text \\[button\\]\r?\n *_text \"3\"", screen.Substring(screen.LastIndexOf("RumManager")));
        }

        // The satellite tab's "my tickets" lists the tickets the account holds (here the stage 2 ticket a coupon gave;
        // the T-dollar coupon's reward reads as its sum); on the me tab a tap on the stage 2 tickets lists the stage tickets and
        // that ticket's history, one on the T-dollars their history; a member redeems T$1,000 of them (the keypad first asks
        // for at least T$100; the redeem first stops at the identity check, which the player sends from its prompt and the
        // review verifies), and the history then lists the redeem above the coupon's T-dollars; the live tickets' history
        // opens too (a coupon's ticket, which its filter's Used leaves out); the T-dollar history's filter (All, Redeemed,
        // Awarded: one choice, Redeemed picked switches All off) then lists the redeem alone.
        [Fact]
        public void MyTicketsHistoriesAndTDollarRedeem()
        {
            using var server = new ServerStandIn("--kyc-verify");
            var screen = StartRun.Run(server, ProfileExtrasTests.DataDirWithDocument(), new[] { "wait 8", "click _guest_login_button", "wait 6",
                "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip welcome2025", "click _confirm_btn", "wait 2",
                "click _coupon_obj", "wait 1", "type _code_ip member30", "click _confirm_btn", "wait 2",
                "click _coupon_obj", "wait 1", "type _code_ip tdollar3000", "click _confirm_btn", "wait 2", "screen",
                "click _coupon_obj", "wait 1", "type _code_ip liveticket", "click _confirm_btn", "wait 2",
                "click satellite_stage1", "wait 2", "click _my_ticket_btn", "wait 2", "screen", "click me", "wait 1",
                "click _currency_stage_2_tickets_text", "wait 2", "screen", "click _currency_dollar_text", "wait 2", "screen",
                "click _redeemBtnObj", "wait 2", "click _showKeypadButton", "wait 1", "screen", "click _add_1000_btn", "wait 1",
                "click " + Keypad + "/_confirm_btn", "wait 1", "click _confirmButton", "wait 2", "screen", "click _yes_button", "wait 2" }
                .Concat(ProfileExtrasTests.Kyc).Concat(ProfileExtrasTests.UploadAndSend).Concat(new[] {
                "click _confirmButton", "wait 2", "click _redeemButton", "wait 2", "screen",
                "click _currency_livetickets_text", "wait 2", "screen",
                "click popup_instantiate_fullscreen_Me_LiveTicket_detail_W(Clone)/_filter/_button", "wait 2",
                "toggle _prefab(Clone)/_toggle#2", "click _completeButton", "wait 3", "screen",
                "click popup_instantiate_fullscreen_Me_LiveTicket_detail_W(Clone)/_close_btn", "wait 1",
                "click popup_instantiate_fullscreen_Me_Tdollar_detail_W(Clone)/_filter/_button", "wait 2", "screen",
                "toggle _prefab(Clone)/_toggle#2", "wait 1", "screen", "click _completeButton", "wait 3", "screen" }).ToArray());
            Assert.Contains("_rewardText \"T$ 3,000\"", screen);
            Assert.Contains("popup_instantiate_bottom_W_MyTicket(Clone)", screen);
            Assert.Contains("_ticket_eligibilly_text \"Stage 2\"", screen);
            Assert.Contains("_ticket_expire_text \"Unlimited\"", screen);
            Assert.Contains("_ticket_num_text \"1 Ticket\"", screen);
            Assert.Contains("_ticket_num_text \"0 Ticket\"", screen);
            Assert.Contains("_content_text \"WELCOME2025\"", screen);
            Assert.Contains("_amount_text \"1 Ticket\"", screen);
            Assert.Contains("_amount_text \"L$3,000\"", screen);
            Assert.Contains("_error_msg_text \"The minimum redeem amount is T$100.\"", screen);
            Assert.Contains("Your identity has not been verified yet.", screen);
            Assert.Contains("popup_instantiate_fullscreen_Me_Tdollar_Redeem_W(Clone)\n      _completePanel", screen.Replace("\r", ""));
            Assert.Contains("_tdollar_text \"2,000\"", screen);
            var screens = screen.Split("\n--\n");
            var history = screens[^5].Substring(screens[^5].LastIndexOf("Me_Tdollar_detail_W(Clone)"));
            int redeemed = history.IndexOf("_amount_text \"L$-1,000\""), awarded = history.IndexOf("_amount_text \"L$3,000\"");
            Assert.True(redeemed >= 0 && redeemed < awarded);
            var live = screens[^6].Substring(screens[^6].IndexOf("Me_LiveTicket_detail_W(Clone)"));
            Assert.Matches("_title_text \"Coupon\"\r?\n *_amount_text \"1 Ticket\"", live);
            var used = screens[^5].Substring(screens[^5].IndexOf("Me_LiveTicket_detail_W(Clone)"));
            Assert.DoesNotContain("_title_text \"Coupon\"", used);
            Assert.Matches("_filter\r?\n *_button \\[button\\]\r?\n *_text \"Used\"", used);
            var filter = screens[^4].Substring(screens[^4].IndexOf("popup_instantiate_layer_Filter_W(Clone)")).Replace("\r", "");
            Assert.Matches("_toggle \\[toggle on\\]\n *_fieldText \"All\"\n(.|\n)*_fieldText \"Redeemed\"\n(.|\n)*_fieldText \"Awarded\"", filter);
            var picked = screens[^3].Substring(screens[^3].IndexOf("popup_instantiate_layer_Filter_W(Clone)")).Replace("\r", "");
            Assert.Matches("_toggle \\[toggle off\\]\n *_fieldText \"All\"\n *_prefab\\(Clone\\)\n *_toggle \\[toggle on\\]\n *_fieldText \"Redeemed\"", picked);
            var redeems = screens[^2].Substring(screens[^2].LastIndexOf("Me_Tdollar_detail_W(Clone)")).Replace("\r", "");
            Assert.Contains("_amount_text \"L$-1,000\"", redeems);
            Assert.DoesNotContain("_amount_text \"L$3,000\"", redeems);
            Assert.Matches("_filter\n *_button \\[button\\]\n *_text \"Redeemed\"", redeems);
        }

        // After registering for a satellite, the me tab's hand history (my tournaments) counts it as played and lists
        // it in progress; the in-the-money switch then leaves the list empty, as no tournament has paid yet.
        [Fact]
        public void MyTournamentsListTheEnteredTournament()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, DataDirOnStage1(), "wait 8", "click _guest_login_button", "wait 6",
                "click _normal", "wait 3", "click _regist_btn", "wait 2", "click _confirmButton", "wait 2",
                "click _complete_registration_btn", "wait 1", "click me", "wait 2", "click btn_hand_history", "wait 3", "screen",
                "click _itm_off", "wait 2", "screen");
            Assert.Contains("popup_instantiate_fullscreen_W_My_Tournament(Clone)", screen);
            Assert.Contains("_playedTournamentText \"1\"", screen);
            Assert.Contains("_statusText \"In Progress\"", screen);
            Assert.Contains("_noDataGo", screen);
            Assert.Contains("_itm_on [button]", screen);
        }
    }
}
