/*
 * Redeem subpanel where the player types an amount on a keypad and enters a nickname. Keypad
 * results and nickname edits both re-run SetUI, which shows the amount and enables redeem only
 * with a non-empty nickname and a positive amount. After the base ResBefore accepts a reply, the
 * redeem popup opens with the amount and the nickname.
 */
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs_mtt;

namespace RALVEREL
{
	public class PassportPanel_GalleVan : PassportPanel_Redeem
	{
		[SerializeField] private Button _keypadButton;
		[SerializeField] private GGInputField _nickNameInputField;

		protected override void Start()
		{
			base.Start();
			
			_brand = eRedeem.ralverel;
			_redeemTitle = "title_ralverel_td_redeem";
			
			_keypadButton.onClick.AddListener(OnClickKeypad);
			
			_nickNameInputField.onValueChanged.AddListener(OnChangeNickName);
		}

		protected override void SetUI()
		{
			_redeemText.text = GlobalFunction.DisplayTDollorNumerical(_redeemAmount);
			
			_redeemButton.interactable = _nickNameInputField.text.Length > 0 && _redeemAmount > 0;
		}

		protected override bool ResBefore(P_Live_Tour_Redeem_Before_RES res)
		{
			if (!base.ResBefore(res))
			{
				return false;
			}

			FSMonoSingleton<PopupManager>.Instance.ShowLiveEventRedeemPopup(_brand, _redeemAmount, _nickNameInputField.text, string.Empty);
			
			return true;
		}

		private void OnChangeNickName(string nickName)
		{
			SetUI();
		}

		private void SetRedeemAmount(long amount)
		{
			_redeemAmount = amount;
			SetUI();
		}

		private void OnClickKeypad()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowRALVERELRedeemKeypad(_redeemAmount, SetRedeemAmount);
		}
	}
}
