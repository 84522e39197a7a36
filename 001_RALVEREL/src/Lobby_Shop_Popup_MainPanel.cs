/*
 * Fills the shop item slots from the diamond catalog in order, pairing slot i with catalog entry
 * i.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Shop_Popup_MainPanel : MonoBehaviour
    {
        [SerializeField] private Lobby_Shop_Purchase_Item[] _item = null;

        public void InitData()
        {
            /// 상점 아이템 조회
            List<inapp.diamond> def_inapp_data_list = LazySingleton<inapp.IapManager>.Instance.GetCatalogDiamond();

            for (int di = 0; di < _item.Length; di++)
            {
                // Slots beyond the catalog length keep their previous content, and so do all slots
                // when the catalog is null.
                if (def_inapp_data_list != null && def_inapp_data_list.Count > di)
                {
                    _item[di].SetItem(def_inapp_data_list[di].quantity, def_inapp_data_list[di].price, def_inapp_data_list[di].id);
                }
            }
        }
    }
}
