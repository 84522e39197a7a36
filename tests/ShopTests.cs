using Xunit;

namespace Tests
{
    public class ShopTests
    {
        // The diamond shop from the lobby's top bar: the catalogue's packs with their prices; buying one as a guest
        // asks first, then meets the billing stand-in, which takes no payment: the game shows its purchase-failed box.
        [Fact]
        public void UnpaidDiamondPurchaseShowsTheFailPopup()
        {
            using var server = new ServerStandIn();
            var screen = StartRun.Run(server, StartRun.NewDataDir(), "wait 8", "click _guest_login_button", "wait 5",
                "click _diamond_shop_button", "wait 2", "click _item_2", "wait 1", "click _yes_button", "wait 2", "screen");
            Assert.Contains("popup_instantiate_fullscreen_Shop(Clone)", screen);
            Assert.Contains("_purchase_money_arr_text \"$4.99\"", screen);
            Assert.Contains("_msg_text \"The purchase failed.\"", screen);
        }
    }
}
