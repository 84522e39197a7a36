/*
 * Shows a horizontally snapping list of card styles and reports which one the list settles on.
 * Init must run before Start, because Start builds the list from the stored count and then jumps
 * to the stored index. Both snap callbacks pass the snapped item's index to the parent popup's
 * OnSnapEnd. Outside callers can also move the list with change_card_style.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using DG.Tweening;
using RALVEREL;

namespace RALVEREL
{
public class InGame_Card_Style_Body : MonoBehaviour
{
    [SerializeField] private LoopListView2 _view = null;
    [SerializeField] private InGame_Card_Style _item = null;
    
    TableSettingPopup _parent = null;
    int _card_styles = 0;
    int _card_style_dx = 0;

	#region UnityEvent
    void Awake()
	{
	}

    void Start()
    {
        //reset ui 
        {
            // The same forwarding is attached to the nearest-item change and to the end of a snap,
            // so the parent gets an index in either case. A null item is ignored.
            _view.mOnSnapNearestChanged = (view_, view_item_) =>
            {
                if (null == view_item_) return;
                _parent?.OnSnapEnd(view_item_.ItemIndex);
            };
            _view.mOnSnapItemFinished = (view_, view_item_) =>
            {
                if (null == view_item_) return;
                _parent?.OnSnapEnd(view_item_.ItemIndex);
            };
            // The item count comes from Init. If it is zero, the list stays empty and no initial
            // move is made.
            _view.InitListView(_card_styles, OnUpdate);

            if(0 < _card_styles)
            {
                change_card_style(_card_style_dx);
            }
        }        
    }
    #endregion

    #region Class Override Public
    public void Init(TableSettingPopup parent_, int card_styles_, int card_style_dx_)
    {
        _parent = parent_;
        _card_styles = card_styles_;
        _card_style_dx = card_style_dx_;
    }
	#endregion

	#region CallBack
    /// <summary>
    /// Every item gets its own index and an empty string. Items that lack an InGame_Card_Style
    /// component are left unchanged.
    /// </summary>
    void UpdateListItem(LoopListViewItem2 item_, int idx_)
    {
        if (null == item_) return;
        
        InGame_Card_Style item_script = item_.GetComponent<InGame_Card_Style>();
        if(null != item_script)
        {
            item_script.ShowInfo(idx_,"");
        }
    }
    LoopListViewItem2 OnUpdate(LoopListView2 view_, int idx_)
    {
        LoopListViewItem2 obj = view_.NewListViewItem(this._item.name);
        UpdateListItem(obj, idx_);
        return obj;
    }
	#endregion

	#region Event_Method
    public void change_card_style(int card_style_)
    {
        // Indexes outside the range 0 to count−1 are ignored. With 5 styles, only 0 to 4 move the
        // list.
        if(0 > card_style_ || _card_styles <= card_style_) return;
        _view.MovePanelToItemIndex(card_style_, 0);
    }
	#endregion
}
}
