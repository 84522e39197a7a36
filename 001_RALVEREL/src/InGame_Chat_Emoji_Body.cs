/*
 * Shows one table's chat history as a virtual scrolling list, using two item prefabs. Each chat is
 * read by index from the TableInfo found by the stored gc key. Its type decides which prefab is
 * created and filled: speech bubbles use the text prefab, and every other type uses the image
 * prefab. The popup calls Init when it opens, ChangeListCount when chats are added or removed, and
 * MoveLastItem or CheckMoveLastItem to keep the view at the bottom. Update watches the screen size
 * and refreshes the shown items whenever it changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SuperScrollView;
using DG.Tweening;
using RALVEREL;

namespace RALVEREL
{
public class InGame_Chat_Emoji_Body : MonoBehaviour
{
	#region Instance
	[SerializeField] private LoopListView2 _view = null;
    [SerializeField] private InGame_Chat_Emoji_Text _text_item = null;
    [SerializeField] private InGame_Chat_Emoji_Image _image_item = null;

	#endregion
    
	#region Local
    
    InGame_Chat_Emoji_Popup _parent = null;
    long _gc_key = -1;
    long _user_no = 0;

	#endregion

	#region UnityEvent

    
    /// <summary>
    /// The last screen size seen, compared against every frame. It is set first in Awake.
    /// </summary>
    Vector2 _lastScreenSize;
    /// <summary>
    /// The pending delayed refresh, if any. A new resize cancels it so that only the latest one
    /// runs.
    /// </summary>
    Coroutine resizeCoroutine;
    private void OnEnable()
    {
        // The list starts with no items. Init fills in the real count later.
        _view.InitListView(0, OnUpdate);
    }

	#endregion

	#region Class Override Public

    public void Init(InGame_Chat_Emoji_Popup parent_, long gc_key_, long user_no_)
    {
        _parent = parent_;
        _gc_key = gc_key_;
        _user_no = user_no_;

        // Clears the previous table's items before the new count is set, so reused items do not
        // keep old content.
        _view.ResetListView();
        List<_c_chat_info> chats = null;
        TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
        if (null != table_info)
        {
            chats = table_info.get_chats();
        }
        // A missing table or a null chat list counts as zero chats. In that case the list stays
        // empty and no scroll happens.
        int chat_cnt = (null == chats) ? 0 : chats.Count;
        if (0 < chat_cnt)
        {
            _view.SetListItemCount(chat_cnt);
            MoveLastItem();
        }        
    }

    public void ChangeListCount()
    {
        TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
        if (null != table_info)
        {
            // The count is re-read from the table, so one call handles both an added chat and a
            // removed one.
            _view.SetListItemCount(table_info.get_chat_cnt(), false);
        }
    }

    public void RefreshItem(int item_idx_)
    {
        // Only items on screen are redrawn. Items off screen are rebuilt through OnUpdate when
        // they scroll into view.
        LoopListViewItem2 item2 = _view.GetShownItemByItemIndex(item_idx_);
        if (null == item2) return;
        UpdateListItem(item2, item_idx_);
    }


    void Awake()
    {
        _lastScreenSize = new Vector2(Screen.width, Screen.height);
    }
    void Update()
    {
        Vector2 currentSize = new Vector2(Screen.width, Screen.height);
        if (_lastScreenSize != currentSize)
        {
            _lastScreenSize = currentSize;
            // The shown items are refreshed right away, and again 0.5 s later in real time, so
            // that layout still settling after the resize is picked up.
            _view.RefreshAllShownItem();

            if (resizeCoroutine != null) StopCoroutine(resizeCoroutine);
            resizeCoroutine = StartCoroutine(Refresh());
        }
    }

    System.Collections.IEnumerator Refresh()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        _view.RefreshAllShownItem();
        resizeCoroutine = null;
    }
	#endregion

    #region CallBack
    /// <summary>
    /// Fills a created item from the chat at that index. The script fetched must match the prefab
    /// that GetItemObjectName picked for the same chat type.
    /// </summary>
    void UpdateListItem(LoopListViewItem2 item_, int idx_)
    {
        if (null == item_) return;
        
        
        _c_chat_info chat_info = null;
        TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
        if (null != table_info)
        {
            chat_info = table_info.get_chat_info(idx_);

            if (null != chat_info)
            {
                if (gcd._e_chat.chat_bubble == chat_info.type)
                {
                    InGame_Chat_Emoji_Text item_script = item_.GetComponent<InGame_Chat_Emoji_Text>();
                    if (null != item_script)
                    {
                        item_script.ShowInfo((_user_no == chat_info.user_no), _gc_key, chat_info);
                    }
                }
                else
                {
                    InGame_Chat_Emoji_Image item_script = item_.GetComponent<InGame_Chat_Emoji_Image>();
                    if (null != item_script)
                    {
                        item_script.ShowInfo((_user_no == chat_info.user_no), chat_info.msg, chat_info.msg_time, chat_info.img_name, chat_info.prev_img_name, chat_info.membership, chat_info.nickname);
                    }
                }
            }
        }        
    }

    /// <summary>
    /// Returns null when the table or the chat is missing, and OnUpdate then makes no item for that
    /// index.
    /// </summary>
    string GetItemObjectName(int idx_)
    {
        TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
        if (null == table_info) return null;

        _c_chat_info chat_info = table_info.get_chat_info(idx_);
        if (null == chat_info) return null;

        return (gcd._e_chat.chat_bubble != chat_info.type) ? this._image_item.name : this._text_item.name;        
    }

    LoopListViewItem2 OnUpdate(LoopListView2 view_, int idx_)
    {
        string item_obj_name = GetItemObjectName(idx_);

        if (string.IsNullOrEmpty(item_obj_name)) return null;
        LoopListViewItem2 obj = view_.NewListViewItem(item_obj_name);
        UpdateListItem(obj, idx_);
        return obj;
    }
    #endregion

    #region Public
    public void MoveLastItem()
    {
        TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);

        if (null != table_info)
        {
            // Scrolls to index count−1. For example, 12 chats scroll to index 11.
            _view.MovePanelToItemIndex(table_info.get_chat_cnt() - 1, 0f);
        }
    }

    /// <summary>
    /// Checks whether the view is scrolled near the bottom. The popup calls this before raising the
    /// count for a new chat, so the test uses the last item that existed before that chat arrived.
    /// </summary>
    public bool CheckMoveLastItem()
    {
        bool ret = false;

        LoopListViewItem2 item_script = null;
        TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);

        if (null != table_info)
        {
            // The second-to-last index. With 10 chats, index 8 is checked.
            int idx = table_info.get_chat_cnt() - 1 - 1;

            // If that item is not on screen, the result is false and the list does not follow the
            // new chat.
            if (null != (item_script = _view.GetShownItemByItemIndex(idx)))
            {
                float content_max_y = _view.ContainerTrans.anchoredPosition.y + _view.ViewPortHeight;
                // True when the item's height minus its anchored y, less 1 unit of slack, is no
                // more than the container's anchored y plus the viewport height.
                if (item_script.GetComponent<RectTransform>().sizeDelta.y - item_script.GetComponent<RectTransform>().anchoredPosition.y - 1f <= content_max_y)
                {
                    ret = true;
                }
            }
        }
        return ret;
    }
	#endregion
}
}
