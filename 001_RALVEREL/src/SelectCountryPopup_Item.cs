/*
 * Shows one country row with a flag, a long name and a check toggle, and reports toggle clicks to
 * the parent popup. A click sends this row's code, or an empty string when the row was unchecked.
 */
using Lean.Gui;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SelectCountryPopup_Item : MonoBehaviour
    {
        [SerializeField]
        SelectCountryPopup _parent = null;
        [SerializeField]
        CheckButtonEffectEx _toggle = null;
        [SerializeField]
        Image _flag_img = null;

        [SerializeField]
        Text _long_name_text = null;

        string _short_name = "";
        public void SetDisp(string short_name_, string long_name_, bool check_)
        {
            // An empty code skips every update, so the row keeps whatever it showed before.
            if (string.IsNullOrEmpty(short_name_))
            {
                return;
            }

            _short_name = short_name_;
            _flag_img.sprite = RALVEREL.GlobalFunction.GetNationFlag(short_name_);
            _long_name_text.text = long_name_;
            // The callback is assigned again on each SetDisp so that clicks report this row's
            // current code.
            _toggle._callback_click = ClickToggle;
            _toggle.SetCheck(check_);
        }

        public void ClickToggle(bool check_)
        {
            _parent.SelectToggle(check_ ? _short_name : "");
        }
    }
}
