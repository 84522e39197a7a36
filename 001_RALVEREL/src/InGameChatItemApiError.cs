/*
 * Draws a failed-send chat row as either a text bubble or an emoji, depending on the message type.
 * It also wires the resend and delete buttons to the model's callbacks, using the message's send
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public class InGameChatItemApiError : InGameChatItem
    {
        [SerializeField] private Button _resendButton;
        [SerializeField] private Button _deleteButton;

        [SerializeField] private GameObject _emojiGo;
        [SerializeField] private Image _emojiImage;
        [SerializeField] private Text _emojiTimeText;
        [SerializeField] private GameObject _textGo;
        [SerializeField] private Text _msgText;
        [SerializeField] private Text _textTimeText;

        private UnityEngine.Events.UnityAction<long> _onResend;
        private UnityEngine.Events.UnityAction<long> _onDelete;
        private long _sendIdx;
        /// <summary>
        /// The listeners are added once and read the fields at click time, so a later SetDisp on a
        /// recycled row changes which callbacks and index a click uses.
        /// </summary>
        void Start()
        {
            _resendButton.onClick.AddListener(
                () =>
                {
                    _onResend(_sendIdx);
                }
            );
            _deleteButton.onClick.AddListener(
                () =>
                {
                    _onDelete(_sendIdx);
                }
            );
        }
        public override void SetDisp(InGameChatEmojiScroll.Model model)
        {
            var apiErrModel = model as InGameChatEmojiScroll.ApiErrorModel;
            // A non-error model or one without data returns before anything changes, so the row
            // keeps what it showed before.
            if (apiErrModel == null || apiErrModel.modelData == null)
            {
                return;
            }

            _onResend = apiErrModel.OnResend;
            _onDelete = apiErrModel.OnDelete;
            // Callbacks are stored even when info is missing, and in that case the send index
            // falls back to 0.
            _sendIdx = apiErrModel.modelData.info?.send_idx ?? default(long);

            _c_chat_info info = model?.modelData?.info;
            if (info == null)
            {
                return;
            }

            // Only a bubble shows the text group and only an emoji shows the emoji group; any
            // other type hides both, while the branch below still treats it like an emoji.
            _textGo.SetActive(model.modelData.info.type == gcd._e_chat.chat_bubble);
            _emojiGo.SetActive(model.modelData.info.type == gcd._e_chat.emoji);

            if (model.modelData.info.type == gcd._e_chat.chat_bubble)
            {
                _msgText.text = info.msg;
                // The time label is hidden in the error state, shows the localized sending label
                // while sending, and shows the message time when complete or ended; other states
                // leave its previous text.
                _textTimeText.gameObject.SetActive(_e_chat_send_type.error != info.send_type);
                if (_e_chat_send_type.sending == info.send_type)
                {
                    _textTimeText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_chat_sending").ParceNewLine();
                }
                else if(_e_chat_send_type.complete == info.send_type || _e_chat_send_type.end == info.send_type)
                {
                    _textTimeText.text = GlobalTimeManager.GetTimeStringChat(info.msg_time);
                }
            }
            else
            {
                // The message text serves as the key for the emoji sprite.
                _emojiImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetEmojiSprite(info.msg);
                _emojiTimeText.text = GlobalTimeManager.GetTimeStringChat(info.msg_time);
            }
        }
    }
}
