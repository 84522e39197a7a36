/*
 * Lays out one emoji chat entry in the list. It fills in the sender's avatar and nickname, and
 * picks either the sub-object for the local user's own message or the one for another user's
 * message. Awake records the heights the two layouts need. ShowInfo applies them and hands the
 * emoji key and time to the chosen sub-object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALVEREL;

namespace RALVEREL
{
public class InGame_Chat_Emoji_Image : MonoBehaviour
{
	#region Instance
    [SerializeField] private UIAvatar _avatarUi = null;

    [SerializeField] private Text _nickname_text = null;
    [SerializeField] private GameObject _other_obj = null;
    [SerializeField] private GameObject _mine_obj = null;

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
        // Both heights are read once from the prefab. Reused items are always reset from these
        // values and never from their current size.
        _origin_height = gameObject.GetComponent<RectTransform>().sizeDelta.y;
        _origin_sub_height = _mine_obj.GetComponent<RectTransform>().rect.height;

        // Pins the own-message sub-object to its parent's top and bottom edges, leaving its left
        // offset as it is.
        _mine_obj.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);
        _mine_obj.transform.GetComponent<RectTransform>().offsetMin = new Vector2(_mine_obj.transform.GetComponent<RectTransform>().offsetMin.x, 0f);
	}

	#endregion

	#region Class Override Public

    public void ShowInfo(bool isMine_, string emoji_ , long sv_time_, string nameAvatar, string avata_prev_, _e_user_membership membership, string nick_name_)
    {
        // The avatar is set only when IsAssigned reports true. The nickname text is set in every
        // case.
        if (_avatarUi.IsAssigned())
            _avatarUi.SetAvatar(nick_name_, nameAvatar, membership);
        _nickname_text.text = nick_name_;

        GameObject sub_obj = isMine_ ? _mine_obj : _other_obj;

        // Own messages use the sub-object's height, and other users' messages use the item's
        // original height.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, (isMine_) ? _origin_sub_height : _origin_height);

        _other_obj.SetActive(!isMine_);
        _mine_obj.SetActive(isMine_);

        InGame_Chat_Emoji_Image_item item_script = sub_obj.GetComponent<InGame_Chat_Emoji_Image_item>();
        if (null != item_script)
        {
            item_script.ShowInfo(emoji_, sv_time_);
        }
    }

    #endregion
}
}
