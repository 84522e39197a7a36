using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class ClubHostTests
    {
        // #11.9: the owner of a club MTT opens its host settings, picks a new start time on the time picker's wheels (a drag of
        // the minute wheel one step on) and confirms: Club_Set_StartTime is sent, the server stores the time and the club's
        // list shows it. A start the owner drags into the past (today, hours back) is refused by the picker.
        [Fact]
        public void TheOwnerChangesAClubMttsStartTimeAndAStartInThePastIsRefused()
        {
            using var server = new ServerStandIn();
            var parts = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "wait 1",
                "click Create_Club_Button", "wait 2", "type _club_name_input_field MyClub", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Enter_Club_Button", "wait 3",
                "click _club_create_game_button_obj", "wait 2", "click _mtt_button", "wait 2",
                "type _mtt_panel/_table_name_input_field Big MTT", "click _mtt_panel/_start_time_text", "wait 2",
                "click _time_toggles/_reg", "wait 1", "click _confirmButton", "wait 1", "click _mtt_panel/_create_game_button", "wait 3",
                "click _enter_button", "wait 3", "click _host_setting_btn", "wait 2", "click _startTimeButton", "wait 2",
                "scroll _minute/_view 1", "wait 1", "screen", "click _confirmButton", "wait 5", "screen",
                "click _host_setting_btn", "wait 2", "click _startTimeButton", "wait 2",
                "scroll _date/_view -1", "scroll _hour/_view -30", "click _confirmButton", "wait 1", "screen").Split("\n--\n");
            Assert.Equal(4, parts.Length);
            var picked = Regex.Match(parts[0], "_date_text \"[^\"]* (\\d\\d:\\d\\d)\"").Groups[1].Value;
            Assert.Matches("^\\d\\d:\\d5$", picked);
            Assert.DoesNotMatch("_tour_start_text \"[^\"]*" + picked + "\"", parts[0]);
            Assert.Matches("_tour_start_text \"[^\"]*" + picked + "\"", parts[1]);
            Assert.DoesNotContain("Tournament_TimeSetting", parts[1]);
            Assert.Contains("The start time has already passed.", parts[2]);
            Assert.Matches("_tour_start_text \"[^\"]*" + picked + "\"", parts[2]);
        }
    }
}
