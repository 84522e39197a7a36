/*
 * Redeem subpanel with a keypad-entered amount whose reply handling depends on the account link
 * state in the before-redeem response. After the base ResBefore accepts, that state picks a
 * connect prompt, a pending notice, the redeem popup or a rejection prompt, and the panel then
 * resets its amount and redraws.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs_mtt;
using Localization;
using Object = UnityEngine.Object;

namespace RALVEREL
{
	public class PassportPanel_Luxon : PassportPanel_Redeem
	{
		[SerializeField] private Button _keypadButton;

		protected override void Start()
		{
			base.Start();
			
			_brand = eRedeem.luxon;
			_redeemTitle = "title_luxon_redeem";
			
			_keypadButton.onClick.AddListener(OnClickKeypad);
		}

		protected override bool ResBefore(P_Live_Tour_Redeem_Before_RES res)
		{
			if (!base.ResBefore(res))
			{
				return false;
			}
			
			// none and failure both offer a connect button that opens the login popup on Yes; ask
			// only informs; only success opens the redeem popup, with no nickname or email.
			switch (res.luxonpay_state)
			{
				case _e_luxonpay_state.none:
					FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
						LazySingleton<LocalizationService>.Instance.GetTextByKey("title_luxon_redeem"),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_luxon_request").ParceNewLine(),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_connect_luxon"),
						string.Empty,
						(code, _) =>
						{
							if (code == E_BUTTON_TYPE.Yes)
							{
								FSMonoSingleton<PopupManager>.Instance.ShowLuxonLoginPopup();
							}
						});
					break;
				case _e_luxonpay_state.ask:
					FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
						LazySingleton<LocalizationService>.Instance.GetTextByKey("title_luxon_redeem"),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_luxon_pending").ParceNewLine(),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"));
					break;
				// 성공
				case _e_luxonpay_state.success:
					FSMonoSingleton<PopupManager>.Instance.ShowLiveEventRedeemPopup(_brand, _redeemAmount, string.Empty, string.Empty);
					break;
				// 실패
				case _e_luxonpay_state.failure:
					FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
						LazySingleton<LocalizationService>.Instance.GetTextByKey("title_luxon_redeem"),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_luxon_reject").ParceNewLine(),
						LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_connect_luxon"),
						string.Empty,
						(code, _) =>
						{
							if (code == E_BUTTON_TYPE.Yes)
							{
								FSMonoSingleton<PopupManager>.Instance.ShowLuxonLoginPopup();
							}
						});
					break;
				default:
					// Any state outside the four handled values throws instead of returning.
					throw new ArgumentOutOfRangeException();
			}
			
			// Runs after each of the four handled states, so the entered amount is reset even on
			// success or while pending.
			ResetData();
			SetUI();
			return true;
		}
		
		/// <summary>
		/// Keypad callback; stores the amount and redraws.
		/// </summary>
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
