/*
 * Fills one waiting player view with the name, the chip amount, an optional label colour line and
 * the avatar. Null data leaves the view unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class Waiting_Player : MonoBehaviour
    {
        [SerializeField]
        private Image _lable_color_line;
        [SerializeField]
        private Text _user_id;
        [SerializeField]
        private Text _chip;
        [SerializeField]
        private UIAvatar _avatarUi;

        private lcs._s_table_view_user_data _data;

        public void SetDisp(bool isTour, int clubNo, lcs._s_table_view_user_data data_)
        {
            if (null == data_)
            {
                return;
            }

            _data = data_;

            _user_id.text = data_.name;
            // Club games that are not tournaments use the game chip format. Everything else uses
            // the plain money format with no currency or symbol.
            if (clubNo != 0 && !isTour)
            {
                _chip.text = GlobalFunction.DisplayGameChip(false, clubNo, data_.chip);
            }
            else
            {
                _chip.text = GlobalFunction.MoneyDisplay(data_.chip, _e_currency.none, _e_currency_symbol.none, EScalingFormat.ScalingN2);
            }

            _lable_color_line.gameObject.SetActive(false);
            // Label numbers 1 to 10 map to palette indexes 0 to 9, so 3 uses index 2. Any other
            // number leaves the line hidden.
            if (0 < data_.label_num && 10 >= data_.label_num)
            {
                _lable_color_line.color = GlobalFunction.GetColor(Theme.Color.COLOR_profile_label[data_.label_num - 1], "#000000FF");
                _lable_color_line.gameObject.SetActive(true);
            }

            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(data_.name, data_.user_img, data_.user_membership);
                _avatarUi.SetFlag(data_.country_code);
            }
        }
    }
}
