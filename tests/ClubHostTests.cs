using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class ClubHostTests
    {
        // the owner of a club MTT opens its host settings, picks a new start time on the time picker's wheels (a drag of
        // the minute wheel one step on) and confirms: Club_Set_StartTime is sent, the server stores the time and the club's
        // list shows it. A start the owner drags into the past (today, hours back, or 00:00 where the wheel stops; the minutes to
        // :00, so that it has passed at any time of day) is refused by the picker.
        // the MTT is a PKO bounty tournament, half of its buy-in the bounty: the list row marks it PKO and the
        // information splits the buy-in into the prize pool's part, the bounty and the fee, and names the bounty; the owner
        // registers for it from the information before opening its host settings. Its re-entry line charges the whole entry
        // (the prize pool's part, the bounty and the fee) without counting the bounty twice.
        [Fact]
        public void TheOwnerChangesAClubMttsStartTimeAndAStartInThePastIsRefused()
        {
            using var server = new ServerStandIn();
            var parts = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub, .. StartRun.OwnerMakesAnMtt[..^2],
                "click _mtt_panel/_bounty/_off", "slide _mtt_panel/_bountyAmountSlider 2",
                "slide _mtt_panel/_late_registration_slider 3", "click _mtt_panel/_reentry_on_toggle", "screen", .. StartRun.OwnerMakesAnMtt[^2..],
                "click _enter_button", "wait 3", "screen", "click _regist_btn", "wait 3", "click _confirmButton", "wait 3", "click _ok_button", "wait 3",
                "click _host_setting_btn", "wait 2", "click _startTimeButton", "wait 2",
                "scroll _minute/_view 1", "wait 1", "screen", "click _confirmButton", "wait 5", "screen",
                "click _host_setting_btn", "wait 2", "click _startTimeButton", "wait 2",
                "scroll _date/_view -1", "scroll _hour/_view -30", "scroll _minute/_view -30", "click _confirmButton", "wait 1", "screen"]).Split("\n--\n");
            Assert.Equal(6, parts.Length);
            Assert.Contains("_bountyAmountText \"Bounty: 1/2 of the buy-in\"", parts[0]);
            Assert.Matches("_label \"Big MTT\"(.|\n)*?_bountyObj\n *_pkoBountyObj\n *_enter_button", parts[1]);
            Assert.Matches("_itemBuyIn\n *_valueText \"45\\+45\\+10\"\n *_itemBounty\n *_valueText \"Progressive knockout: [^\"]*<color=\\\"#FFB637\\\">45</color>", parts[1]);
            Assert.Contains("_valueText \"Up to 3 re-entries: 1,000 chips for 100\"", parts[1]);
            // the row's buy-in is the whole entry, fee and bounty in it, its players the MTT's most; the owner's entry
            // (paid from the club chips) reaches the open list: its prize pool's part of the buy-in
            Assert.Matches("_label \"Big MTT\"(.|\n)*?_go_tour_players\n *_tour_player_count \"1,000\"(.|\n)*?_tour_buy_in_text \"100\"\n *_tour_prize_text \"0\"", parts[1]);
            Assert.Matches("_label \"Big MTT\"(.|\n)*?_tour_prize_text \"45\"", parts[2]);
            parts = parts[2..];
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
