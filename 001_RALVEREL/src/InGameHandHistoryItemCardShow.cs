/*
 * Shows a player's revealed cards. It toggles between the mine and other variants, passes the card
 * list to the visible one's card-show item, then sizes the parent to match.
 */
using System.Collections.Generic;

namespace RALVEREL
{
    public class InGameHandHistoryItemCardShow : InGameHandHistoryPlayerItem
    {
        public void SetItem(bool isMine, List<ushort> cards_)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var itemGo = isMine ? _holder._mine_obj : _holder._other_obj;
            var item = itemGo.GetComponent<InGame_Hand_History_card_show_item>();
            if (null != item) item.ShowInfo(cards_);

            SetItemSize(itemGo);
        }
    }
}
