/*
 * Extends the text bubble with the sender. The base fills the message and status first, then the
 * avatar is set only when the UIAvatar reference is assigned, and the nickname is shown. Missing
 * data returns before the sender part.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class InGameChatItemTextPlayer : InGameChatItemTextMine
    {
        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private Text _nicknameText;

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

            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(info.nickname, info.img_name, info.membership);
            }

            _nicknameText.text = info.nickname;
        }

    }
}
