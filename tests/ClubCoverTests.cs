using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class ClubCoverTests
    {
        // the owner picks a picture for the club in the club edit popup; it is cropped, uploaded (/image p=2) and
        // sent with Club_Logo_Edit. A later log-in of the same account on a device without the picture (a new data folder
        // with the same device id) gets the club's picture from the server: the popup offers it in the gallery slot, and the
        // club image loader downloads the picture from the CDN (club/<name>.jpg) and keeps it in the device's club images.
        [Fact]
        public void APickedPictureIsUploadedAndTheServerGivesItBackAsTheClubsPicture()
        {
            using var server = new ServerStandIn();
            var dir = StartRun.NewDataDir();
            Directory.CreateDirectory(Path.Combine(dir, "file-dialog"));
            File.WriteAllBytes(Path.Combine(dir, "file-dialog", "cover.png"), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
            var screen = StartRun.Run(server, dir,
                "wait 8", "click _guest_login_button", "wait 6",
                "click Create_Club_Button", "wait 2", "type _club_name_input_field Other Club", "click _change_btn", "wait 3",
                "click popup_instantiate_fullscreen_W_Complete_Create_Club_New(Clone)/Close_Button", "wait 1",
                "click Enter_Club_Button#2", "wait 3", "click _club_name_change_button_obj", "wait 2", "screen",
                "click Logos/Logo0", "wait 6", "screen");
            // no picture of the club before the pick; the popup closes on the server's answer to the edit
            Assert.DoesNotContain("_uploadGo", screen);
            Assert.Equal(2, screen.Split("popup_instantiate_layer_Change_Name_Logo_Cover(Clone)").Length);

            var again = StartRun.NewDataDir();
            File.Copy(Path.Combine(dir, "playerprefs.json"), Path.Combine(again, "playerprefs.json"));
            File.Copy(Path.Combine(dir, "device-id"), Path.Combine(again, "device-id"));
            screen = StartRun.Run(server, again,
                "wait 8", "click _guest_login_button", "wait 6",
                "click Enter_Club_Button#2", "wait 3", "click _club_name_change_button_obj", "wait 2", "screen");
            var popup = screen.Substring(screen.IndexOf("popup_instantiate_layer_Change_Name_Logo_Cover(Clone)"));
            Assert.Contains("_uploadGo", popup);
            Assert.Contains("Logo0 [button]\n          Image\n          Selected", popup);
            Assert.Matches(@"AkamaiImage/Post Succeeded .*/club/100001_2_\d+\.png\.jpg", screen);
            Assert.DoesNotMatch(@"Failed .*/club/", screen);
            Assert.Single(Directory.GetFiles(Path.Combine(again, "club_image"), "100001_2_*.jpg"));
        }

        // a member is online on the home list while the owner disbands the club (by its ID): the server tells the
        // member (Club_Member_Del_INFO) and the member's home list no longer has the club
        [Fact]
        public async System.Threading.Tasks.Task AMembersHomeListLosesTheClubTheOwnerDisbands()
        {
            using var server = new ServerStandIn();
            var owner = StartRun.NewDataDir();
            var member = StartRun.NewDataDir();
            StartRun.Run(server, owner, [.. StartRun.GuestMakesAClub,
                "click _member_button", "wait 3", "click _applicationTab", "wait 2", "click _autoApproveToggle", "wait 2"]);
            StartRun.Run(server, member, StartRun.GuestAsksToJoinClub101002);
            var watching = System.Threading.Tasks.Task.Run(() => StartRun.Run(server, member, "wait 12", "screen", "wait 75", "screen"));
            await System.Threading.Tasks.Task.Delay(8000);
            var disband = StartRun.Run(server, owner, "wait 10", "click Enter_Club_Button#2", "wait 3", "click _admin_button", "wait 2",
                "click _disbandClubButton", "wait 2", "click _num1", "click _num0", "click _num1", "click _num0", "click _num0", "click _num2",
                "click _ok_button", "wait 3", "screen");
            var parts = (await watching).Split("\n--\n");
            Assert.Contains("The club has been disbanded.", disband);
            Assert.Contains("_club_id_text \"ID: 101002\"", parts[0]);
            Assert.DoesNotContain("_club_id_text \"ID: 101002\"", parts[1]);
            Assert.Contains("_club_id_text \"ID: 101001\"", parts[1]);
        }

        // the owner of a club MTT (made after a sit-and-go) opens its host settings from the tournament information and pins it
        // to the top: the switch shows on once the server took it (Club_PinOfTop_Edit), and the club's game list behind shows
        // the MTT pinned, first; closed and opened again from the list, the host settings show the pin on
        [Fact]
        public void TheOwnerPinsAClubMttToTheTop()
        {
            using var server = new ServerStandIn();
            var parts = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub,
                "click _club_create_game_button_obj", "wait 2", "click _sng_button", "wait 2", "type _table_name_input_field Early SNG",
                "click _create_game_button", "wait 3", .. StartRun.OwnerMakesAnMtt,
                "click _enter_button#2", "wait 3", "click _host_setting_btn", "wait 2", "screen",
                "click _pinToTheTopToggle", "wait 3", "screen", "click popup_instantiate_layer_MTT_HostSetting(Clone)/_cancelButton", "wait 1",
                "click popup_instantiate_fullscreen_Tournament_MTT_Information(Clone)/_closeButton", "wait 2",
                "click _enter_button", "wait 3", "click _host_setting_btn", "wait 2", "screen"]).Split("\n--\n");
            Assert.Matches(@"MTT_HostSetting\(Clone\)\s+_pinToTheTopToggle\s+_handle_obj\s+_off_obj", parts[0]);
            Assert.DoesNotContain("CreateGame_NewTable", parts[0]);
            Assert.Matches(@"MTT_HostSetting\(Clone\)\s+_pinToTheTopToggle\s+_handle_obj\s+_on_obj", parts[1]);
            Assert.Matches(@"MTT_HostSetting\(Clone\)\s+_pinToTheTopToggle\s+_handle_obj\s+_on_obj", parts[2]);
            Assert.DoesNotContain("_pin\n", parts[0]);
            Assert.Matches(@"_tourGameLabel\s+_image\s+_text ""MTT""\s+_satelliteText """"\s+_pin\n", parts[1]);
            // the list starts with the sit-and-go (it starts first), and with the MTT once it is pinned
            Assert.True(parts[0].IndexOf("_label \"Early SNG\"") < parts[0].IndexOf("_label \"Big MTT\""));
            Assert.True(parts[1].IndexOf("_label \"Big MTT\"") < parts[1].IndexOf("_label \"Early SNG\""));
        }
    }
}
