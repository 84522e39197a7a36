/*
 * Shows a time-bank message row. It toggles the mine or other variant, passes the message to that
 * variant's time-bank item if present, and syncs the parent height.
 */
namespace RALVEREL
{
    public class InGameHandHistoryItemTimeBank : InGameHandHistoryPlayerItem
    {
        public void SetItem(bool isMine, string msg)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var itemGo = isMine ? _holder._mine_obj : _holder._other_obj;
            var item = itemGo.GetComponent<InGame_Hand_History_timebank_item>();

            if (null != item) item.ShowInfo(msg);

            SetItemSize(itemGo);
        }
    }
}
