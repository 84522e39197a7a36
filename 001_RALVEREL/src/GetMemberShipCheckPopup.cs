/*
 * Shows the member's current tier and expiry. ShowPopup styles the card with the platinum or
 * standard colours and sprite and fills the expiry texts. The confirm button closes this popup and
 * opens the purchase popup with the flags this one received.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class GetMemberShipCheckPopup : FullPopupMonoBehaviour
	{
		[SerializeField]
		private Button _confirmButton;

		[SerializeField]
		private Image _bgImage;

		[SerializeField]
		private Image _memberShipImage;

		[SerializeField]
		private Image _memberShipShadowImage;

		[SerializeField]
		private Text _expiryDateText;

		[SerializeField]
		private Text _descText;

		[Space(10f)]
		[SerializeField]
		private Color _platinumBgColor;

		[SerializeField]
		private Color _platinumTextColor;

		[SerializeField]
		private Color _platinumShadowColor;

		[SerializeField]
		private Sprite _platinumSprite;

		[Space(10f)]
		[SerializeField]
		private Color _standardBgColor;

		[SerializeField]
		private Color _standardTextColor;

		[SerializeField]
		private Color _standardShadowColor;

		[SerializeField]
		private Sprite _standardSprite;

		public GetMemberShipCheckPopup() : base(PopupController.PopupType.GetMemberShipCheckPopup)
		{
		}

		protected override void Start()
		{
			base.Start();
			this._confirmButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickConfirm));
		}

		public override bool ShowPopup()
		{
			RectTransform component = base.transform.GetComponent<RectTransform>();
			if (component != null)
			{
				UIUtil.SetOffsets(component, 0f, 0f, 0f, 0f);
			}
			_e_user_membership grade = MembershipManager.GetGrade();
			// Any grade other than platinum, including none, gets the standard styling.
			Color color = (grade == _e_user_membership.platinum) ? this._platinumBgColor : this._standardBgColor;
			Color color2 = (grade == _e_user_membership.platinum) ? this._platinumTextColor : this._standardTextColor;
			Color color3 = (grade == _e_user_membership.platinum) ? this._platinumShadowColor : this._standardShadowColor;
			Sprite sprite = (grade == _e_user_membership.platinum) ? this._platinumSprite : this._standardSprite;
			this._bgImage.color = color;
			this._memberShipShadowImage.color = color3;
			this._memberShipImage.sprite = sprite;
			long expireDate = MembershipManager.GetExpireDate();
			this._expiryDateText.text = GlobalTimeManager.GetTimeStringYYMMDDDash_Date(expireDate, true);
			this._expiryDateText.color = color2;
			// The guide text takes the formatted expiry as {0} and the text colour as {1}. The
			// colour is a six-digit RGB hex string without '#', from ColorUtility.ToHtmlStringRGB.
			this._descText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_guide").ParceNewLine(), GlobalTimeManager.GetTimeStringMembershipExpireDate2(expireDate, true), ColorUtility.ToHtmlStringRGB(color2));
			this._confirmButton.GetComponentInChildren<Text>().text = LazySingleton<LocalizationService>.Instance.GetTextByKey("brn_confirm");
			return true;
		}

		/// <summary>
		/// Closes first, then forwards five _vParam flags unchanged. These are the same keys
		/// GetMemberShipBuyPopup reads for its PSP, purchase, downgrade and PC-limit settings.
		/// </summary>
		public void OnClickConfirm()
		{
			this.OnClickClose();
			FSMonoSingleton<PopupManager>.Instance.ShowMemberShipBuyPopup(this._vParam.GetBool("isBraintreeOfPsp"), this._vParam.GetBool("isXsollaOfSbsc"), this._vParam.GetBool("is_unable_purchase"), this._vParam.GetBool("isDownReserve"), this._vParam.GetBool("canNoMoreUpDownForPC"));
		}
	}
}
