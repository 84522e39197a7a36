/*
 * Draws the player's own text bubble: the message text and a status label whose content follows
 * the send state. A null model, data or info returns without changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public class InGameChatItemTextMine : InGameChatItem
    {
        [SerializeField] private Text _msgText;
        [SerializeField] private Text _timeText;

        public override void SetDisp(InGameChatEmojiScroll.Model model)
        {
            base.SetDisp(model);
            if (model == null || model.modelData == null)
            {
                return;
            }

            _c_chat_info info = model?.modelData?.info;
            if(info == null)
            {
                return;
            }

            _msgText.text =info.msg;
            // The label is hidden for error, shows the localized label_chat_sending text while
            // sending, and shows the message time for complete or end; any other state leaves the
            // old text, which can linger on a recycled row.
            _timeText.gameObject.SetActive(_e_chat_send_type.error != info.send_type);
            if (_e_chat_send_type.sending == info.send_type)
            {
                _timeText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_chat_sending").ParceNewLine();
            }
            else if(_e_chat_send_type.complete == info.send_type || _e_chat_send_type.end == info.send_type)
            {
                _timeText.text = GlobalTimeManager.GetTimeStringChat(info.msg_time);
            }
        }
    }
}
