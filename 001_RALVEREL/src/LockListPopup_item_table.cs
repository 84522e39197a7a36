/*
 * Fills one table row under a club header and reports check-box changes back to the panel.
 * ShowInfo stores the row index and callback the panel passes, then writes the game type, title,
 * stakes and player line. Ring games show blinds and current over maximum seats. Other games show
 * a buy-in and a line built from the ante field and the user count. The panel owns the selection
 * and sets the check state on each draw.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
public class LockListPopup_item_table : MonoBehaviour
{
    //==================================================================================
    [SerializeField] private Text _game_type_text;
    [SerializeField] private Text _title_text;
    [SerializeField] private Text _buyin_text;
    [SerializeField] private Text _user_text;
    [SerializeField] private CheckButtonEffectEx _check;

    int _item_idx = -1;

    public delegate void OnClickCabllback(int idx_, bool check_);
    OnClickCabllback _callback_click;
    //==================================================================================
    void Awake()
    {
        // Wired once in Awake, so clicks reach OnClickCheck however often ShowInfo rebinds the
        // row.
        _check._callback_click = OnClickCheck;
    }
    //==================================================================================
    public void ShowInfo(int item_idx_, lcs.P_CONN_LockList data_, bool check_, OnClickCabllback callback_)
    {
        // This is the row's position in the panel's list, header rows included, not a position
        // among tables only.
        _item_idx = item_idx_;
        _callback_click = callback_;

        _game_type_text.text = ModuleGameType.ToGameString_Filter(data_.si_no);
        UIUtil.SetTextWithEllipsis(_title_text, data_.table_name);
        if (ModuleGameType.IsRing(data_.si_no) == true)
        {
            _buyin_text.text = string.Format("<color=#6F6F6F>Blinds</color>   {0}", GlobalFunction.GetBlind(false, data_.club_no, data_.sb, data_.bb, data_.ante, data_.si_no));
            _user_text.text = string.Format("<color=#6DCA1B>{0}</color> /{1}", GlobalFunction.DisplayNumerical(data_.cur_user_cnt), (int)data_.max_seat);
        }
        else
        {
            // A small blind of zero or less shows a freeroll buy-in; otherwise sb and bb are shown
            // as two amounts joined by a plus.
            if (data_.sb <= 0)
            {
                _buyin_text.text = string.Format("<color=#6F6F6F>Buy-in</color>   {0}", LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_freeroll"));
            }
            else
            {
                _buyin_text.text = string.Format("<color=#6F6F6F>Buy-in</color>   {0} + {1}", GlobalFunction.DisplayCash(data_.club_no, data_.sb), GlobalFunction.DisplayCash(data_.club_no, data_.bb));
            }

            // For non-ring rows the ante field is printed as a number with the suffix from
            // GetRankOrdinalTailName, followed by the current user count.
            _user_text.text = string.Format("<color=#6DCA1B>{0}{1}</color> / {2}", GlobalFunction.DisplayNumerical(data_.ante), GlobalFunction.GetRankOrdinalTailName(data_.ante), GlobalFunction.DisplayNumerical(data_.cur_user_cnt));
        }

        _check.SetCheck(check_);
    }
    //==================================================================================
    void OnClickCheck(bool check_)
    {
        // The box is set before the panel hears of the click; if four rows are already picked, the
        // panel refuses the check and redraws this row from its own state.
        _check.SetCheck(check_);
        // No callback exists until ShowInfo has run once.
        if (null != _callback_click)
            _callback_click(_item_idx, check_);
    }
}
}
