/*
 * Extends the credit popup with an "all" toggle for claiming chips back from the selected players.
 * Showing the popup clears the toggle and hooks its click. The chip cap follows the panel
 * selection. While the toggle is on, the keypad's number keys are locked and the total line shows
 * the sum of the selected players' chips.
 */
using Localization;
using UI;
using Util;

namespace RALVEREL.Credit
{

public abstract class CreditClaimBackPopup : CreditPopup
{ 
	protected CreditClaimBackPopup(PopupController.PopupType type) : base(type)
	{
	
	}
	
	public override bool ShowPopup()
	{
		_holder._allToggle.SetSelect(false);
		_holder._allToggle.OnClick.AddListener(ClaimBackAllToggleChangeValue);
		
		return base.ShowPopup();
	}

	protected override void UpdateMaxChip()
	{
		// The cap is the smallest chip count among the selected players, or 0 when nothing is
		// selected.
		_maxChip = _holder._panel.GetSelectItemCount() > 0 ? _holder._panel.GetPlayerChipMin() : 0;
		
		var color = _holder._minChipText.color;
		// Both cap labels are dimmed to half alpha while the toggle is on.
		color.a = _holder._allToggle.IsSelected() ? 0.5f : 1f;
		_holder._minChipText.color = color;
		_holder._minChipText.text = GlobalFunction.DisplayCash(_clubNo, _maxChip);
		
		_holder._minChip2Text.color = color;
		_holder._minChip2Text.text = GlobalFunction.DisplayCash(_clubNo, _maxChip);

		base.UpdateMaxChip();
	}

	protected override void UpdateUI()
	{
		base.UpdateUI();
        if( _holder._allToggle.IsSelected() )
			_holder._totalChipText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_total_chip_amount"), GlobalFunction.DisplayCash(_clubNo, _holder._panel.GetPlayerChipSum()));
	}

	private void ClaimBackAllToggleChangeValue()
	{
		_holder._keypad.Clear();
		UpdateMaxChip();
		UpdateUI();
		
		if (_holder._allToggle.IsSelected())
		{
			_holder._keypad.LockNumberKey(true);
		}
		else
		{
			_holder._keypad.LockNumberKey(false);
		}
	}

	protected override void OnChangeItem()
	{
		base.OnChangeItem();
		
		// With nothing selected, a toggle left on is switched off by a simulated press and then
		// disabled, so it cannot be turned on with an empty selection.
		if(_holder._panel.GetSelectItemCount() == 0)
		{
			if (_holder._allToggle.IsSelected())
			{
				_holder._allToggle.OnPointerDown();
			}

			_holder._allToggle.interactive = false;
		}
		else
		{
			_holder._allToggle.interactive = true;
		}
	}
}
}
