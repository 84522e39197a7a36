/*
 * Base for the credit popups: Start wires the keypad, and ShowPopup reads the club number,
 * optional balance and currency from the popup parameters. SetItemData drops duplicate rows and
 * hands them to the panel with OnChangeItem as the selection callback. A selection change
 * recomputes the limit and texts, a keypad change stores the value and refreshes the texts, and
 * keypad completion calls the subclass's OnClickCredit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RALVEREL.Credit
{
    [RequireComponent(typeof(CreditPopupHolder))]
    public abstract class CreditPopup : TopDimPopupMonoBehaviour
    {
        [SerializeField]
        protected CreditPopupHolder _holder;

        protected long _clubBalance;
        protected int _clubNo;
        protected long _keypadChip;
        protected long _maxChip;

        protected abstract void OnClickCredit(string text, long value);

        protected CreditPopup(PopupController.PopupType type) : base(type)
        {
        }

        protected override void Start()
        {
            base.Start();

            // The keypad accepts 1 to 12 digits.
            _holder._keypad.min_digit = 1;
            _holder._keypad.max_digit = 12;
            _holder._keypad.onComplete.AddListener(OnClickCredit);
            _holder._keypad.onChangeValue.AddListener(OnChangeValue);
            _holder._keypad.Clear();
        }

        protected override void Reset()
        {
            base.Reset();

            // Reset runs in the editor, so the holder is filled in automatically there.
            _holder = GetComponent<CreditPopupHolder>();
        }

        public override bool ShowPopup()
        {
            var rt = transform.GetComponent<RectTransform>();
            if (rt != null)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }

            // club_balance is optional. When absent, _clubBalance keeps its earlier value (0 at
            // first) and the manager chip text is not touched.
            _clubNo = _vParam.GetInt("clubNo");
            if (_vParam.IsExistKey("club_balance"))
            {
                _clubBalance = _vParam.GetLong("club_balance");
                _holder._clubManagerChipText.text = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo) ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited") : GlobalFunction.DisplayCash(_clubNo, _clubBalance);
            }

            string strCurrency = GlobalFunction.GetSymbolString(_e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_clubNo));
            _holder._keypad.SetCurrency(strCurrency);

            return base.ShowPopup();
        }

        protected void SetItemData(System.Collections.Generic.IList<CreditItem.ItemData> itemList)
        {
            // Rows with the same user number and user id are merged before the panel sees them.
            _holder._panel.SetData(itemList.Distinct(new CreditItem.ItemData.Comparer()).ToList(), OnChangeItem);
        }

        protected virtual void OnChangeItem()
        {
            UpdateMaxChip();
            UpdateUI();
        }

        protected virtual void UpdateUI()
        {
            _holder._selectCountText.text = string.Format($"{_holder._panel.GetSelectItemCount()}");
            // The total is the keypad value times the selected count: 500 per row with 3 rows
            // selected shows 1500.
            _holder._totalChipText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_total_chip_amount"), GlobalFunction.DisplayCash(_clubNo, _keypadChip * _holder._panel.GetSelectItemCount()));
        }

        protected virtual void OnChangeValue(string text, long value)
        {
            _keypadChip = value;

            UpdateUI();
        }

        protected virtual void UpdateMaxChip()
        {
            // Setting the limit also clears the keypad, so any typed value is discarded whenever
            // the limit is recomputed.
            _holder._keypad.max_value = _maxChip;
            _holder._keypad.Clear();
        }
    }
}
