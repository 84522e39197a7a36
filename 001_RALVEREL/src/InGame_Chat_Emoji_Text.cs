/*
 * Lays out one text chat bubble in the list. It shows the sender's avatar and nickname and
 * switches between the own-message and other-message layouts. ShowInfo first sets the base height
 * for the chosen layout. The sub-object's item then sizes itself to the text and reports the
 * difference back by ref. The height is adjusted for that difference and for the failed-send
 * controls, and the list view is told that the item's size changed.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;
using SuperScrollView;

namespace RALVEREL
{
public class InGame_Chat_Emoji_Text : MonoBehaviour
{
	#region Instance
    [SerializeField] private UIAvatar _avatarUi = null;

    [SerializeField] private Text _nickname_text = null;
    [SerializeField] private GameObject _other_obj = null;
    [SerializeField] private GameObject _mine_obj = null;
    [SerializeField] private GameObject _fail_alert_obj = null;
    [SerializeField] private GameObject _fail_btn_obj = null;

	#endregion
	#region Local
    float _origin_height = 0f;
    float _origin_sub_height = 0f;

    Vector2 _origin_offset_max = new Vector2(0f, 0f);
    Vector2 _origin_offset_min = new Vector2(0f, 0f);
	#endregion

	#region UnityEvent

	void Awake()
	{
        _origin_height = gameObject.GetComponent<RectTransform>().sizeDelta.y;
        _origin_sub_height = _mine_obj.GetComponent<RectTransform>().rect.height;

        _mine_obj.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);
        _mine_obj.transform.GetComponent<RectTransform>().offsetMin = new Vector2(_mine_obj.transform.GetComponent<RectTransform>().offsetMin.x, 0f);
	}
    #endregion

	#region Class Override Public

    public void ShowInfo(bool isMine_, long gc_key_, _c_chat_info data_)
    {
        if(_avatarUi.IsAssigned())
            _avatarUi.SetAvatar(data_.nickname, data_.img_name, data_.membership);
        
        _nickname_text.text = data_.nickname;

        GameObject sub_obj = isMine_ ? _mine_obj : _other_obj;

        // Base height before text sizing: the sub-object's height for own messages, and the item's
        // original height otherwise.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x , (isMine_) ? _origin_sub_height : _origin_height);

        _other_obj.SetActive(!isMine_);
        _mine_obj.SetActive(isMine_);

		float height_gab = 0.0f;
        float height_add = 0.0f;
        InGame_Chat_Emoji_Text_item item_script = sub_obj.GetComponent<InGame_Chat_Emoji_Text_item>();
        if (null != item_script)
        {
            // height_gab comes back as the text rect's height minus the text's preferred height,
            // so it is negative when the text is taller than the rect.
            item_script.ShowInfo(isMine_, gc_key_, data_, ref height_gab);
        }

		// The alert and resend controls show only for messages whose send failed. Such messages
		// get an extra 110 units of height.
		_fail_alert_obj.SetActive(_e_chat_send_type.error == data_.send_type);
		_fail_btn_obj.SetActive(_e_chat_send_type.error == data_.send_type);
        if (_e_chat_send_type.error == data_.send_type)
        {
            height_add = 110;
        }
        // New height = base − gap + extra. For example, a base of 200, a gap of 30 and a failed
        // send give 200 − 30 + 110 = 280.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x , gameObject.GetComponent<RectTransform>().sizeDelta.y - height_gab + height_add);

        // Requires a LoopListViewItem2 on the same object. Without this notice the list would keep
        // placing the next items at the old height.
        var item2 = this.gameObject.GetComponent<LoopListViewItem2>();
        item2.ParentListView.OnItemSizeChanged(item2.ItemIndex);
    }

    #endregion
}
}
