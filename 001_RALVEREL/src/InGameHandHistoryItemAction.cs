/*
 * Shows one player action row. It makes the mine or other variant visible, passes both strings to
 * that variant's action item if present, and copies the variant's height to the parent.
 */
namespace RALVEREL
{
    public class InGameHandHistoryItemAction : InGameHandHistoryPlayerItem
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
