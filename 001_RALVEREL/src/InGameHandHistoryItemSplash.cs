/*
 * Shows one splash entry by toggling the mine or other variant, placing the sprite on that
 * variant's icon and syncing the parent height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameHandHistoryItemSplash : InGameHandHistoryPlayerItem
    {
        [SerializeField] private Image _other_icon;
        [SerializeField] private Image _mine_icon;
        public void SetItem(bool isMine, Sprite sprite)
        {
            if (_holder._other_obj.activeSelf != !isMine) _holder._other_obj.SetActive(!isMine);
            if (_holder._mine_obj.activeSelf != isMine) _holder._mine_obj.SetActive(isMine);

            var itemGo = isMine ? _holder._mine_obj : _holder._other_obj;
            // Only the visible variant's icon is updated; the hidden one keeps its earlier sprite.
            if (isMine) _mine_icon.sprite = sprite;
            else _other_icon.sprite = sprite;

            SetItemSize(itemGo);
        }
    }
}
