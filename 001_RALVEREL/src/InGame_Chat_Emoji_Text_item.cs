/*
 * Sizes a chat bubble's background to its message text and sets the status line, which shows
 * either "sending" or the sent time. It also handles the resend and delete buttons for failed
 * messages. ShowInfo keeps the gc key and chat data, which the two button handlers then use. They
 * remove the failed entry from the table and tell the table's chat popup to update its count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALVEREL;
using Localization;

namespace RALVEREL
{
public class InGame_Chat_Emoji_Text_item : MonoBehaviour
{
	#region Instance
    [SerializeField] private GameObject _bg_obj = null;
    [SerializeField] private Text _action_text = null;
    [SerializeField] private Text _time_text = null;
	#endregion
	#region Local

    Vector2 _origin_size = new Vector2(0f, 0f);

    _c_chat_info _data;
    long _gc_key = -1;

	#endregion

	#region UnityEvent
    void Awake()
	{
        // The background's prefab size is recorded once. Each ShowInfo starts from it, so reused
        // items do not shrink or grow more each time.
        _origin_size = _bg_obj.GetComponent<RectTransform>().sizeDelta;
    }
	#endregion

	#region Class Override Public
    public void ShowInfo(bool is_mine_, long gc_key_, _c_chat_info data_, ref float height_gab_)
    {
        _gc_key = gc_key_;
        _data = data_;

        _bg_obj.GetComponent<RectTransform>().sizeDelta = _origin_size;

        // The text rect's size is read before the message is set. It is the fixed area that the
        // gaps are measured against.
        Vector2 text_size = new Vector2(_action_text.GetComponent<RectTransform>().rect.width, _action_text.GetComponent<RectTransform>().rect.height);
        _action_text.text = data_.msg;
        // Allows vertical overflow so that preferredHeight gives the full height of the wrapped
        // text.
        _action_text.verticalOverflow = VerticalWrapMode.Overflow;

		// The width is capped at the rect's width. A long message wraps, and its width gap becomes
		// 0.
		float preferredWidth = (_action_text.preferredWidth < text_size.x) ? _action_text.preferredWidth : text_size.x;
        Vector2 preferredSize = new Vector2(preferredWidth, _action_text.preferredHeight);
        // Example: a 400×60 rect and text needing 250×30 give gaps of 150 and 30, so the
        // background shrinks by 150 in width and 30 in height.
        float width_gab = text_size.x - preferredSize.x;
        height_gab_ = text_size.y - preferredSize.y;
        _bg_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(_bg_obj.GetComponent<RectTransform>().sizeDelta.x - width_gab, _bg_obj.GetComponent<RectTransform>().sizeDelta.y - height_gab_);
        
        // Other users' messages add 68 units to the parent's height. Own messages add nothing.
        float adjust = (is_mine_) ? 0f : 68f;
        (transform.parent as RectTransform).sizeDelta = new Vector2((transform.parent as RectTransform).sizeDelta.x, height_gab_ + _bg_obj.GetComponent<RectTransform>().sizeDelta.y + adjust);

        // The time line is hidden for failed sends.
        _time_text.gameObject.SetActive(_e_chat_send_type.error != data_.send_type);

		// Sending shows a localized label, and complete or end shows the message time. Any other
		// type leaves the previous text in place.
		if (_e_chat_send_type.sending == data_.send_type)
        {
            _time_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_chat_sending").ParceNewLine();
        }
        else if (_e_chat_send_type.complete == data_.send_type || _e_chat_send_type.end == data_.send_type)
        {
            _time_text.text = GlobalTimeManager.GetTimeStringChat(data_.msg_time);
        }
    }
    #endregion

    #region CallBack
    public void OnClickReSend()
    {
        string text = _data.msg;

        // Only failed messages can be resent. Other messages are ignored.
        if (_e_chat_send_type.error != _data.send_type) return;

        if(LazySingleton<SocketManager>.Instance.Sender.game_P_Chat_REQ(_gc_key, gcd._e_chat.chat_bubble, text))
        {
            TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (null != table_info)
            {
                // The failed entry is deleted by its send index only after the new send call
                // returns true. The list count is then lowered to match.
                table_info.ChatInfoDelete(_data.send_idx);
                TablePopupController popup_controller = TableCommonFuction.GetTablePopupControllerByGCKey(_gc_key);
                if (popup_controller != null)
                {
                    InGame_Chat_Emoji_Popup popup = (InGame_Chat_Emoji_Popup)popup_controller.GetPopup(PopupController.PopupType.InGameChatEmoji);

                    if (popup != null)
                    {
                        popup.ChangeChatCount(false);
                    }
                }
            }
        }
    }
    public void OnClickDelete()
    {
        TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
        if (null != table_info)
        {
            // The popup is updated only when the table reports that the entry was actually
            // deleted.
            if (table_info.ChatInfoDelete(_data.send_idx))
            {
                TablePopupController popup_controller = TableCommonFuction.GetTablePopupControllerByGCKey(_gc_key);
                if (popup_controller != null)
                {
                    InGame_Chat_Emoji_Popup popup = (InGame_Chat_Emoji_Popup)popup_controller.GetPopup(PopupController.PopupType.InGameChatEmoji);

                    if (popup != null)
                    {
                        popup.ChangeChatCount(false);
                    }
                }
            }
        }
    }
    #endregion
}
}
