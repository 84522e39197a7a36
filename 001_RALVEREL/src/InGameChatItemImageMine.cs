/*
 * Draws the player's own emoji row: the message text is the key for the emoji sprite, and the
 * message time is formatted into the time label; a null model, data or info leaves the row
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameChatItemImageMine : InGameChatItem
    {
        [SerializeField] private Image _emojiImage;
        [SerializeField] private Text _timeText;

        public override void SetDisp(InGameChatEmojiScroll.Model model)
        {
            base.SetDisp(model);
            if (model == null || model.modelData == null)
            {
                return;
            }

            _c_chat_info info = model?.modelData?.info;
            if (info == null)
            {
                return;
            }

            _emojiImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetEmojiSprite(info.msg);
            _timeText.text = GlobalTimeManager.GetTimeStringChat(info.msg_time);
        }
    }
}
