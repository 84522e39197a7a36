using System.Linq;
using Xunit;

namespace Tests
{
    public class AgentsTests
    {
        // a guest makes "MyClub" (ID 101002), lets members in without approval and two guests join it (Player100002, whose
        // data folder is first, and Player100003); the steps then run as the master, in its club's member list
        private static string[] MasterWithTwoMembers(ServerStandIn server, out string first, params string[] more)
        {
            first = null;
            string master = StartRun.NewDataDir();
            StartRun.Run(server, master, [.. StartRun.GuestMakesAClub,
                "click _member_button", "wait 3", "click _applicationTab", "wait 2", "click _autoApproveToggle", "wait 2"]);
            for (int i = 0; i < 2; i++)
                StartRun.Run(server, i == 0 ? first = StartRun.NewDataDir() : StartRun.NewDataDir(), StartRun.GuestAsksToJoinClub101002);
            return new[] { master, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _member_button", "wait 3" }.Concat(more).ToArray();
        }

        // the master makes Player100002 an agent; the agent's downline edit offers Player100003 (not the master),
        // ticked and saved it is the agent's one downline player; the agent's statistics count it and the chips of both;
        // Player100003's detail shows its upline agent; unlinked, the detail offers a link, and linking it to the agent
        // chosen from the club's agent list shows the upline again; the agent's club admin is the agent panel, from its joining; the master sends out to all three at once
        [Fact]
        public void MasterBuildsAnAgentsDownlineAndLinksAndUnlinksAnUpline()
        {
            using var server = new ServerStandIn();
            var run = MasterWithTwoMembers(server, out string agent, "type _searchInput Player100002", "wait 2", "click _detailButton", "wait 3",
                "click _playerPanel/_holder/_roleFilterButton", "wait 2", "toggle _prefab(Clone)/_toggle#3", "click _completeButton", "wait 1",
                "click _changeButton", "wait 3", "click _agentPanel/_holder/_manageGroup/DonwlineAgent/Button", "wait 2", "click _editTab", "wait 2", "screen",
                "toggle Club_Downline_Edit_Item(Clone)/_selectToggle", "click _editButton", "wait 3", "screen",
                "click popup_instantiate_fullscreen_Club_Downline_Player(Clone)/_closeButton", "wait 1",
                "click _agentPanel/_holder/_manageGroup/Statistics/Button", "wait 3", "screen",
                "click popup_instantiate_fullscreen_Club_Agent_Statistics(Clone)/_closeButton", "click popup_instantiate_fullscreen_Club_Member_Detail(Clone)/_closeButton", "wait 1",
                "type _searchInput Player100003", "wait 2", "click _detailButton", "wait 3", "screen",
                "click _playerPanel/_holder/_manageGroup/UplineAgent/Button", "wait 2", "click _unLinkButton", "wait 3", "screen",
                "click _playerPanel/_holder/_manageGroup/UplineAgent/Button", "wait 2", "screen", "toggle Club_Agent_Link_Item(Clone)/_selectToggle",
                "click _linkButton", "wait 3", "screen");
            var parts = StartRun.Run(server, run[0], run[1..]).Split("--\n");
            Assert.Matches(@"Club_Downline_Edit_Item\(Clone\)\s+_selectToggle \[toggle off\][\s\S]*_nickNameText ""Player100003""", parts[0]);
            var edit = parts[0].Substring(parts[0].IndexOf("Club_Downline_Player(Clone)"));
            Assert.DoesNotContain("Player100001", edit.Substring(0, edit.IndexOf("_system_top_obj")));
            Assert.Contains("_infoText \"The changes have been saved.\"", parts[1]);
            Assert.Matches(@"_totalPlayerText ""1""[\s\S]*Club_Downline_Player_Item\(Clone\)[\s\S]*_nickNameText ""Player100003""[\s\S]*_info1Agent\s+_text ""Player100002""", parts[1]);
            Assert.Contains("_downlineValueText \"1\"", parts[2]);
            Assert.Contains("_agentDownlineChipsText \"100\"", parts[2]);
            Assert.Contains("_agentTotalChipsText \"200\"", parts[2]);
            Assert.Matches(@"UplineAgent[\s\S]*TextNickname ""Player100002""[\s\S]*LinkedObj", parts[3]);
            Assert.Contains("_infoText \"The member has been unlinked from the agent.\"", parts[4]);
            Assert.Matches(@"UplineAgent[\s\S]*NotLinkedObj", parts[4]);
            Assert.Matches(@"Club_Agent_Link_Item\(Clone\)[\s\S]*_agentNameText ""Player100002""\s+_agentIDText ""[^""]*""\s+_agentDownlineText ""0 ", parts[5]);
            Assert.Contains("_infoText \"The member has been linked to the agent.\"", parts[6]);
            Assert.Matches(@"UplineAgent[\s\S]*TextNickname ""Player100002""[\s\S]*LinkedObj", parts[6]);
            var panel = StartRun.Run(server, agent, "wait 10", "click Enter_Club_Button#2", "wait 3", "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "screen");
            Assert.Matches(@"_agentPanel\s+_holder[\s\S]*_dateMainText ""Club Join Date""\s+_dateText """ + System.DateTime.Now.ToString("yyyy-MM-dd") + @"""\s+_gameDataText ""0""", panel);
            // the master's counter sends out to all three members at once: the popup lists the three rows
            var counter = StartRun.Run(server, run[0], "wait 10", "click Enter_Club_Button#2", "wait 3", "click Lobby_Club_View(Clone)/_bottom_btn/_cashier_button", "wait 3",
                "toggle _selectToggle#1", "toggle _selectToggle#2", "toggle _selectToggle#3", "click _sendButton", "wait 2", "screen");
            Assert.Equal(4, counter.Split("Counter_SendOut(Clone)")[1].Split("_goItem(Clone)").Length);
            Assert.Contains("_selectCountText \"3\"", counter);
        }
        // the master exports its club's data of today with the trade record to an address: the export is sent
        // and listed in the export history with its period, contents and address; resent to another address it must wait
        // before the next resend; the export form then offers the address last used
        [Fact]
        public void MasterExportsClubDataAndResendsItFromTheHistory()
        {
            using var server = new ServerStandIn();
            const string export = "popup_instantiate_fullscreen_ClubData_Export(Clone)";
            var parts = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub,
                "click Lobby_Club_View(Clone)/_bottom_btn/_data_button", "wait 2", "click popup_instantiate_fullscreen_ClubData(Clone)/_exportButton", "wait 2",
                "click " + export + "/_dataPanel/_items/_tradeRecord/_button", "type " + export + "/_dataPanel/_eMailInput boss@club.example",
                "click " + export + "/_dataPanel/_exportButton", "wait 3", "screen",
                "click popup_instantiate_fullscreen_ClubData(Clone)/_exportButton", "wait 2", "click " + export + "/_historyTab", "wait 2", "screen",
                "type ClubData_Export_History_Item(Clone)/_emailInput other@club.example", "click ClubData_Export_History_Item(Clone)/_resendButton", "wait 2", "screen",
                "click " + export + "/_closeButton", "wait 1", "click popup_instantiate_fullscreen_ClubData(Clone)/_exportButton", "wait 2", "screen"]).Split("--\n");
            var today = System.DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Contains("_infoText \"The data will be sent to your e-mail.\"", parts[0]);
            Assert.DoesNotContain(export, parts[0]);
            Assert.Matches(@"ClubData_Export_History_Item\(Clone\)\s+_dateText """ + today + " ~ " + today + @"""[\s\S]*_expandContentText ""- Club Data\n- Trade Record""\s+_resendButton \[button\]\s+_resendText ""Resend""\s+_emailInput \[input ""boss@club.example""\]", parts[1]);
            Assert.Contains("_infoText \"The e-mail has been sent again.\"", parts[2]);
            Assert.Matches(@"_resendButton \[button off\]\s+_resendText ""(30:00|29:[0-5]\d)""", parts[2]);
            Assert.Contains("_eMailInput [input \"other@club.example\"]", parts[3]);
        }
        // a player's club admin is the player panel: its joining date (today) and its own games by game type (none);
        // with a hand played at the club's table (--deal-seed 12: raised to 8.00, bet 6.00, lost at the showdown), the admin's
        // hand history lists that game, as ended (the player left the table to the house alone, which ends its game), and its
        // row opens the hand as the table's hand history shows it
        [Fact]
        public void PlayerSeesItsOwnFiguresInTheClubAdmin()
        {
            using var server = new ServerStandIn("--deal-seed", "12");
            var parts = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 3",
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "screen",
                "click _enter_button", "wait 4", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn", "click _confirmButton", "wait 5",
                "click _goOriginBtn", "click _keypad/_back_pad_button", "click _keypad/8", "click _btnEnter", "wait 4",
                "type _bet_amount_inputfield 6", "wait 1", "click popup_instantiate_layer_Raise_PC(Clone)/_confirmButton", "wait 4",
                "click _btnCheck", "wait 4", "click _btnCheck", "wait 10", "click table0/_leaveButton", "wait 1",
                "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 3",
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _playerPanel/_holder/_handHistoryButton", "wait 3", "screen", "click Admin_Hand_History_Item(Clone)/_detailButton", "wait 4", "screen").Split("--\n");
            var screen = parts[0];
            Assert.Matches(@"Admin_Hand_History_Item\(Clone\)[\s\S]*_label ""NLH 1/2""[\s\S]*_gameHandText ""1 hands""[\s\S]*_gameWinningText ""<color=#E42A05>-14</color>""", parts[1]);
            Assert.Matches(@"Admin_Hand_History_Item\(Clone\)[\s\S]*_gameState\s+_stateText ""Ended""", parts[1]);
            var hand = parts[2].Substring(parts[2].IndexOf("popup_instantiate_fullscreen_HandHistory(Clone)"));
            Assert.Contains("_stage_no_text \"#1\"", hand);
            Assert.Matches("_textName \"House\"\n *_textChips \"214\"", hand);
            Assert.Matches(@"_playerPanel[\s\S]*_dateMainText ""Club Join Date""\s+_dateText """ + System.DateTime.Now.ToString("yyyy-MM-dd") + @"""", screen);
            Assert.Matches(@"_nlhData\s+_gameText ""0""\s+_handText ""0""", screen);
            Assert.DoesNotContain("_masterPanel", screen);
        }
        // a guest makes a club of that name and applies from its admin panel to the union 050<last>
        private static string[] OwnClubApplyingTo(string club, string last) => new[]
        {
            "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1", "click Create_Club_Button", "wait 2",
            "type _club_name_input_field " + club, "click _change_btn", "wait 3",
            "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
            "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _joinUnionButton", "wait 2",
            "click _num0", "click _num5", "click _num0", "click _num" + last, "click _ok_button", "wait 2", "click _join_button", "wait 2",
        };

        // "MyClub" leaves its application to the house union and creates the union "Pokers" (0502, approved at
        // once), which "OtherClub" applies to and the master approves; the master's union credit grant lists OtherClub
        // with no credit; 50 sent out to it shows as its credit and the union's; 20 claimed back leaves 30; the record tab
        // lists both trades, newest first, and its filter's claim-back type the claim alone; OtherClub's trade record lists both from its side
        [Fact]
        public void UnionMasterGrantsCreditToAMemberClubAndClaimsSomeBack()
        {
            using var server = new ServerStandIn("--union", "Alliance", "--approve-unions");
            string master = StartRun.NewDataDir();
            StartRun.Run(server, master, OwnClubApplyingTo("MyClub", "1"));
            StartRun.Run(server, master, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 2",
                "click _cancel_application_button", "click _panel_second_obj/_confirm_button", "click _panel_third_obj/_confirm_button", "wait 2",
                "click _union_button_obj", "wait 2", "click _create_union_button", "wait 2", "type _create_union_name_input_field Pokers", "click _ok_btn", "wait 3");
            string other = StartRun.NewDataDir();
            StartRun.Run(server, other, OwnClubApplyingTo("OtherClub", "2"));
            var parts = StartRun.Run(server, master, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3",
                "click _applicationButton", "wait 3", "click _approveButton", "wait 3", "click popup_instantiate_layer_Applicants_Union(Clone)/_closeButton", "wait 1",
                "click _creditGrantButton", "wait 3", "screen", "toggle Union_Grant_Credit_Item(Clone)/_toggle", "click _sendOutBtn", "wait 2",
                "click _num5", "click _num0", "click _ok_button", "wait 3", "screen", "toggle Union_Grant_Credit_Item(Clone)/_toggle", "click _claimBackBtn", "wait 2",
                "click _num2", "click _num0", "click _ok_button", "wait 3", "screen", "click _recordTab", "wait 3", "screen",
                "click _recodePanel/_filter/_button", "wait 2", "toggle _typeGroup/_claimBack", "click _completeButton", "wait 3", "screen").Split("--\n");
            string member = StartRun.Run(server, other, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _union_button_obj", "wait 3",
                "click _tradeRecordButton", "wait 3", "screen");
            Assert.Matches(@"Union_Grant_Credit_Item\(Clone\)[\s\S]*_textChip ""0""\s+_info1Club\s+_text ""OtherClub""", parts[0]);
            Assert.Contains("_infoText \"The credit has been sent out.\"", parts[1]);
            Assert.Matches(@"_textChip ""50""\s+_info1Club\s+_text ""OtherClub""[\s\S]*_unionMemberCreditText ""50""", parts[1]);
            Assert.Contains("_infoText \"The credit has been claimed back from the club.\"", parts[2]);
            Assert.Matches(@"_textChip ""30""\s+_info1Club\s+_text ""OtherClub""[\s\S]*_unionMemberCreditText ""30""", parts[2]);
            Assert.Matches(@"_nickNameText ""Player100002""[\s\S]*_recordChipsText ""<color=#1DA660>\+20</color>""[\s\S]*_recordChipsText ""<color=#E42A05>50</color>""", parts[3]);
            Assert.Contains("_text \"Today,Claim Back,Newest\"", parts[4]);
            Assert.Contains("_recordChipsText \"<color=#1DA660>+20</color>\"", parts[4]);
            Assert.DoesNotContain("50</color>", parts[4]);
            Assert.Matches(@"_memberBalanceText ""30""[\s\S]*_unionMemberRecordChipsText ""<color=#E42A05>20</color>""[\s\S]*_unionMemberRecordChipsText ""<color=#1DA660>\+50</color>""", member);
        }
    }
}
