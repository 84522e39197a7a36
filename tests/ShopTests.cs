using Xunit;

namespace Tests
{
    public class ShopTests
    {
        // The diamond shop from the lobby's top bar: the catalogue's packs with their prices; buying one as a guest
        // asks first, then meets the billing stand-in, which takes no payment: the game shows its purchase-failed box.
        // The shop opens without its loading overlay.
        [Fact]
        public void UnpaidDiamondPurchaseShowsTheFailPopup()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 5",
                "click _diamond_shop_button", "wait 2", "screen", "click _item_2", "wait 1", "click _yes_button", "wait 2", "screen").Split("\n--\n");
            Assert.DoesNotContain("_loading_obj", screens[0]);
            var screen = screens[1];
            Assert.Contains("popup_instantiate_fullscreen_Shop(Clone)", screen);
            Assert.Contains("_purchase_money_arr_text \"$4.99\"", screen);
            Assert.Contains("_msg_text \"The purchase failed.\"", screen);

            // Without store products the store does not start: a pack's tap shows the init-failed box, whose confirm closes it.
            using var bare = new ServerStandIn("--no-membership-catalog");
            screens = StartRun.Run(bare, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 5",
                "click _diamond_shop_button", "wait 2", "click _item_2", "wait 1", "click _yes_button", "wait 2", "screen",
                "click _confirm_button", "wait 1", "screen").Split("\n--\n");
            Assert.Contains("_weblink [button]\n      _confirm_button [button]", screens[0].Substring(screens[0].IndexOf("Iap_InitFailed_Message_Box(Clone)")));
            Assert.DoesNotContain("Iap_InitFailed_Message_Box(Clone)", screens[1]);
        }

        // The membership buy as the Android player: a tab tapped twice stays on and only the "none" status objects show;
        // standard and platinum each run Step1 and the store, which takes no payment: the game's purchase-failed box;
        // restore answers as the store does (nothing to restore). The benefits button opens the loyalty bonus's levels, which
        // close again. A server that refuses memberships: the buy shows the not-available notice, whose confirm
        // closes it.
        [Fact]
        public void MembershipBuyAsTheAndroidPlayerIsRefused()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.RunOn("Android", server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6",
                "click btn_ok", "wait 1", "click me", "wait 2", "click _membership_button", "wait 3", "click _benefitButton", "wait 2", "screen",
                "click popup_instantiate_fullscreen_GetMemberShipBenefitInfo_W(Clone)/_closeButton", "wait 1", "click _standardTrans", "click _standardTrans", "wait 1", "screen", "click _confirmButton", "wait 4", "screen",
                "click _ok_button", "wait 1", "click _platinumTrans", "wait 1", "click _confirmButton", "wait 4", "screen",
                "click _ok_button", "wait 1", "click _restoreGo", "wait 3", "screen").Split("\n--\n");
            Assert.Contains("GetMemberShipBenefitInfo_W(Clone)\n      _loyaltyBonusDetail \"Play with a membership to earn a loyalty bonus each month.\n\n"
                + "Level 1: 1 month\n", screens[0]);
            Assert.Contains("Level 6: 12 months\nThe bonus grows with your loyalty level.\n", screens[0]);
            Assert.DoesNotContain("GetMemberShipBenefitInfo_W", screens[1]);
            Assert.Contains("_standardTrans [toggle on]", screens[1]);
            Assert.Contains("_standard\n        _none\n      _platinum\n        _none\n", screens[1]);
            Assert.Contains("_msg_text \"The membership purchase failed.\"", screens[2]);
            Assert.Contains("_selectText \"Platinum Benefits\"", screens[3]);
            Assert.Contains("_msg_text \"The membership purchase failed.\"", screens[3]);
            Assert.Contains("_msg_text \"Your purchases have been checked and restored.\"", screens[4]);

            using var refusing = new ServerStandIn("--no-membership-purchase");
            screens = StartRun.RunOn("Android", refusing, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 6",
                "click btn_ok", "wait 1", "click me", "wait 2", "click _membership_button", "wait 3", "click _confirmButton", "wait 2", "screen",
                "click popup_instantiate_layer_W_Membership_Not_Available_Purchase_Message_Box(Clone)/_confirmButton", "wait 1", "screen").Split("\n--\n");
            Assert.Contains("W_Membership_Not_Available_Purchase_Message_Box(Clone)\n      _webLinkButton [button]\n      _contents \"Memberships cannot be bought on this device.", screens[0]);
            Assert.DoesNotContain("W_Membership_Not_Available_Purchase_Message_Box", screens[1]);
        }

        // Player membership: the server's trial offer leads to the membership shop (platinum first; the standard tab
        // shows its grade), the loyalty bonus follows once the shop closes; a gift membership (a coupon's) opens the
        // membership check with its expiry instead of the shop.
        [Fact]
        public void MembershipTrialShopLoyaltyBonusAndGiftCheck()
        {
            using var server = new ServerStandIn("--push trial", "--push loyalty:3");
            var screens = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 5",
                "click btn_ok", "wait 1", "click _try_button", "wait 2", "screen", "click _standardTrans", "wait 1", "screen",
                "click _closeButton", "wait 1", "screen", "click _ok_button",
                "click me", "wait 2", "click _coupon_obj", "wait 1", "type _code_ip member30", "click _confirm_btn", "wait 2",
                "click _membership_button", "wait 2", "screen").Split("\n--\n");
            Assert.Contains("_selectText \"Platinum Benefits\"", screens[0]);
            Assert.Contains("_confirmButton [button] \"Get Memberships\"", screens[0]);
            Assert.Contains("_selectText \"Standard Benefits\"", screens[1]);
            Assert.Contains("popup_instantiate_layer_W_Membership_LoyaltyBonus(Clone)\n      _text \"3\"", screens[2]);
            Assert.Contains("popup_instantiate_fullscreen_GetMemberShipCheck_W(Clone)", screens[3]);
            Assert.Contains("_descText \"Your membership is valid until <color=#000000>", screens[3]);
        }

        // The operator's short gift membership and the card-payment notice: the notice's "try it" opens the membership
        // check (a gift has no shop); once the gift runs out the game asks the server (User_Membership_Expire_Check),
        // which has no membership left, so the same button then opens the membership shop. The bind-email notice may open
        // before or after the check, so the check's own close button is named.
        [Fact]
        public void BraintreeNoticeAndGiftMembershipExpiry()
        {
            using var server = new ServerStandIn("--push gift-membership:15", "--push braintree");
            var screens = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 7",
                "click btn_ok", "wait 1", "screen", "click _try_button", "wait 2", "screen",
                "click popup_instantiate_fullscreen_GetMemberShipCheck_W(Clone)/_closeButton", "wait 28", "click _membership_button", "wait 3", "screen").Split("\n--\n");
            Assert.Contains("popup_instantiate_layer_Braintree_Notice_W(Clone)\n      _try_button [button]", screens[0]);
            Assert.Contains("popup_instantiate_fullscreen_GetMemberShipCheck_W(Clone)", screens[1]);
            Assert.DoesNotContain("Braintree_Notice_W(Clone)", screens[1]);
            Assert.Contains("popup_instantiate_fullscreen_GetMemberShipBuy_W(Clone)", screens[2]);
            Assert.DoesNotContain("GetMemberShipCheck_W(Clone)", screens[2]);
        }

        // A club membership near its end (--club-membership 2:3: a new club holds level 2 for 3 days, 2 whole days left): entering the club, its
        // master is alerted (five days or fewer left); the alert's confirm opens the club's membership popup.
        [Fact]
        public void ClubMembershipExpiryAlert()
        {
            using var server = new ServerStandIn("--club-membership 2:3");
            var screens = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub, "screen",
                "click _confirm_button", "wait 2", "screen", "click _level3/_buyButton", "wait 2", "screen"]).Split("\n--\n");
            Assert.Contains("popup_instantiate_layer_MemberShip_Expire_Alert(Clone)\n      _content_text \"The club membership expires in 2 day(s).", screens[0]);
            Assert.Contains("popup_instantiate_fullscreen_Membership(Clone)", screens[1]);
            Assert.Contains("_membershipExpireDateText \"" + System.DateTime.Now.AddDays(3).ToString("yyyy-MM-dd"), screens[1]);
            Assert.DoesNotContain("MemberShip_Expire_Alert(Clone)", screens[1]);
            // level 3 over level 2: the confirm shows the club's current limit, the catalogue's 200 for level 2
            Assert.Contains("_cur_membership_user_cnt_text \"200\"", screens[2]);
        }

        // Club membership: the master of a new club opens it from the club admin; the catalogue's three levels (conf p=7);
        // level 3 for 90 days costs more diamonds than the master holds and is refused; for 30 days it is bought: the
        // club takes 1,000 members until 30 days from now and the diamonds go down by 800.
        [Fact]
        public void ClubMembershipIsBoughtWithDiamonds()
        {
            using var server = new ServerStandIn();
            var screens = StartRun.Run(server, StartRun.NewDataDir(), [.. StartRun.GuestMakesAClub,
                "click Lobby_Club_View(Clone)/_bottom_btn/_admin_button", "wait 2", "click _clubMembershipButton", "wait 2",
                "click _level3/_buyButton", "wait 2", "click _buy_days_r_btn", "click _buy_days_r_btn",
                "click popup_instantiate_layer_MemberShip_Purchase_Confirm(Clone)/_confirmButton", "wait 1", "screen",
                "click _no_button", "click _buy_days_l_btn", "click _buy_days_l_btn",
                "click popup_instantiate_layer_MemberShip_Purchase_Confirm(Clone)/_confirmButton", "wait 2", "screen"]).Split("\n--\n");
            Assert.Contains("_memberLimitText \"200\"\n          _dayText \"30 days\"\n          _priceText \"300\"", screens[0]);
            Assert.Contains("_membershipExpireDateText \"Unlimited\"", screens[0]);
            Assert.Contains("_diamond_text \"2,400\"", screens[0]);
            Assert.Contains("You do not have enough diamonds.", screens[0]);
            var complete = screens[1].Substring(screens[1].IndexOf("popup_instantiate_layer_MemberShip_Purchase_Complete(Clone)"));
            Assert.Contains("_membership_user_cnt_text \"1,000\"", complete);
            Assert.Contains("_membership_expire_date_text \"" + System.DateTime.Now.AddDays(30).ToString("yyyy-MM-dd"), complete);
            Assert.Contains("_diamondText \"200\"", screens[1]);
        }
    }
}
