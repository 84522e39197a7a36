/*
 * Drives the membership purchase popup. It works out what the main button does from the member's
 * current tier, the tier picked on the toggle, gift status, a pending downgrade and the platform,
 * then carries out that choice. ShowPopup needs the IAP manager to be ready, reads the caller's
 * flags from _vParam and lights the per-tier status markers. OnClickMemberShip recomputes
 * _actionType and redraws the buttons and description through DispPerchaseBtnText. All three
 * action buttons share OnClickConfirm, which branches on _actionType: on mobile to in-app
 * subscription calls, the store's manage page or a revert confirmation, and on PC to a web view.
 */
using DG.Tweening;
using RALVEREL.Rum;
using static RALVEREL.Rum.InApp;
using inapp;
using Localization;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
	/// <summary>
	/// Only one tier is selected at a time. The toggle's index, not the int passed to
	/// OnClickMemberShip, decides which tier the action is computed for: 0 is standard and any
	/// other index is platinum.
	/// </summary>
	public class GetMemberShipBuyPopup : FullPopupMonoBehaviour
	{
		[SerializeField]
		private Button _confirmButton;

		[SerializeField]
		private Button _cancelButton;

		[SerializeField]
		private Button _revertButton;

		[SerializeField]
		private Button _benefitButton;

		[SerializeField]
		private GGToggleGroup _toggle;

		[SerializeField]
		private Text _selectText;

		[SerializeField]
		private Transform _selectTrans;

		[SerializeField]
		private Transform _standardTrans;

		[SerializeField]
		private Transform _platinumTrans;

		/// <summary>
		/// Indexed by (int)_standardStatus, which ShowPopup sets to None, Current or Downgrade, so
		/// it needs at least three entries (indices 0 to 2).
		/// </summary>
		[SerializeField]
		private GameObject[] _standardStatusGo;

		/// <summary>
		/// Indexed by (int)_platinumStatus, which can be None, Current or Upgrade, so it needs at
		/// least four entries because Upgrade is 3.
		/// </summary>
		[SerializeField]
		private GameObject[] _platinumStatusGo;

		[SerializeField]
		private GameObject _restoreGo;

		[SerializeField]
		private Text _descText;

		/// <summary>
		/// Set in ShowPopup from the current membership and used to pick status markers; it is also
		/// written into every click log.
		/// </summary>
		private GetMemberShipBuyPopup._eMemberShipStatus _standardStatus;

		private GetMemberShipBuyPopup._eMemberShipStatus _platinumStatus;

		/// <summary>
		/// Read from is_unable_purchase. When true, OnClickConfirm shows a not-available popup
		/// instead of acting, and the value is also forwarded to the web view on PC.
		/// </summary>
		private bool _isUnablePurchase;

		/// <summary>
		/// Read from isDownReserve and marks a downgrade that is already scheduled. It turns a
		/// platinum-to-standard selection into DowngradeReserved, or into PlatinumRevert on iOS.
		/// </summary>
		private bool _downReserve;

		/// <summary>
		/// The action the visible button performs. OnClickMemberShip recomputes it, and
		/// DispPerchaseBtnText, GetBuyType, OnClickConfirm and ShowWebView read it.
		/// </summary>
		private GetMemberShipBuyPopup.EBtnActionType _actionType;

		public GetMemberShipBuyPopup() : base(PopupController.PopupType.GetMemberShipBuyPopup)
		{
		}

		protected override void Start()
		{
			base.Start();
			// Confirm, cancel and revert all route to OnClickConfirm. Which of them is visible,
			// and what it does, comes from _actionType.
			this._confirmButton.onClick.AddListener(new UnityAction(this.OnClickConfirm));
			this._cancelButton.onClick.AddListener(new UnityAction(this.OnClickConfirm));
			this._revertButton.onClick.AddListener(new UnityAction(this.OnClickConfirm));
			this._benefitButton.onClick.AddListener(new UnityAction(this.OnClickBenefitInfo));
			// Selects toggle index 1, which GetSelectedMemebershipType reads as platinum.
			// OnClickMemberShip(2) then puts the label, indicator and buttons on the platinum tier
			// to match.
			this._toggle.SetSelect(1, true);
			this.OnClickMemberShip(2);
		}

		public override bool ShowPopup()
		{
			// Without an initialised IAP manager the popup refuses to open: it shows a failure
			// popup and returns false.
			if (!LazySingleton<IapManager>.Instance.IsInit)
			{
				FSMonoSingleton<PopupManager>.Instance.ShowIapInitFailedMessagePopup();
				return false;
			}
			RectTransform component = base.transform.GetComponent<RectTransform>();
			if (component != null)
			{
				UIUtil.SetOffsets(component, 0f, 0f, 0f, 0f);
			}
			this._isUnablePurchase = this._vParam.GetBool("is_unable_purchase");
			this._downReserve = this._vParam.GetBool("isDownReserve");
			// Both statuses are reset to None first, so a member with neither standard nor
			// platinum lights index 0 of both marker arrays.
			this._standardStatus = GetMemberShipBuyPopup._eMemberShipStatus.None;
			this._platinumStatus = GetMemberShipBuyPopup._eMemberShipStatus.None;
			switch (this.GetCurrentMembership())
			{
			// A standard member sees standard as current and platinum offered as an upgrade; a
			// platinum member sees standard as a downgrade.
			case _e_user_membership.standard:
				this._standardStatus = GetMemberShipBuyPopup._eMemberShipStatus.Current;
				this._platinumStatus = GetMemberShipBuyPopup._eMemberShipStatus.Upgrade;
				break;
			case _e_user_membership.platinum:
				this._standardStatus = GetMemberShipBuyPopup._eMemberShipStatus.Downgrade;
				this._platinumStatus = GetMemberShipBuyPopup._eMemberShipStatus.Current;
				break;
			}
			this._standardStatusGo[(int)this._standardStatus].SetActive(true);
			this._platinumStatusGo[(int)this._platinumStatus].SetActive(true);
			// Restore is hidden on PC, where OnClickRestore has no restore path.
			this._restoreGo.SetActive(!App.IsPc());
			return true;
		}

		/// <summary>
		/// Shows exactly one of the three action buttons, sets its localized label and fills the
		/// description for _actionType. None matches no case, so it leaves the UI unchanged.
		/// </summary>
		private void DispPerchaseBtnText()
		{
			switch (this._actionType)
			{
			case GetMemberShipBuyPopup.EBtnActionType.Purchase:
				this._revertButton.gameObject.SetActive(false);
				this._cancelButton.gameObject.SetActive(false);
				this._confirmButton.gameObject.SetActive(true);
				this._confirmButton.GetComponentInChildren<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_get_memberships");
				this.SetStatusNoneUI();
				break;
			case GetMemberShipBuyPopup.EBtnActionType.ManagePage:
				this._revertButton.gameObject.SetActive(false);
				this._cancelButton.gameObject.SetActive(false);
				this._confirmButton.gameObject.SetActive(true);
				this._confirmButton.GetComponentInChildren<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_manage_subscriptions");
				this.SetStatusManageSubscriptionUI();
				break;
			case GetMemberShipBuyPopup.EBtnActionType.PlatinumRevert:
				this._cancelButton.gameObject.SetActive(false);
				this._confirmButton.gameObject.SetActive(false);
				this._revertButton.gameObject.SetActive(true);
				this._revertButton.GetComponentInChildren<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel_downgrade");
				this.SetStatusPlatinumRevertUI();
				break;
			case GetMemberShipBuyPopup.EBtnActionType.Upgrade:
				this._revertButton.gameObject.SetActive(false);
				this._cancelButton.gameObject.SetActive(false);
				this._confirmButton.gameObject.SetActive(true);
				this._confirmButton.GetComponentInChildren<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_up_membership");
				this.SetDiscTextUpgradeUI();
				break;
			case GetMemberShipBuyPopup.EBtnActionType.Downgrade:
				this._revertButton.gameObject.SetActive(false);
				this._confirmButton.gameObject.SetActive(false);
				this._cancelButton.gameObject.SetActive(true);
				this._cancelButton.GetComponentInChildren<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_down_membership");
				this.SetStatusDowngradeUI();
				break;
			case GetMemberShipBuyPopup.EBtnActionType.DowngradeReserved:
				this._revertButton.gameObject.SetActive(false);
				this._confirmButton.gameObject.SetActive(false);
				this._cancelButton.gameObject.SetActive(true);
				this._cancelButton.GetComponentInChildren<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_pending_downgrade");
				this.SetStatusDowngradePendingUI();
				break;
			}
			// On Android the cancel button stays visible but cannot be pressed for
			// DowngradeReserved, and it is interactable for every other action. Other platforms
			// leave interactable as it was.
			if (App.IsAos())
			{
				Selectable cancelButton = this._cancelButton;
				bool interactable;
				if (GetMemberShipBuyPopup.EBtnActionType.DowngradeReserved == this._actionType)
				{
					interactable = false;
				}
				else
				{
					interactable = true;
				}
				cancelButton.interactable = interactable;
			}
		}

		/// <summary>
		/// Index 0 means standard. Any other index, including the 1 set in Start, means platinum.
		/// </summary>
		private _e_user_membership GetSelectedMemebershipType()
		{
			if (this._toggle.GetSelect() == 0)
			{
				return _e_user_membership.standard;
			}
			return _e_user_membership.platinum;
		}

		/// <summary>
		/// Checks are made in order: no membership or a gift membership gives Purchase; picking the
		/// current tier gives ManagePage; picking platinum from another tier gives Upgrade;
		/// anything else is a downgrade, refined by _downReserve and iosYn. Example: current
		/// platinum, standard selected, not a gift, _downReserve true gives DowngradeReserved, and
		/// on iOS PlatinumRevert.
		/// </summary>
		private GetMemberShipBuyPopup.EBtnActionType GetPerchaseActionType(_e_user_membership currentType, _e_user_membership selectedType, bool giftYn, bool iosYn)
		{
			GetMemberShipBuyPopup.EBtnActionType result = GetMemberShipBuyPopup.EBtnActionType.None;
			if (currentType == _e_user_membership.none || giftYn)
			{
				result = GetMemberShipBuyPopup.EBtnActionType.Purchase;
			}
			else if (selectedType == currentType)
			{
				result = GetMemberShipBuyPopup.EBtnActionType.ManagePage;
			}
			else if (_e_user_membership.platinum == selectedType)
			{
				result = GetMemberShipBuyPopup.EBtnActionType.Upgrade;
			}
			else
			{
				result = GetMemberShipBuyPopup.EBtnActionType.Downgrade;
				if (this._downReserve)
				{
					result = GetMemberShipBuyPopup.EBtnActionType.DowngradeReserved;
					if (iosYn)
					{
						result = GetMemberShipBuyPopup.EBtnActionType.PlatinumRevert;
					}
				}
			}
			return result;
		}

		private void SetStatusNoneUI()
		{
			this._descText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_purchase_notes").ParceNewLine();
		}

		/// <summary>
		/// The wording depends on whether auto-renew was cancelled. It uses next-payment text while
		/// still renewing and cancel-payment text otherwise; both take the expiry date as {0}.
		/// </summary>
		private void SetStatusManageSubscriptionUI()
		{
			string expireDate = MembershipManager.GetExpireDate("-");
			bool flag = MembershipManager.GetAutoRenewCancel(false);
			string text = "";
			if (!flag)
			{
				text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_next_payment").ParceNewLine(), expireDate);
			}
			else
			{
				text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_cancel_payment").ParceNewLine(), expireDate);
			}
			this._descText.text = text;
		}

		/// <summary>
		/// The Android and iOS texts take the expiry date as {0}, while the PC text takes none. On
		/// any other platform the description is cleared to an empty string.
		/// </summary>
		private void SetStatusDowngradeUI()
		{
			string expireDate = MembershipManager.GetExpireDate("-");
			string text = "";
			if (App.IsAos())
			{
				text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_down_info_aos").ParceNewLine(), expireDate);
			}
			else if (App.IsIos())
			{
				text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_down_info_ios").ParceNewLine(), expireDate);
			}
			else if (App.IsPc())
			{
				text = LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_down_info_pc").ParceNewLine();
			}
			this._descText.text = text;
		}

		private void SetStatusDowngradePendingUI()
		{
			string expireDate = MembershipManager.GetExpireDate("-");
			this._descText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_pending_downgrade").ParceNewLine(), expireDate);
		}

		private void SetStatusPlatinumRevertUI()
		{
			string expireDate = MembershipManager.GetExpireDate("-");
			this._descText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_pending_downgrade").ParceNewLine(), expireDate);
		}

		/// <summary>
		/// Shows a platform-specific upgrade note with no date; the description is empty on other
		/// platforms.
		/// </summary>
		private void SetDiscTextUpgradeUI()
		{
			string text = "";
			if (App.IsAos())
			{
				text = LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_up_info_aos").ParceNewLine();
			}
			else if (App.IsIos())
			{
				text = LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_up_info_ios").ParceNewLine();
			}
			else if (App.IsPc())
			{
				text = LazySingleton<LocalizationService>.Instance.GetTextByKey("membership_up_info_pc").ParceNewLine();
			}
			this._descText.text = text;
		}

		/// <summary>
		/// Returns false only for an active subscription (membership not none, type subscription)
		/// bought on a platform other than the one running. A missing record, no membership or a
		/// non-subscription membership all return true. Callers treat false as "manage it on the
		/// other platform" and show that platform's message.
		/// </summary>
		private bool IsCheckSubscription()
		{
			AccountManager.subscription_info subscriptoinInfo = MembershipManager.GetSubscriptoinInfo();
			if (subscriptoinInfo == null)
			{
				return true;
			}
			if (subscriptoinInfo.membership == _e_user_membership.none)
			{
				return true;
			}
			if (subscriptoinInfo.membership_ty != _e_membership.subscription)
			{
				return true;
			}
			if (subscriptoinInfo.is_pc() && App.IsPc())
			{
				return true;
			}
			if (subscriptoinInfo.is_aos() && App.IsAos())
			{
				return true;
			}
			if (subscriptoinInfo.is_ios() && App.IsIos())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Passes the product id to GlobalFunction.OpenUrlMembershipManagerPage and then closes
		/// this popup.
		/// </summary>
		private void ShowMembershipManagerPage(string productName)
		{
			GlobalFunction.OpenUrlMembershipManagerPage(productName);
			this.OnClickClose();
		}

		/// <summary>
		/// On PC, passes the PSP flags from _vParam, the stored purchase flags, _actionType and the
		/// selected tier to the web-view popup.
		/// </summary>
		private void ShowWebView()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMemberShipWebviewPopup(this._vParam.GetBool("isBraintreeOfPsp"), this._vParam.GetBool("isXsollaOfSbsc"), this._isUnablePurchase, this._downReserve, this._actionType, this.GetSelectedMemebershipType());
		}

		/// <summary>
		/// Maps the action to the buy type sent to AsyncReadSubscriptionInfo: Purchase to none,
		/// PlatinumRevert to downgrade_cancel, Upgrade to upgrade and Downgrade to
		/// downgrade_reserve. ManagePage, DowngradeReserved and None throw, so only call this for
		/// the four mapped actions.
		/// </summary>
		private _e_sbsc_buy GetBuyType()
		{
			_e_sbsc_buy result = _e_sbsc_buy.none;
			switch (this._actionType)
			{
			case GetMemberShipBuyPopup.EBtnActionType.Purchase:
				result = _e_sbsc_buy.none;
				break;
			case GetMemberShipBuyPopup.EBtnActionType.PlatinumRevert:
				result = _e_sbsc_buy.downgrade_cancel;
				break;
			case GetMemberShipBuyPopup.EBtnActionType.Upgrade:
				result = _e_sbsc_buy.upgrade;
				break;
			case GetMemberShipBuyPopup.EBtnActionType.Downgrade:
				result = _e_sbsc_buy.downgrade_reserve;
				break;
			default:
				throw new Exception(string.Format("actionType error productID: _actionType:{0}", this._actionType));
			}
			return result;
		}

		/// <summary>
		/// Logs the start, then asks for confirmation, and only a Yes sends downgrade_cancel with
		/// the selected tier to the IAP manager. That call runs in the message-box callback,
		/// outside OnClickConfirm's try, so its exceptions are caught and logged here as
		/// PlatinumRevert failures.
		/// </summary>
		private void OnClickPlatinumRevert()
		{
			RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Rum.InApp.Event.PlatinumRevert, EventState.Start).AddProperty("Message", string.Format("UnablePurchase:{0} Standard:{1} Platinum:{2} DownReserve:{3} ActionType:{4}", new object[]
			{
				this._isUnablePurchase,
				this._standardStatus,
				this._platinumStatus,
				this._downReserve,
				this._actionType
			})));
			string expireDate = MembershipManager.GetExpireDate("-");
			string message = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_downgrade_cancel").ParceNewLine(), expireDate);
			FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel_downgrade"), message, LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), delegate(E_BUTTON_TYPE returnCode, object callbackData)
			{
				if (returnCode == E_BUTTON_TYPE.Yes)
				{
					try
					{
						LazySingleton<IapManager>.Instance.AsyncReadSubscriptionInfo(this.GetBuyType(), this.GetSelectedMemebershipType());
					}
					catch (Exception ex)
					{
						RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Rum.InApp.Event.PlatinumRevert, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
					}
				}
			}, null, E_MESSAGEBOX_Size.Small, false, false, false, PopupController.PopupType.None);
		}

		/// <summary>
		/// Does nothing in the editor. Otherwise it logs the current state and then applies gates
		/// in order: cross-platform subscription, the unable-purchase flag and, on PC, the up/down
		/// limit flag. Each gate shows a message and throws RumInfoException, which the first catch
		/// logs as Info rather than Failed.
		/// </summary>
		public void OnClickConfirm()
		{
			if (App.IsEditor())
			{
				return;
			}
			try
			{
				AccountManager.subscription_info subscriptionInfo = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();
				_e_user_membership selectedMemebershipType = this.GetSelectedMemebershipType();
				string productIdSubscription = LazySingleton<IapManager>.Instance.GetProductIdSubscription(selectedMemebershipType);
				RumLogData success = RumLogData.Create_InApp(Minor.Subscription, Rum.InApp.Event.Click, EventState.Start);
				// The product id and expiry are added only when the account has subscription info,
				// so a null record still produces a log line.
				success.AddProperty("Message", (subscriptionInfo != null) ? string.Format("UnablePurchase:{0} Standard:{1} Platinum:{2} DownReserve:{3} ActionType:{4} selectMemberShip:{5} product_id:{6} expireDate:{7}", new object[]
				{
					this._isUnablePurchase,
					this._standardStatus,
					this._platinumStatus,
					this._downReserve,
					this._actionType,
					selectedMemebershipType,
					subscriptionInfo.product_id,
					subscriptionInfo.expire_dt
				}) : string.Format("UnablePurchase:{0} Standard:{1} Platinum:{2} DownReserve:{3} ActionType:{4} selectMemberShip:{5}", new object[]
				{
					this._isUnablePurchase,
					this._standardStatus,
					this._platinumStatus,
					this._downReserve,
					this._actionType,
					selectedMemebershipType
				}));
				RumHelper.WriteInfo(success);
				// A subscription bought on another platform has to be managed there, so show that
				// platform's message and stop.
				if (!this.IsCheckSubscription())
				{
					string message = string.Empty;
					if (subscriptionInfo.is_pc())
					{
						message = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_pc").ParceNewLine();
					}
					else if (subscriptionInfo.is_aos())
					{
						message = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_aos").ParceNewLine();
					}
					else if (subscriptionInfo.is_ios())
					{
						message = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_ios").ParceNewLine();
					}
					FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"), message, LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_ok"), "", null, null, E_MESSAGEBOX_Size.Small, false, false, false, PopupController.PopupType.None);
					throw new RumInfoException("ManagerPage");
				}
				if (this._isUnablePurchase)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowMembershipNotAvailablePurchaseMessagePopup();
					throw new RumInfoException("isUnablePurchase");
				}
				FSMonoSingleton<PopupManager>.Instance.OpeningPopupClear();
				if (App.IsMobile())
				{
					// On mobile, Purchase, Upgrade and Downgrade go to the IAP manager with the
					// buy type from GetBuyType. ManagePage and DowngradeReserved open the
					// management page, and PlatinumRevert asks for confirmation first.
					switch (this._actionType)
					{
					case GetMemberShipBuyPopup.EBtnActionType.Purchase:
						LazySingleton<IapManager>.Instance.AsyncReadSubscriptionInfo(this.GetBuyType(), this.GetSelectedMemebershipType());
						break;
					case GetMemberShipBuyPopup.EBtnActionType.ManagePage:
						this.ShowMembershipManagerPage(productIdSubscription);
						break;
					case GetMemberShipBuyPopup.EBtnActionType.PlatinumRevert:
						this.OnClickPlatinumRevert();
						break;
					case GetMemberShipBuyPopup.EBtnActionType.Upgrade:
						LazySingleton<IapManager>.Instance.AsyncReadSubscriptionInfo(this.GetBuyType(), this.GetSelectedMemebershipType());
						break;
					case GetMemberShipBuyPopup.EBtnActionType.Downgrade:
						LazySingleton<IapManager>.Instance.AsyncReadSubscriptionInfo(this.GetBuyType(), this.GetSelectedMemebershipType());
						break;
					case GetMemberShipBuyPopup.EBtnActionType.DowngradeReserved:
						this.ShowMembershipManagerPage(productIdSubscription);
						break;
					}
				}
				else if (App.IsPc())
				{
					// On PC only upgrades and downgrades are blocked by canNoMoreUpDownForPC.
					// Every action that passes, including Purchase and ManagePage, goes to the web
					// view.
					if (GetMemberShipBuyPopup.EBtnActionType.Downgrade == this._actionType || GetMemberShipBuyPopup.EBtnActionType.Upgrade == this._actionType)
					{
						if (this._vParam.GetBool("canNoMoreUpDownForPC"))
						{
							FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_limit_up_down_per_month").ParceNewLine(), "", "", null, null, E_MESSAGEBOX_Size.Small, false, false, false, PopupController.PopupType.None);
							throw new RumInfoException("canNoMoreUpDownForPC");
						}
					}
					this.ShowWebView();
				}
				// Reached only when no gate threw. On a platform that is neither mobile nor PC,
				// nothing is dispatched but success is still logged.
				RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Rum.InApp.Event.Click, EventState.Succeeded));
			}
			catch (RumInfoException ex)
			{
				RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Rum.InApp.Event.Click, EventState.Info).AddProperty("Message", ex.Message));
			}
			catch (Exception ex2)
			{
				// Any other exception is logged as Failed with its message and stack trace.
				RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Rum.InApp.Event.Click, EventState.Failed).AddProperty("Message", ex2.Message).AddProperty("Trace", ex2.StackTrace));
			}
		}

		private _e_user_membership GetCurrentMembership()
		{
			return FSMonoSingleton<AccountManager>.Instance.get_membership();
		}

		/// <summary>
		/// The argument only picks the label and indicator position: 1 is standard and anything
		/// else is platinum. The action is computed from the toggle's current selection, so the
		/// toggle must already reflect the choice. The running tween is killed first so rapid
		/// clicks don't leave two moves fighting over the indicator.
		/// </summary>
		public void OnClickMemberShip(int membership)
		{
			bool flag = membership == 1;
			this._selectText.text = (flag ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_standard_benefits") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_platinum"));
			this._selectTrans.DOKill(false);
			this._selectTrans.DOLocalMove(flag ? this._standardTrans.localPosition : this._platinumTrans.localPosition, 0.1f, false).SetEase(Ease.OutQuad);
			_e_user_membership currentMembership = this.GetCurrentMembership();
			_e_user_membership selectedMemebershipType = this.GetSelectedMemebershipType();
			// A gift membership is handled like no membership in GetPerchaseActionType, so it
			// always gets Purchase.
			bool giftYn = FSMonoSingleton<AccountManager>.Instance.GetMembershipType() == _e_membership.gift;
			bool iosYn = App.IsIos();
			this._actionType = this.GetPerchaseActionType(currentMembership, selectedMemebershipType, giftYn, iosYn);
			if (this._actionType == GetMemberShipBuyPopup.EBtnActionType.None)
			{
				HSDebug.ErrLog("GetMembershipPopup", string.Format("EBtnActionType is None. downReserve:{0}, currentType:{1}, selectedType:{2}, giftYn:{3}, iosYn:{4}", new object[]
				{
					this._downReserve,
					currentMembership,
					selectedMemebershipType,
					giftYn,
					iosYn
				}), Array.Empty<object>());
			}
			this.DispPerchaseBtnText();
		}

		private void OnClickBenefitInfo()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMemberShipBenefitInfoPopup();
		}

		/// <summary>
		/// The cross-platform check runs before the editor check, so the platform message also
		/// appears in the editor. After that, Android and iOS restore through the IAP manager and
		/// PC does nothing.
		/// </summary>
		public void OnClickRestore()
		{
			if (!this.IsCheckSubscription())
			{
				string message = string.Empty;
				AccountManager.subscription_info subscriptoinInfo = MembershipManager.GetSubscriptoinInfo();
				if (subscriptoinInfo.is_pc())
				{
					message = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_pc").ParceNewLine();
				}
				else if (subscriptoinInfo.is_aos())
				{
					message = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_aos").ParceNewLine();
				}
				else if (subscriptoinInfo.is_ios())
				{
					message = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_ios").ParceNewLine();
				}
				FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"), message, LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_ok"), "", null, null, E_MESSAGEBOX_Size.Small, false, false, false, PopupController.PopupType.None);
				return;
			}
			if (App.IsEditor())
			{
				return;
			}
			if (App.IsAos())
			{
				LazySingleton<IapManager>.Instance.RestoreTransactionForAos();
				return;
			}
			if (App.IsIos())
			{
				LazySingleton<IapManager>.Instance.RestoreTransactionForIos();
			}
		}

		/// <summary>
		/// Stored in _actionType. None is the value before OnClickMemberShip runs, and GetBuyType
		/// rejects it.
		/// </summary>
		public enum EBtnActionType : byte
		{
			None,
			Purchase,
			ManagePage,
			PlatinumRevert,
			Upgrade,
			Downgrade,
			DowngradeReserved
		}

		/// <summary>
		/// The values double as indices into _standardStatusGo and _platinumStatusGo, so reordering
		/// them changes which marker lights up.
		/// </summary>
		[Serializable]
		public enum _eMemberShipStatus
		{
			None,
			Current,
			Downgrade,
			Upgrade
		}
	}
}
