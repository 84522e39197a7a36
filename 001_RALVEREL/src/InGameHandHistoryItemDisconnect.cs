/*
 * Shows a connection message row. The mine or other variant is activated, its disconnect item gets
 * the message and the flag that picks the icon, and the parent height is copied from that variant.
 */
using UnityEngine;

namespace RALVEREL
{
    public class InGameHandHistoryItemDisconnect : InGameHandHistoryPlayerItem
    {
        public void SetItem(bool isMine, string msg_,  bool disconnect_yn_)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var itemGo = isMine ? _holder._mine_obj : _holder._other_obj;
            var item = itemGo.GetComponent<InGame_Hand_History_disconnect_item>();
            if (null != item) item.ShowInfo(msg_, disconnect_yn_);

            SetItemSize(itemGo);
        }
    }
}
