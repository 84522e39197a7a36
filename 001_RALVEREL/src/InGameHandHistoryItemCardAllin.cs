/*
 * Shows a player's all-in cards with win probabilities. The mine or other variant is made visible,
 * its card-allin item gets the cards, probability pairs and double-board flag, and the parent
 * height follows the variant.
 */
using System.Collections.Generic;

namespace RALVEREL
{
    public class InGameHandHistoryItemCardAllin : InGameHandHistoryPlayerItem
    {
        public void SetItem(bool isMine, List<ushort> cards_, List<Pair<string, int>> probs, bool doubleBoard)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var itemGo = isMine ? _holder._mine_obj : _holder._other_obj;
            var item = itemGo.GetComponent<InGame_Hand_History_card_allin_item>();
            if (null != item) item.ShowInfo(cards_, probs, doubleBoard);

            SetItemSize(itemGo);
        }
    }
}
