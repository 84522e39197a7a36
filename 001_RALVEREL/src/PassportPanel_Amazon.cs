/*
 * Redeem subpanel that pays out a fixed amount picked from a filter list to an email address. Show
 * loads the filter list once; ResetData and filter picks set _redeemAmount from the chosen entry;
 * SetUI enables redeem only for a positive, affordable amount and a valid email, and email edits
 * re-run it. After the base ResBefore accepts a reply, the redeem popup opens with the amount and
 * the email.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs_mtt;
using Object = UnityEngine.Object;

namespace RALVEREL
{
	public class PassportPanel_Amazon : PassportPanel_Redeem
	{
		[SerializeField] private GGInputField _emailInput;
		[SerializeField] private Button _termsButton;

		[SerializeField] private GGTextWithIcn[] _amountTexts;
		[SerializeField] private GameObject[] _panelObjs;
		
		[SerializeField] private Button _filterButton;
		
		// 필터
		private FilterInfo _filterInfo;
		/// <summary>
		/// Index of the chosen filter entry, passed back to the filter popup as its current
		/// selection.
		/// </summary>
		private int _selectFilterIdx;

		protected override void Start()
		{
			base.Start();
			
			_brand = eRedeem.amazon;
			_redeemTitle = "title_amazon_gift_redeem";
			
			_filterButton.onClick.AddListener(OnClickFilter);
			_termsButton.onClick.AddListener(OnClickSeeFullTerms);
			
			_emailInput.onValueChanged.AddListener(OnChangeEmail);
		}

		public override void Show()
		{
			// Filter info is built only on the first Show; every entry gets the same atlas icon.
			if (_filterInfo == null)
			{
				_filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.BrandAmazon);
				foreach(var data in _filterInfo.data)
				{
					data.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", "ggi_icon_Tdollar_S_Re");
				}
			}
			
			base.Show();
		}
		

		/// <summary>
		/// Selects entry 0; relies on Show having loaded _filterInfo first.
		/// </summary>
		protected override void ResetData()
		{
			OnCompleteSelect(0);
		}

		protected override bool ResBefore(P_Live_Tour_Redeem_Before_RES res)
		{
			if (!base.ResBefore(res))
			{
				return false;
			}
			
			FSMonoSingleton<PopupManager>.Instance.ShowLiveEventRedeemPopup(_brand, _redeemAmount, string.Empty, _emailInput.text);
			
			return true;
		}

		protected override void SetUI()
		{
			// Affordable means the amount does not exceed the balance from GetTDollar; that picks
			// text slot 0 and panel 0, otherwise slot 1 and panel 1.
			var useTDollar = _redeemAmount <= FSMonoSingleton<AccountManager>.Instance.GetTDollar();
			
			_redeemButton.interactable = _redeemAmount > 0 && useTDollar && GlobalFunction.IsValidEmail(_emailInput.text);
			
			_amountTexts[useTDollar ? 0 : 1].SetText(GlobalFunction.DisplayTDollorNumerical(_redeemAmount), 700f, 165);

			_panelObjs[0].SetActive(useTDollar);
			_panelObjs[1].SetActive(!useTDollar);
		}

		private void OnChangeEmail(string email)
		{
			SetUI();
		}

		public void OnClickSeeFullTerms()
		{
			Api.OpenUrl("https://www.amazon.com/gp/help/customer/display.html?nodeId=3122091");
		}
		
		private void OnClickFilter()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelect, ETheme.Light);
		}
		
		private void OnCompleteSelect(int idx)
		{
			_selectFilterIdx = idx;
			// The amount is the chosen entry's etc value cast to long, e.g. idx 2 reads the third
			// entry.
			_redeemAmount = (long)_filterInfo.data[idx].etc;
			
			SetUI();
		}
	}
}
