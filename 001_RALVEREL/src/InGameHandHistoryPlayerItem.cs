/*
 * Base for history entries tied to a player. ShowInfo fills the avatar, nickname and position
 * label shared by all subclasses. SetItemSize lets each subclass copy a variant's height to its
 * parent after filling it.
 */
using UnityEngine;

namespace RALVEREL
{
    public abstract class InGameHandHistoryPlayerItem : InGameHandHistoryItem
    {
        [SerializeField] protected InGameHandHistoryHolder _holder;

        public void ShowInfo(string nameAvatar, _e_user_membership membership, string nick_name_, InGameHandHistoryScroll.ePosType ePosType, string position_text_)
        {
            if (_holder._avatarUi.IsAssigned()) _holder._avatarUi.SetAvatar(nick_name_, nameAvatar, membership);
            UIUtil.SetTextWithEllipsis_NoBestFit(_holder._nickname_text, nick_name_, "...");

            // Only the label whose index equals the position enum gets shown with text; the rest
            // are hidden and cleared, and an out-of-range value hides them all.
            for (int i = 0; i < _holder._position_text.Length; ++i)
            {
                if ((int)ePosType == i)
                {
                    _holder._position_text[i].transform.parent.gameObject.SetActive(true);
                    _holder._position_text[i].text = position_text_;
                }
                else
                {
                    _holder._position_text[i].transform.parent.gameObject.SetActive(false);
                    _holder._position_text[i].text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Copies only the height: an item 120 tall under a parent sized 600 by 80 leaves the
        /// parent at 600 by 120.
        /// </summary>
        protected void SetItemSize(GameObject itemGo)
        {
            var vItem = itemGo.GetComponent<RectTransform>().sizeDelta;
            var vParentPool = itemGo.transform.parent.GetComponent<RectTransform>().sizeDelta;
            vParentPool.y = vItem.y;
            itemGo.transform.parent.GetComponent<RectTransform>().sizeDelta = vParentPool;
        }
    }
}
