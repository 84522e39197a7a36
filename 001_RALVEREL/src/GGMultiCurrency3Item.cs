/*
 * Sets the colors and text of one currency entry, which has an icon, an amount text and an
 * optional plus marker. SetBrand and ColorOverride each build a Style holding icon, text and plus
 * colors, and pass it to SetStyle. SetStyle writes each color only to the graphics that are
 * assigned. SetText writes the amount and rebuilds its layout at once. OnLayoutChanged, called for
 * the horizontal axis, replaces text that is too wide with a truncated version, but only when
 * _ellipsis is on and the fitter's MaxWidth is positive.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
	/// <summary>
	/// 요소
	/// 자동 정렬이 필요한 경우 <see cref="GGMultiCurrency3"/>에 붙이지 말고 직접 컨트롤하자. (ex. 배틀게임완료팝업)
	/// </summary>
	public class GGMultiCurrency3Item : UIMonoBehaviour
	{
		/// <summary>
		/// When true, OnLayoutChanged turns off best-fit sizing and truncates wide text with an
		/// ellipsis instead.
		/// </summary>
		[SerializeField] private bool _ellipsis;

		/// <summary>
		/// Chooses which brand colors SetBrand reads: tdollar uses the LDollar colors, and any
		/// other value uses the Prize colors.
		/// </summary>
		[SerializeField] public GlobalTourManager.CurrencySpriteType CurrencySpriteType;
		[SerializeField] public GameObject PlusObj;
		[SerializeField] public Text PlusText;
		[SerializeField] public Image Icon;
		[SerializeField] public Text Text;
		/// <summary>
		/// When true, SetStyle paints the icon white whatever color the style holds.
		/// </summary>
		[SerializeField] public bool _preserveIconColor;

		/// <summary>
		/// SetBrand starts from one of these two base styles before any brand colors replace its
		/// values.
		/// </summary>
		[SerializeField] public Style _styleNormal;
		[SerializeField] public Style _styleBrand;

		/// <summary>
		/// Supplies MaxWidth, the width limit for ellipsis; zero or less turns the check off.
		/// </summary>
		[SerializeField] public ContentSizeFitterSynchro _fitter;

		#region public

		public void SetActive_Plus(bool active)
		{
			// The call is skipped when the marker is unassigned or already in the requested state.
			if (PlusObj.IsAssigned() && PlusObj.activeSelf != active)
			{
				PlusObj.SetActive(active);
			}
		}

		public void SetBrand(bool isNormal, string brand)
		{
			// The Color values are copied into a new Style, so the serialized base styles stay
			// unchanged.
			var style = new Style
									{
											_iconColor = isNormal ? _styleNormal._iconColor : _styleBrand._iconColor,
											_textColor = isNormal ? _styleNormal._textColor : _styleBrand._textColor,
											_plusColor = isNormal ? _styleNormal._plusColor : _styleBrand._plusColor
									};
			// A blank brand keeps the base colors. Otherwise each color found in the brand row
			// replaces its base value, and each color not found keeps it.
			if (!string.IsNullOrWhiteSpace(brand))
			{
				var brandColors = Theme.CsvColor.SateItems.Get(brand);
				if (CurrencySpriteType == GlobalTourManager.CurrencySpriteType.tdollar)
				{
					if (brandColors.LDollarImage.TryGet(out var lDollarImage))
					{
						style._iconColor = lDollarImage;
					}

					if (brandColors.LDollarText.TryGet(out var lDollarText))
					{
						style._textColor = lDollarText;
					}
				}
				else
				{
					if (brandColors.PrizeImage.TryGet(out var prizeImage))
					{
						style._iconColor = prizeImage;
					}

					if (brandColors.PrizeText.TryGet(out var prizeText))
					{
						style._textColor = prizeText;
					}
				}

				// The plus color comes from the same entry for both currency types.
				if (brandColors.PrizePlusSymbol.TryGet(out var plusSymbol))
				{
					style._plusColor = plusSymbol;
				}
			}

			SetStyle(style);
		}

		public void ColorOverride(GGMultiCurrency3.ColorOverride colorOverride)
		{
			// Starting from the current colors means a blank override entry leaves that color as
			// it is, so setting only Text changes just the text color.
			var style = new Style();
			if (Icon.IsAssigned())
			{
				style._iconColor = Icon.color;
			}

			if (Text.IsAssigned())
			{
				style._textColor = Text.color;
			}

			if (PlusText.IsAssigned())
			{
				style._plusColor = PlusText.color;
			}

			if (!string.IsNullOrWhiteSpace(colorOverride.Icon))
			{
				style._iconColor = GlobalFunction.GetColor(colorOverride.Icon);
			}

			if (!string.IsNullOrWhiteSpace(colorOverride.Text))
			{
				style._textColor = GlobalFunction.GetColor(colorOverride.Text);
			}

			if (!string.IsNullOrWhiteSpace(colorOverride.Plus))
			{
				style._plusColor = GlobalFunction.GetColor(colorOverride.Plus);
			}

			SetStyle(style);
		}

		private void SetStyle(Style style)
		{
			if (Icon.IsAssigned())
			{
				Icon.color = _preserveIconColor ? Color.white : style._iconColor;
			}

			if (Text.IsAssigned())
			{
				Text.color = style._textColor;
			}

			if (PlusText.IsAssigned())
			{
				PlusText.color = style._plusColor;
			}
		}

		public void SetText(string text)
		{
			if (!Text.IsAssigned())
			{
				return;
			}

			Text.text = text;
			// Forces the layout to reflect the new string now, not at the next layout pass.
			LayoutRebuilder.ForceRebuildLayoutImmediate(Text.rectTransform);
		}

		public void OnLayoutChanged(RectTransform.Axis axis, float value)
		{
			// Best fit is turned off even when the checks below return early, such as on the
			// vertical axis.
			if (_ellipsis && Text.IsAssigned() && Text.resizeTextForBestFit)
			{
				Text.resizeTextForBestFit = false;
			}

			if (!Text.IsAssigned() || !_ellipsis || axis != RectTransform.Axis.Horizontal || _fitter.MaxWidth <= 0f)
			{
				return;
			}

			// Measures against MaxWidth and the entry's current height, so only text that
			// overflows is replaced. For example, with MaxWidth 120, a string needing 150 is
			// truncated.
			if (UIUtil.IsOverSized(Text, new Vector2(_fitter.MaxWidth, rectTransform.rect.height)))
			{
				UIUtil.SetTextWithEllipsis_NoBestFit(Text, Text.text);
			}
		}
		#endregion

		#region internal class

		/// <summary>
		/// A color triple that is serializable for the base presets and is also built on each call
		/// by SetBrand and ColorOverride.
		/// </summary>
		[Serializable]
		public class Style
		{
			[SerializeField]
			public Color _iconColor;
			[SerializeField]
			public Color _textColor;
			[SerializeField]
			public Color _plusColor;
		}
		#endregion
	}
}
