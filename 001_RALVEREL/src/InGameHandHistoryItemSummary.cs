/*
 * Shows a player's win summary. On the mine or other side it hides the three prepared layouts and
 * shows one, chosen from the double-board flag and the win type. It then sets the group height
 * from the hole-card flag, fills the chosen summary item, and syncs the parent height.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameHandHistoryItemSummary : InGameHandHistoryPlayerItem
    {
        /// <summary>
        /// Three alternative layouts under one root; HideItemAll turns all three off so that
        /// exactly one can then be shown.
        /// </summary>
        [System.Serializable]
        public class ItemGroup
        {
            public RectTransform Root;
            public ItemInfo Normal;
            public ItemInfo DoubleBoard;
            public ItemInfo HiLo;

            public void HideItemAll()
            {
                Normal.Item.SetActive(false);
                DoubleBoard.Item.SetActive(false);
                HiLo.Item.SetActive(false);
            }
        }

        /// <summary>
        /// One layout plus the root heights it needs without and with hole cards.
        /// </summary>
        [System.Serializable]
        public class ItemInfo
        {
            public InGame_Hand_History_summary_item Item;
            public float NormalHeight;
            public float UseHoleCardHeight;
        }


        [SerializeField] private ItemGroup _me;
        [SerializeField] private ItemGroup _other;

        public void SetItem(bool isMine, string money, int winType, int boardIndex, List<ushort> cards, List<bool> cardIndexes, bool usedHoleCard, bool doubleBoard)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var itemGo = isMine ? _holder._mine_obj : _holder._other_obj;

            _other.Root.gameObject.SetActive(!isMine);
            _me.Root.gameObject.SetActive(isMine);

            var selectedGroup = isMine ? _me : _other;
            selectedGroup.HideItemAll();

            ItemInfo selectedInfo = null;
            // Double board takes priority over win type. Otherwise _PokerResultNull picks Normal
            // and any other win type picks HiLo, so a high result on a single board uses the HiLo
            // layout.
            if (doubleBoard)
            {
                selectedGroup.DoubleBoard.Item.SetActive(true);
                selectedInfo = selectedGroup.DoubleBoard;
            }
            else
            {
                if (winType == _DEFINE.pokerResult._PokerResultNull)
                {
                    selectedGroup.Normal.Item.SetActive(true);
                    selectedInfo = selectedGroup.Normal;
                }
                else
                {
                    selectedGroup.HiLo.Item.SetActive(true);
                    selectedInfo = selectedGroup.HiLo;
                }
            }

            // E.g. usedHoleCard true with a UseHoleCardHeight of 140 sets the root height to 140.
            UIUtil.SetSizeDeltaY(selectedGroup.Root, usedHoleCard ? selectedInfo.UseHoleCardHeight : selectedInfo.NormalHeight);

            selectedInfo.Item.ShowInfo(money, winType, boardIndex, cards, cardIndexes);

            SetItemSize(itemGo);
        }
    }
}
