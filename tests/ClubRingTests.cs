using Xunit;

namespace Tests
{
    public class ClubRingTests
    {
        // a new account makes a club, enters it and opens the create-game popup's template tab
        private static string[] MasterOnTheTemplateTab(params string[] more)
        {
            var steps = new System.Collections.Generic.List<string> { "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1",
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Ring Club", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
                "click _club_create_game_button_obj", "wait 2", "click _templete_tab", "wait 2" };
            steps.AddRange(more);
            return steps.ToArray();
        }

        [Fact]
        public void TheMasterCreatesARingGameFromAnOperatorTemplateAndItJoinsTheClubList()
        {
            using var server = new ServerStandIn();
            var parts = StartRun.Run(server, StartRun.NewDataDir(), MasterOnTheTemplateTab("screen",
                "click _nlh_select_toggle#2", "wait 1", "click start_create_button", "wait 4", "click _club_share_button_obj", "wait 1", "screen")).Split("\n--\n");
            Assert.Equal(3, parts.Length);
            // the operator's NLH templates are on the NLH tab
            Assert.Contains("_game_title_text \"NLH 1/2\"", parts[0]);
            Assert.Contains("_game_title_text \"NLH 1/2 Approval\"", parts[0]);
            Assert.Contains("_game_max_player_text \"6\"", parts[0]);
            // the table made from the second one is the club's game
            Assert.DoesNotContain("popup_instantiate_fullscreen_CreateGame(Clone)", parts[1]);
            Assert.Contains("Lobby_Club_Game_List_Item(Clone)", parts[1]);
            Assert.Contains("_game_title_text \"NLH 1/2 App...\"", parts[1]);
            Assert.Contains("_game_player_text \"0/6\"", parts[1]);
            // the template lock covered the screen while the table was made, and closed with the answer
            Assert.Contains("Popup/ClubCreateTempleteLock/Close Succeeded", parts[1]);
            Assert.DoesNotContain("popup_instantiate_layer_Create_Templete_Lock", parts[1]);
            // the club's share button hands the club's link to the share sheet
            Assert.Contains("[NativeShare] no share sheet on this player: Ring Club (", parts[1]);
        }
    }
}
