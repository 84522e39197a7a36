/*
 * Row of the payout setup list showing an entry range and how many places are paid. A click
 * reports the row index to the callback given in SetDisp.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MttPayOutPopup_Place_Paid_Item : MonoBehaviour
    {
        [SerializeField] Animator _animator;
        [SerializeField] Text _entries_text = null;
        [SerializeField] Text _place_paid_text = null;

        int _idx;
        Action<int> _action_select;

        public void SetDisp(int idx_, lcs.P_Auto_Payout_Step1 data_, Action<int> action_select_, int selected_idx_)
        {
            _idx = idx_;
            _action_select = action_select_;


            // The index and callback are kept even for null data, so a click still reports the
            // index.
            if (data_ == null) { return; }

            _animator.Play(idx_ == selected_idx_ ? "Pressed" : "Normal");

            // A single count shows one number; otherwise the range is joined with a tilde, as in
            // 10~20.
            if (data_.enroll_start == data_.enroll_end)
            {
                _entries_text.text = GlobalFunction.DisplayNumerical(data_.enroll_start);
            }
            else
            {
                _entries_text.text = string.Format("{0}~{1}", GlobalFunction.DisplayNumerical(data_.enroll_start), GlobalFunction.DisplayNumerical(data_.enroll_end));
            }


            _place_paid_text.text = GlobalFunction.DisplayNumerical(data_.prize_cnt);
        }


        public void OnClickBtn()
        {
            _action_select.Invoke(_idx);
        }
    }
}
