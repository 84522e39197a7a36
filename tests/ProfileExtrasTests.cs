using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>An NFT set as the avatar and the identity check (KYC), run from the start as a user does.</summary>
    public class ProfileExtrasTests
    {
        // a guest who becomes a member by the coupon's gift, on the profile popup
        private static readonly string[] MemberOnProfile = {
            "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "click me", "wait 2",
            "click _coupon_obj", "wait 1", "type _code_ip member30", "click _confirm_btn", "wait 2", "click btn_edit_profile", "wait 2" };

        private static string[] Steps(params string[] more) => MemberOnProfile.Concat(more).ToArray();

        // the identity check filled in and sent: name, address, birth date on the key pad, one document typed as a passport
        internal static readonly string[] Kyc = {
            "type _fullname_inputfield Jane Doe", "type _address1_inputfield 1 Main Street",
            "click _birth_date_button", "wait 1", "click Key0", "click Key1", "click Key0", "click Key2", "click Key1", "click Key9",
            "click Key9", "click Key0", "click _enter_button", "wait 1", "click _next1_button", "wait 1" };

        internal static readonly string[] UploadAndSend = {
            "click _upload_button", "wait 1", "click _type_button", "click passport", "click _next2_button", "wait 1", "screen",
            "click _submit_button", "wait 4", "screen", "click popup_instantiate_layer_W_KYCReviewingDocuments(Clone)/_close_button", "wait 3" };

        /// <summary>A data folder whose file dialog offers one small PNG (the user's scan of a document).</summary>
        internal static string DataDirWithDocument()
        {
            var dir = StartRun.NewDataDir();
            Directory.CreateDirectory(Path.Combine(dir, "file-dialog"));
            File.WriteAllBytes(Path.Combine(dir, "file-dialog", "passport.png"), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
            return dir;
        }

        // the linked wallet's NFT, searched by contract and token, is downloaded from the server, cropped to the
        // avatar size (440 px of the 512 px image), uploaded and set as the avatar; seated at a table, the player's own
        // profile's avatar opens that NFT's details
        [Fact]
        public void NftIsSetAsTheAvatar()
        {
            using var server = new ServerStandIn("--push", "nft:0xW4LL3T");
            var contract = "0x" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("0xW4LL3T"))).ToLowerInvariant().Substring(0, 40);
            var dataDir = StartRun.NewDataDir();
            var screen = StartRun.Run(server, dataDir, Steps(
                "click btn_change_avatar", "wait 2", "toggle type6", "wait 1",
                "type _contact_address_input " + contract, "type _token_id_input 1", "click _buttonSearchNft",
                "wait 2", "screen", "wait 2", "screen", "wait 2", "screen", "click home", "wait 3", "click Enter_Club_Button", "wait 4",
                "click _enter_button", "wait 4", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goEmptyState", "wait 2", "click _max_btn",
                "click _confirmButton", "wait 4", "click Seat2/PlayerSeat/PlayerSeat(Clone)/_goPlayState", "wait 3",
                "click popup_instantiate_layer_ProfilePopup_Me(Clone)/_avatarUi", "wait 3", "screen"));
            // the toast stays about three seconds: one of the screens two seconds apart shows it
            Assert.Contains("_infoText \"Your avatar has been changed.\"", screen);
            // once set, the avatar popup closes
            Assert.DoesNotContain("popup_instantiate_layer_Choose_Avatar_W(Clone)", screen.Split("\n--\n")[^3]);
            Assert.Contains("popup_instantiate_layer_NFT_Detail(Clone)\n                  _title_text \"Stand-in NFT #1\"\n"
                + "                  _owned_by_text \"0xW4LL3T\"\n                  _price_text \"\"\n                  _create_by_text \"" + contract + "\"", screen);
            var saved = File.ReadAllBytes(Directory.GetFiles(Path.Combine(dataDir, "persistent"), "*.png").Single());
            Assert.Equal(440, (saved[16] << 24) | (saved[17] << 16) | (saved[18] << 8) | saved[19]);
            Assert.Equal(440, (saved[20] << 24) | (saved[21] << 16) | (saved[22] << 8) | saved[23]);
        }

        // a member picks a picture of its own (the file dialog's PNG) as the avatar: it is uploaded (/image p=4), kept
        // under the server's file name and set; the popup closes. (The avatar change in ProfileTests runs as a guest, who may not.)
        [Fact]
        public void OwnPictureIsSetAsTheAvatar()
        {
            using var server = new ServerStandIn();
            var dataDir = DataDirWithDocument();
            var screen = StartRun.Run(server, dataDir, Steps(
                "click btn_change_avatar", "wait 2", "toggle type5", "wait 1", "click _buttonAddImage", "wait 1", "screen", "wait 2", "screen"));
            Assert.Contains("_infoText \"Your avatar has been changed.\"", screen);
            Assert.DoesNotContain("popup_instantiate_layer_Choose_Avatar_W(Clone)", screen.Split("\n--\n")[^2]);
            Assert.Single(Directory.GetFiles(Path.Combine(dataDir, "persistent"), "*_4_*.png"));
        }

        // each step refuses to go on without its part; the country is picked from the list (the 40th row, Canada);
        // sent, the documents are under review on the profile
        [Fact]
        public void IdentityCheckIsSentForReview()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, DataDirWithDocument(), Steps(new[] {
                "click _kyc_btn", "wait 2", "click _next1_button", "wait 1", "screen",
                "click _country_button", "wait 2", "click _goItem/_toggle/_button#40", "click _confirm_button", "wait 1" }
                .Concat(Kyc).Concat(new[] { "click _next2_button", "wait 1", "screen" }).Concat(UploadAndSend).Concat(new[] { "screen" }).ToArray()))
                .Split("\n--\n");
            Assert.Contains("_infoText \"Enter your full name.\"", screens[0]);
            Assert.Contains("_infoText \"Upload at least one document.\"", screens[1]);
            Assert.Contains("_name_text \"Jane Doe\"", screens[2]);
            Assert.Contains("_country_text \"Canada\"", screens[2]);
            Assert.Contains("_birth_text \"01/02/1990\"", screens[2]);
            Assert.Contains("_image_type_text \"Passport\"", screens[2]);
            Assert.Contains("popup_instantiate_layer_W_KYCReviewingDocuments(Clone)", screens[3]);
            Assert.DoesNotContain("KYCVerifyYourIdentity(Clone)", screens[3]);
            Assert.Matches("kyc\n +review \"\"", screens[4]);
            Assert.Contains("_kyc_btn [button off]", screens[4]);
        }

        // the review turns the documents down; the profile's check button shows the reason and leads to a new check
        [Fact]
        public void RejectedIdentityCheckShowsTheReason()
        {
            using var server = new ServerStandIn("--kyc-reject", "\"The photo is unreadable.|Passport\"");
            var screens = StartRun.Run(server, DataDirWithDocument(), Steps(new[] { "click _kyc_btn", "wait 2" }
                .Concat(Kyc).Concat(UploadAndSend).Concat(new[] { "click _kyc_btn", "wait 3", "screen", "click _next_button", "wait 2", "screen" }).ToArray()))
                .Split("\n--\n");
            Assert.Contains("_reason_text \"The photo is unreadable.\"", screens[2]);
            Assert.Contains("_items_text \"Passport\"", screens[2]);
            Assert.Contains("_title_text \"Verify your identity (1/3)\"", screens[3]);
        }

        // while a brand's invite-and-earn event runs, its home banner opens the event page with the player's
        // invited friends and the starting chips they earn in the house club's tournament
        [Fact]
        public void InviteAndEarnBannerOpensTheEventPage()
        {
            using var server = new ServerStandIn("--invite-earn", "Bahama");
            var screen = StartRun.Run(server, StartRun.NewDataDir(),
                "wait 8", "click _guest_login_button", "wait 5", "click btn_ok", "toggle satellite_stage1", "wait 2", "screen",
                "click Home_Club_Banner_Scroll_Item(Clone)#4", "wait 4", "screen");
            // the event's badge is on until its page is opened (the Notification answer's flag)
            Assert.Contains("_inviteEarnAlert", screen.Substring(0, screen.IndexOf("\n--\n", StringComparison.Ordinal)));
            var page = screen.Substring(screen.IndexOf("popup_instantiate_fullscreen_InviteNEarn(Clone)"));
            Assert.Contains("_friendCountText \"Friends with a membership: 0 of 0 invited\"", page);
            Assert.Contains("_startChipText \"Starting chips: 10,000\"", page);
        }
    }
}
