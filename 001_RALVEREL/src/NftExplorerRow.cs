/*
 * Lays out one row of wallet cells: the first cells take the row's wallets in order and the rest
 * are hidden; null data hides every cell.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class NftExplorerRow : MonoBehaviour
    {
        [SerializeField] private NftExplorerItem[] _items;

        public void SetDisp(NftExplorerScroll.ModelData data)
        {
            if (null == data)
            {
                foreach (var target in _items)
                {
                    target.SetActive(false);
                }
                return;
            }

            // With four cells and three wallets, cells 0 to 2 are shown and bound and cell 3 is
            // hidden; wallets beyond the cell count are not shown.
            for (int i = 0, iMax = _items.Length, iDataMax = data.wallets.Count; i < iMax; i++)
            {
                if (i < iDataMax)
                {
                    _items[i].SetActive(true);
                    _items[i].SetDisp(data.wallets[i], data.onClick);
                }
                else
                {
                    _items[i].SetActive(false);
                }
            }
        }
    }
}
