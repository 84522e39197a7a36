using Xunit;

namespace Tests
{
    public class ClubLeaderboardTests
    {
        // the house club runs "Weekly" (500.00 chips to its first) and "Daily" has ended. Entering the club, a guest
        // gets Daily's result (not placed) and closes it; the club's header shows the leaderboard button. The guest folds a hand
        // at NLH 1/2 (2.00 lost) and opens the leaderboards (and their help, the player's guide): Weekly runs with the guest first
        // on -2 points for the 500 prize, one player; its detail shows the same place and the ranking row; the ended tab lists
        // Daily, where the guest has no place
        [Fact]
        public void AMemberSeesTheRunningLeaderboardItsDetailAndRankingAndClosesAnEndedOnesResult()
        {
            using var server = new ServerStandIn("--leaderboard", "Weekly", "--ended-leaderboard", "Daily");
            var parts = StartRun.Run(server, StartRun.NewDataDir(),
                "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "screen",
                "click popup_instantiate_layer_Leaderboard_Result(Clone)/_closeButton", "wait 2",
                "click _enter_button", "wait 4", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn",
                "click _confirmButton", "wait 5", "click _btnFold", "wait 2", "click table0/_leaveButton", "wait 1",
                "click popup_instantiate_layer_InGameMessageBoxPopup(Clone)/_confirmButton", "wait 3",
                "click _club_leaderboard_button_obj", "wait 3", "click _helpButton", "wait 1", "screen",
                "click popup_instantiate_layer_Leaderboard_Guide(Clone)/_closeButton", "wait 1", "click _inProgressPanel/_list_scroll/Viewport/Content/_item(Clone)", "wait 3", "screen",
                "click popup_instantiate_fullscreen_Leaderboard_Main_detail(Clone)/_closeButton", "wait 2", "click _endedTab", "wait 3", "screen").Split("--\n");
            Assert.Matches(@"popup_instantiate_layer_Leaderboard_Result\(Clone\)\s+_title_text ""Daily""\s+_rank_text ""-""\s+_point_text ""0""\s+_no_reward", parts[0]);
            Assert.Contains("_club_leaderboard_button_obj [button]", parts[0]);
            Assert.DoesNotContain("popup_instantiate_layer_Leaderboard_Result(Clone)", parts[1]);
            Assert.Matches(@"_inprogress_my_rank_text ""1""\s+_inprogress_my_points_text ""-2""\s+_inprogress_my_prize\s+_chip\s+_text ""500""", parts[1]);
            Assert.Matches(@"_in_progress\s+_title_text ""Weekly""[\s\S]*_text ""500""\s+_participants_text ""1""", parts[1]);
            Assert.Matches(@"popup_instantiate_layer_Leaderboard_Guide\(Clone\)\s+_lean_snap\s+_player\s+_closeButton", parts[1]);
            var detail = parts[2].Substring(parts[2].IndexOf("popup_instantiate_fullscreen_Leaderboard_Main_detail(Clone)"));
            Assert.Matches(@"_club\s+_rank_text ""1""\s+_nickname_text ""Player100001""\s+_point_text ""-2""\s+_currency\s+_chip\s+_text ""500""", detail);
            Assert.Contains("_title_text \"Weekly\"", detail);
            Assert.Contains("_state_text \"In Progress\"", detail);
            Assert.Matches(@"_my_rank_text ""1""\s+_my_points_text ""-2""", detail);
            Assert.Matches(@"_ended_my_rank_text ""-""[\s\S]*_ended\s+_title_text ""Daily""[\s\S]*_participants_text ""0""", parts[3]);
            Assert.DoesNotContain("_title_text \"Weekly\"", parts[3].Substring(parts[3].IndexOf("_endedPanel")));
        }

        // the lobby's rules: with only an ended leaderboard the club's header has no leaderboard button, yet its result comes
        // once; closed, it does not come again when the club is opened anew
        [Fact]
        public void AnEndedLeaderboardBringsItsResultOnceAndNoLeaderboardButton()
        {
            using var server = new ServerStandIn("--ended-leaderboard", "Daily");
            var parts = StartRun.Run(server, StartRun.NewDataDir(),
                "wait 8", "click _guest_login_button", "wait 6", "click Enter_Club_Button", "wait 4", "screen",
                "click popup_instantiate_layer_Leaderboard_Result(Clone)/_closeButton", "wait 2", "click home", "wait 3",
                "click Enter_Club_Button", "wait 4", "screen").Split("--\n");
            Assert.Contains("_title_text \"Daily\"", parts[0]);
            Assert.Contains("Lobby_Club_Game_List_clubinfo_Item(Clone)", parts[0]);
            Assert.DoesNotContain("_club_leaderboard_button_obj", parts[0]);
            Assert.Contains("Lobby_Club_Game_List_clubinfo_Item(Clone)", parts[1]);
            Assert.DoesNotContain("popup_instantiate_layer_Leaderboard_Result(Clone)", parts[1]);
        }

        // a guest's own club has "Big MTT" (made from the MTT form, starting tomorrow); in a new MTT form the satellite switch opens
        // the picker of the MTTs a satellite may feed, which lists Big MTT; picking it turns satellite on with Big MTT as the
        // target (the first form closed once its MTT was made). The satellite "Sat One" (a lower buy-in, starting today) is
        // made: the list marks it "Stage 1" and Big MTT "Final", and Big MTT's information opens a fifth tab listing Sat One
        [Fact]
        public void MasterPicksTheMttANewSatelliteFeeds()
        {
            using var server = new ServerStandIn();
            var parts = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub, .. StartRun.OwnerMakesAnMtt[..7],
                "scroll _date/_view 1", "wait 1", .. StartRun.OwnerMakesAnMtt[7..],
                "click _club_create_game_button_obj", "wait 2", "click _mtt_button", "wait 2", "click _mtt_panel/_satellite/_off", "wait 3", "screen",
                "click popup_instantiate_layer_SatelliteTarget(Clone)/_panel/_scroll/Viewport/Content/Lobby_Club_Game_List_Item(Clone)", "wait 2",
                "screen", "type _mtt_panel/_table_name_input_field Sat One", "click _mtt_panel/_total_buy_in_textfield", "type _mtt_panel/_total_buy_in_inputfield 20",
                "click _mtt_panel/_start_time_text", "wait 2", "click _time_toggles/_reg", "wait 1", "click _confirmButton", "wait 1",
                "click _mtt_panel/_create_game_button", "wait 3", "screen", "click _enter_button#2", "wait 3", "click tab_satellite", "wait 3", "screen"]).Split("--\n");
            var picker = parts[0].Substring(parts[0].IndexOf("popup_instantiate_layer_SatelliteTarget(Clone)"));
            Assert.Matches(@"^popup_instantiate_layer_SatelliteTarget\(Clone\)\s+_panel\s+_scroll\s+Viewport\s+Content\s+Lobby_Club_Game_List_Item\(Clone\) \[button\][\s\S]*?_text ""MTT""[\s\S]*?_label ""Big MTT""", picker);
            Assert.DoesNotContain("popup_instantiate_layer_SatelliteTarget(Clone)", parts[1]);
            var form = parts[1].Substring(parts[1].LastIndexOf("popup_instantiate_fullscreen_CreateGame_NewTable(Clone)"));
            Assert.Matches(@"_satellite_game_on_obj\s+_satellite_game_target[\s\S]*?_label ""Big MTT""", form);
            Assert.DoesNotContain("_satellite_game_off_obj", form);
            Assert.Contains("_table_name_input_field [input \"\"]", form);
            Assert.Matches(@"_satelliteText ""Stage 1""[\s\S]*?_label ""Sat One""[\s\S]*?_satelliteText ""Final""[\s\S]*?_label ""Big MTT""", parts[2]);
            var tab = parts[3].Substring(parts[3].IndexOf("Tournament_MTT_Information(Clone)"));
            Assert.Contains("_title_text \"Big MTT\"", tab);
            Assert.Matches(@"Tournament_Information_SatellitePanel\(Clone\)\s+_scroll\s+Viewport\s+Content\s+Lobby_Club_Game_List_Item\(Clone\)[\s\S]*?_label ""Sat One""", tab);
        }
    }
}
