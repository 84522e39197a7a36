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

        // Job 5: the passport tab lists the live events from the server; a tap opens the event's detail, and a guest with no
        // T-dollars who asks to register is told the buy-in is short (the register button stays off).
        [Fact]
        public void PassportListsLiveEventsAndRefusesAShortBuyIn()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6",
                "click passport", "wait 3", "click _item(Clone)", "wait 2", "click _register_btn", "wait 1", "screen");
            Assert.Contains("_live_title_text \"Spring Main Event\"", screen);
            Assert.Contains("_list_venue_text \"Harbour Resort\"", screen);
            Assert.Contains("popup_instantiate_fullscreen_LiveEvent_detail_W(Clone)", screen);
            Assert.Contains("_eligible_amount \"1,500\"", screen);
            Assert.Contains("_notice_msg_text \"You do not have enough T$ for this buy-in.\"", screen);
            Assert.Contains("_register_btn [button off]", screen);
        }

        // Job 3: a free satellite is registered for from its information (the registration popup confirms it and the
        // information then offers to unregister), and the unregistration is confirmed and done.
        [Fact]
        public void RegisteringAndUnregisteringForASatellite()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, DataDirOnStage1(), "wait 8", "click _guest_login_button", "wait 6",
                "click _normal", "wait 3", "click _regist_btn", "wait 2", "click _confirmButton", "wait 2",
                "click _complete_registration_btn", "wait 1", "click _unreg_btn", "wait 1", "click _buttonUnRegisterObj",
                "wait 2", "screen");
            Assert.Contains("popup_instantiate_bottom_W_Satellite_UnRegistration_W(Clone)", screen);
            Assert.Contains("_unregistration_complete_obj", screen);
            Assert.Contains("_regist_btn [button]", screen);
        }

        // Job 7: a coupon typed on the me tab: an unknown code is refused under the field, the server's welcome code gives
        // its ticket in the reward popup.
        [Fact]
        public void RedeemingACoupon()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6",
                "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip nosuch", "click _confirm_btn", "wait 2",
                "screen", "type _code_ip welcome2025", "click _confirm_btn", "wait 2", "screen");
            Assert.Contains("_error_text \"This coupon code does not exist.\"", screen);
            Assert.Contains("popup_instantiate_layer_coupon_reward_W(Clone)", screen);
            Assert.Contains("_rewardText \"Stage 2 Ticket\"", screen);
        }

        // Job 6: the satellite tab's "my tickets" lists the tickets the account holds (here the stage 2 ticket a coupon gave).
        [Fact]
        public void MyTicketsListTheHeldTickets()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6",
                "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip welcome2025", "click _confirm_btn", "wait 2",
                "click satellite_stage1", "wait 2", "click _my_ticket_btn", "wait 2", "screen");
            Assert.Contains("popup_instantiate_bottom_W_MyTicket(Clone)", screen);
            Assert.Contains("_ticket_eligibilly_text \"Stage 2\"", screen);
            Assert.Contains("_ticket_expire_text \"Unlimited\"", screen);
        }

        // Job 8: after registering for a satellite, the me tab's hand history (my tournaments) counts it as played and lists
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
