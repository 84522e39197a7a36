/*
 * Shows an all-in row the same way as an action row. It toggles the mine or other variant, passes
 * both strings to that variant's action item, then syncs the parent height.
 */
namespace RALVEREL
{
    public class InGameHandHistoryItemAllin : InGameHandHistoryPlayerItem
    {
        public void SetItem(bool isMine, string action1, string action2)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var itemGo = isMine ? _holder._mine_obj : _holder._other_obj;
            var item = itemGo.GetComponent<InGame_Hand_History_action_item>();
            if (null != item) item.ShowInfo(action1, action2);

            SetItemSize(itemGo);
        }
    }
}
