/*
 * Shows the purchase-complete popup. It highlights the diamond package that matches the bought id
 * or the diamond count, then sends a user-config update for shop_jewel_popup with an empty value.
 */
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Shop_Purchase_Complete_Popup : BasePopupMonoBehaviour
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
        [SerializeField] private GameObject[] _diaGoList= null;
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                           init
        /////////////////////////////////////////////////////////////////////         
        #region init
        public Lobby_Shop_Purchase_Complete_Popup() : base(PopupController.PopupType.Diamond_Purchase_Complete)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rTransform = this.transform.GetComponent<RectTransform>();
            if (rTransform != null)
            {
                UIUtil.SetOffsets(rTransform, 0f, 0f, 0f, 0f);
            }

            // -1 stands for "no count passed", so in that case only a "purchase_id" match can
            // highlight a package.
            int dia_count = -1;
            if (_vParam.IsExistKey("diamont_count"))
            {
                dia_count = _vParam.GetInt("diamont_count");
            }

            var inapp_data_list = LazySingleton<inapp.IapManager>.Instance.GetCatalogDiamond();
            // Catalog entry i drives _diaGoList[i], so the list needs at least as many objects as
            // the catalog has entries.
            if (false == inapp.IapHelper.IsNullOrEmpty(inapp_data_list))
            {
                for (int i = 0; i < inapp_data_list.Count; i++)
                {
                    // An entry lights up when its id equals "purchase_id" or its quantity equals
                    // the count. For example, with a count of 500, every package of 500 lights up
                    // even if its id differs.
                    _diaGoList[i].SetActive(inapp_data_list[i].id == _vParam.GetString("purchase_id")
                        || inapp_data_list[i].quantity == dia_count);
                }
            }

            // Sent each time the popup is shown, not only the first time.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_User_Config_Set_REQ(_e_user_config.shop_jewel_popup, "");

            return true;
        }

        public override void OnClickClose()
        {
            ClosePopup();
        }
        #endregion

        ///////////////////////////////////////////////////////////////////////
        //****************************** define ******************************//
        ///////////////////////////////////////////////////////////////////////
    }
}
