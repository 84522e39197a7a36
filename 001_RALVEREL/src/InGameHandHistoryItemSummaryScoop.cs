/*
 * Shows a scoop summary with a high row and a low row for the mine or other side. Each row is
 * sized from its own hole-card flag, and the root is sized to their sum. Both rows are then filled
 * as high and low results with board index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameHandHistoryItemSummaryScoop : InGameHandHistoryPlayerItem
    {
        /// <summary>
        /// Money, cards and used-card flags for one of the two rows.
        /// </summary>
        public class SummaryInfo
        {
            public string Money;
            public List<ushort> Cards;
            public List<bool> HandCardIndexes;
            public bool UseHoleCard;
        }

        [System.Serializable]
        public class ItemInfo
        {
            public RectTransform Root;
            public InGame_Hand_History_summary_item ItemHi;
            public InGame_Hand_History_summary_item ItemLo;
            public float NormalHeight;
            public float UseHoleCardHeight;
        }

        [SerializeField] private float heightOtherWeight;
        [SerializeField] private ItemInfo _me;
        [SerializeField] private ItemInfo _other;

        public void SetItem(bool isMine, SummaryInfo hi, SummaryInfo lo)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var selectedItem = isMine ? _me : _other;

            _me.Root.gameObject.SetActive(isMine);
            _other.Root.gameObject.SetActive(!isMine);

            var heightHi = hi.UseHoleCard ? selectedItem.UseHoleCardHeight : selectedItem.NormalHeight;
            var heightLo = lo.UseHoleCard ? selectedItem.UseHoleCardHeight : selectedItem.NormalHeight;

            UIUtil.SetSizeDeltaY(selectedItem.ItemHi.RectTransform, heightHi);
            UIUtil.SetSizeDeltaY(selectedItem.ItemLo.RectTransform, heightLo);
            // Rows for other players get the extra heightOtherWeight; with heights 100 and 140 and
            // a weight of 20, another player's root is 260 and the local player's is 240.
            UIUtil.SetSizeDeltaY(selectedItem.Root, heightHi + heightLo + (isMine ? 0 : heightOtherWeight));

            selectedItem.ItemHi.ShowInfo(hi.Money, _DEFINE.pokerResult._PokerResultHigh, 0, hi.Cards, hi.HandCardIndexes);
            selectedItem.ItemLo.ShowInfo(lo.Money, _DEFINE.pokerResult._PokerResultLow, 0, lo.Cards, lo.HandCardIndexes);

            // Sizing uses the chosen root rather than the holder object, so the root's parent
            // takes the root's height.
            SetItemSize(isMine ? _me.Root.gameObject : _other.Root.gameObject);
        }
    }
}
