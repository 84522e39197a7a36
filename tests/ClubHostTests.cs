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
            var parts = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub, .. StartRun.OwnerMakesAnMtt,
                "click _enter_button", "wait 3", "click _host_setting_btn", "wait 2", "click _startTimeButton", "wait 2",
                "scroll _minute/_view 1", "wait 1", "screen", "click _confirmButton", "wait 5", "screen",
                "click _host_setting_btn", "wait 2", "click _startTimeButton", "wait 2",
                "scroll _date/_view -1", "scroll _hour/_view -30", "click _confirmButton", "wait 1", "screen"]).Split("\n--\n");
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
