/*
 * Represents one diamond package button in the shop. SetItem stores the catalog id and shows the
 * price. OnClickPurchase puts guest accounts through a confirmation box. OnConfirm then starts the
 * purchase: on PC it opens the Braintree or Xsolla web shop according to the parent popup's flag,
 * and elsewhere it starts a store purchase and raises the parent's loading overlay.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Shop_Purchase_Item : MonoBehaviour
    {
        /////////////////////////////////////////////////////////////////////         
        //                          public variable
        /////////////////////////////////////////////////////////////////////         
        #region public variable
      
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                          private variable
        /////////////////////////////////////////////////////////////////////  // '
        #region private variable
        [SerializeField] private Lobby_Shop_Popup _parent;

        /// <summary>
        /// Shows only the formatted price; the package quantity has no text of its own here.
        /// </summary>
        [SerializeField] private Text _purchase_money_arr_text;

        /// <summary>
        /// Empty until SetItem runs; this is the id every purchase path sends.
        /// </summary>
        private string _purchase_item_id = "";
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                           init
        /////////////////////////////////////////////////////////////////////         
        #region init
        // Start is called before the first frame update
        void Start()
        {
            
        }
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                         public, private 
        /////////////////////////////////////////////////////////////////////         
        #region public, private

        /// <summary>
        /// Item 정보 세팅
        /// </summary>
        /// <param name="quantity_"></param>
        /// <param name="price_"></param>
        /// <param name="item_id_"></param>
        public void SetItem(int quantity_, int price_, string item_id_)
        {
            // price_ is shown as a USD amount in the ScalingN2 format; quantity_ is not used.
            _purchase_money_arr_text.text = GlobalFunction.MoneyDisplay(price_
                , _e_currency.club_chip
                , _e_currency_symbol.USD
                , EScalingFormat.ScalingN2);

            _purchase_item_id = item_id_;
        }



        /// <summary>
        /// 아이템 구매
        /// </summary>
        public void OnClickPurchase()
        {
            // Guests must confirm first, and the message box calls OnConfirm with the button they
            // chose. Other accounts go straight to OnConfirm with Yes.
            if (AccountManager.AccountType.Guest == FSMonoSingleton<AccountManager>.Instance.GetAccountType())
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                    E_MESSAGEBOX_TYPE.YESNO,
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_guest_purchase_alert1"),
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                    OnConfirm,
                    null,
                    E_MESSAGEBOX_Size.Small,
                    false,
                    false,
                    false,
                    PopupController.PopupType.None
                    );
            }
            else
            {
                OnConfirm(E_BUTTON_TYPE.Yes, null);
            }
        }

        public void OnConfirm(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            // Any button other than Yes, such as cancel in the guest box, does nothing.
            if (E_BUTTON_TYPE.Yes == returnCode)
            {
                if(App.IsPc())
                {
                    // The web checkout is chosen from the parent popup's "isBraintreeOfPsp"
                    // parameter.
                    if (_parent.IsBraintreeOfPsp())
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowBraintreeDiamondShop(_purchase_item_id);
                    }
                    else
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowXsollaDiamondShop(_purchase_item_id);
                    }
                }
                else
                {
                    // The loading overlay is shown only when the store accepts the purchase start,
                    // so a rejected call leaves the shop usable. Once up, the overlay lasts until
                    // a fail or resume signal, or its five-second timeout.
                    if (LazySingleton<inapp.IapManager>.Instance.OnClickPurchaseDia(_purchase_item_id))
                    {
                        _parent.ShowLoading(true);
                    }
                }
            }
        }
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //****************************** define ******************************//
        ///////////////////////////////////////////////////////////////////////
    }
}
