/*
 * Runs the chat list and input for one game table, chosen by the key passed to Init. Typed text
 * and emoji buttons go out as chat requests through the socket sender. Chat replies update a block
 * expiry and show or hide a block message. Each broadcast chat is appended as a single row.
 * ResetScroll rebuilds the whole list from the table's stored chats, including failed entries
 * whose resend and delete handlers lead back into this panel. Init must run after construction so
 * the key is set before any send or rebuild.
 */
using RALVEREL.gs;
using Localization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.gcd;
using static RALVEREL.gcs_play;
using hs_network;
using DG.Tweening;
using Util;

namespace RALVEREL
{
    public class InGameChatEmojiPanel : BasePanel
    {
        [SerializeField]
        protected InGameChatEmojiScroll _scroll = null;

        [SerializeField]
        private Button _sendButton = null;

        [SerializeField]
        private Button[] _emojiButtons = null;

        [SerializeField]
        private InputField _inputField = null;

        [SerializeField]
        private GameObject _block_message_obj = null;

        [SerializeField]
        private Text _block_message_text = null;

        /// <summary>
        /// Expiry time of the current chat block. It is set to 0 on success, and a block with 0
        /// shows the unlimited message.
        /// </summary>
        [SerializeField]
        private long _blockTime = 0;

        private long _gcKey;

        void Start()
        {
            _sendButton.onClick.AddListener(OnClickSend);
            _inputField.onValueChanged.AddListener(OnValueChanged_CheckValid);

            if (App.IsMultiProcess())
            {
                // When App.IsMultiProcess holds, submitting the field also sends.
                _inputField.onSubmit.AddListener((s) => { OnClickSend(); });
            }

            for (int i = 0; i < _emojiButtons.Length; i++)
            {
                // A C# for-loop variable is shared by all closures, so without this copy every
                // button would send with i equal to the array length.
                int idx = i;
                _emojiButtons[i].onClick.AddListener(() => { OnClickEmoji(idx); });
            }
        }

        public void Init(int clubNo, long gcKey)
        {
            base.Init(clubNo);
            _gcKey = gcKey;

            // The list is rebuilt each time the scroll raises Initialized, since ResetScroll does
            // nothing while the scroll's Data is null.
            _scroll.Initialized += ResetScroll;
            // The send button starts out matching whatever text the field already holds.
            _sendButton.interactable = CanSendChat();
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            if (pk is P_Chat_Before_RES resChatBefore)
            {
                ResChatBefore(resChatBefore);
            }
            else if (pk is P_Chat_RES resChat)
            {
                ResChat(resChat);
            }
            else if (pk is P_Chat_INFO resChatInfo)
            {
                ResChatInfo(resChatInfo);
            }
        }

        void ResChat(P_Chat_RES res)
        {
            if (res.err_cd == _e_err_t.chat_block || res.err_cd == _e_err_t.club_chat_block)
            {
                // This reply carries a list of expiry times and the first is used; the
                // earlier-chat reply carries a single value.
                _blockTime = res.chat_block_expire_time[0];
            }
            else if (res.err_cd == _e_err_t.api_fail_chat)
            {
                // An API failure rebuilds the list from the table's stored chats, so any error
                // entries among them get resend and delete handlers.
                ResetScroll();
            }
            else if (res.err_cd == _e_err_t.no_error)
            {
                _blockTime = 0;
            }

            // Other codes leave _blockTime and the block message unchanged, because
            // SetBlockMessageUser has no case for them.
            SetBlockMessageUser(res.err_cd);
        }

        void ResChatBefore(P_Chat_Before_RES res)
        {
            if (res.err_cd == _e_err_t.chat_block || res.err_cd == _e_err_t.club_chat_block)
            {
                _blockTime = res.chat_block_expire_time;
            }
            else if (res.err_cd == _e_err_t.no_error)
            {
                _blockTime = 0;
            }
            SetBlockMessageUser(res.err_cd);
        }

        void ResChatInfo(P_Chat_INFO res)
        {
            InGameChatEmojiScroll.Model newModel = null;

            bool isMine = res.user_no == AccountManager.Instance.GetUserNo();
            if (res.type == _e_chat.chat_bubble)
            {
                // Bubble chats get text rows and every other type gets image rows. Comparing the
                // sender with the account's user number picks the mine or the other-player
                // variant.
                newModel = !isMine ? new InGameChatEmojiScroll.TextPlayerModel() : new InGameChatEmojiScroll.TextMineModel();
            }
            else
            {
                newModel = !isMine ? new InGameChatEmojiScroll.ImagePlayerModel() : new InGameChatEmojiScroll.ImageMineModel();
            }
            newModel.modelData = new InGameChatEmojiScroll.ModelData() { info = new _c_chat_info(_e_chat_send_type.complete, 0, res) };
            // Appends one row without rebuilding, then calls MoveLastIndex.
            _scroll.Data.InsertOneAtEnd(newModel);
            _scroll.MoveLastIndex();
        }

        void SetBlockMessageUser(_e_err_t _err)
        {
            switch (_err)
            {
                case _e_err_t.club_chat_block:
                {
                    _block_message_obj.SetActive(true);
                    // An expiry of 0 shows the unlimited text. Otherwise the format is filled with
                    // the expiry's hour-and-minute string and its date string.
                    if (_blockTime == 0)
                    {
                        _block_message_text.text = Localization.LocalizationService.Instance.GetTextByKey("msg_club_chat_block_unlimited").ParceNewLine();
                    }
                    else
                    {
                        _block_message_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_club_chat_block").ParceNewLine(),
                            GlobalTimeManager.GetTimeStringTournamentResultDate_HourAndMin(_blockTime),
                            GlobalTimeManager.GetTimeString_monthDD_Years(_blockTime));
                    }
                }
                break;

                case _e_err_t.chat_block:
                {
                    _block_message_obj.SetActive(true);
                    if (_blockTime == 0)
                    {
                        _block_message_text.text = Localization.LocalizationService.Instance.GetTextByKey("msg_chat_block_unlimited").ParceNewLine();
                    }
                    else
                    {
                        _block_message_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_chat_block").ParceNewLine(),
                            GlobalTimeManager.GetTimeStringTournamentResultDate_HourAndMin(_blockTime),
                            GlobalTimeManager.GetTimeString_monthDD_Years(_blockTime));
                    }
                }
                break;

                case _e_err_t.no_error:
                _block_message_obj.SetActive(false);
                break;
            }
        }

        void ResetScroll()
        {
            if (_scroll.Data == null)
                return;

            var tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
            if (tableInfo == null)
                return;

            var chats = tableInfo.get_chats();
            if (chats == null)
                return;

            // The old rows are cleared only once the table and its chats are found. If either is
            // missing, the current rows stay.
            if (_scroll.Data.Count > 0)
            {
                _scroll.Data.RemoveItems(0, _scroll.Data.Count);
            }

            var modelList = new System.Collections.Generic.List<InGameChatEmojiScroll.Model>();
            for (int i = 0; i < chats.Count; i++)
            {
                var info = chats[i];
                InGameChatEmojiScroll.Model newModel = null;
                bool isMine = info.user_no == AccountManager.Instance.GetUserNo();

                // The error check comes before the type check, so a failed send gets the error row
                // whatever its type.
                if (info.send_type == _e_chat_send_type.error)
                {
                    newModel = new InGameChatEmojiScroll.ApiErrorModel() { OnResend = OnClickResend, OnDelete = OnClickDelete };
                }
                else if (info.type == _e_chat.chat_bubble)
                {
                    newModel = !isMine ? new InGameChatEmojiScroll.TextPlayerModel() : new InGameChatEmojiScroll.TextMineModel();
                }
                else
                {
                    newModel = !isMine ? new InGameChatEmojiScroll.ImagePlayerModel() : new InGameChatEmojiScroll.ImageMineModel();
                }

                newModel.modelData = new InGameChatEmojiScroll.ModelData();
                newModel.modelData.info = info;
                modelList.Add(newModel);
            }
            // All rows are inserted in one batch at index 0, keeping the stored order.
            _scroll.Data.InsertItems(0, modelList);
            _scroll.MoveLastIndex(true);
        }

        bool CanSendChat()
        {
            return _inputField.IsAssigned() && !string.IsNullOrWhiteSpace(_inputField.text);
        }

        void OnClickSend()
        {
            if (!CanSendChat())
                return;

            // The field is cleared only when the sender reports the request as sent. Clearing
            // raises onValueChanged, which disables the send button again.
            if (SocketManager.Instance.Sender.game_P_Chat_REQ(_gcKey, _e_chat.chat_bubble, _inputField.text))
            {
                _inputField.text = string.Empty;

                if (App.IsMultiProcess())
                {
                    _inputField.ActivateInputField();
                }
            }
        }

        void OnClickResend(long idx)
        {
            var data = _scroll.Data.FirstOrDefault(x => x.modelData.info.send_idx == idx);
            if (data == null || data.modelData == null || data.modelData.info == null)
                return;

            _c_chat_info info = data.modelData.info;

            // Only failed entries can be resent. They go out again as bubble text with the stored
            // message.
            if (info.send_type != _e_chat_send_type.error)
                return;

            if (SocketManager.Instance.Sender.game_P_Chat_REQ(_gcKey, _e_chat.chat_bubble, info.msg))
            {
                var tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
                if (tableInfo == null)
                    return;

                // After the resend, the failed entry is removed from the table's chats and the
                // list is rebuilt from what remains.
                tableInfo.ChatInfoDelete(info.send_idx);
                ResetScroll();
            }
        }

        void OnClickDelete(long idx)
        {
            var data = _scroll.Data.FirstOrDefault(x => x.modelData.info.send_idx == idx);
            if (data == null || data.modelData == null || data.modelData.info == null)
                return;

            _c_chat_info info = data.modelData.info;

            // Deleting works only on failed entries. It removes the stored entry and rebuilds the
            // list, without sending anything.
            if (info.send_type != _e_chat_send_type.error)
                return;

            var tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
            if (tableInfo == null)
                return;

            tableInfo.ChatInfoDelete(info.send_idx);
            ResetScroll();
        }

        void OnClickEmoji(int idx)
        {
            // Sends the button index plus one as the emoji text: button 0 sends "1" and button 4
            // sends "5".
            SocketManager.Instance.Sender.game_P_Chat_REQ(_gcKey, _e_chat.emoji, string.Format("{0}", idx + 1));
        }

        void OnValueChanged_CheckValid(string msg)
        {
            _sendButton.interactable = CanSendChat();
        }
    }
}
