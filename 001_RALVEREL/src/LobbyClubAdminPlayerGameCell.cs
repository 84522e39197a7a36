/*
 * A collapsible game-type cell whose look (title scale, background color, height, arrow) comes
 * from a Style. SetStyle jumps straight to a style, while DoStyle tweens to it over _animDuration
 * seconds.
 */
using System;
using DG.Tweening;
using MPUIKIT;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubAdminPlayerGameCell : UIExpandable<LobbyClubAdminPlayerGameCell.Style>
	{
		[Serializable]
		public class Style : UIExpandableStyle
		{
			public Vector3 TitleFontScale;
			public Color BgColor;
			public float SizeDeltaY;
			public bool ArrowVisible;
		}
		
		[SerializeField] private TorlaNia _button;
		[SerializeField] private Text _textTitle;
		[SerializeField] private MPImage _mpImage;
		[SerializeField] private GameObject _arrowObj;
		[SerializeField] private float _animDuration = 0.3f;

		public TorlaNia Button => _button;
		
		
		protected override void SetStyle(Style style)
		{
			// Running tweens on these targets are killed first so an unfinished animation does not
			// later overwrite the values set here.
			rectTransform.DOKill();
			_mpImage.DOKill();
			_textTitle.DOKill();
			
			UIUtil.SetSizeDeltaY(rectTransform, style.SizeDeltaY);
			_mpImage.color = style.BgColor;
			_textTitle.transform.localScale = style.TitleFontScale;
			_arrowObj.SetActive(style.ArrowVisible);
		}

		protected override void DoStyle(Style style)
		{
			rectTransform.DOKill();
			_mpImage.DOKill();
			_textTitle.DOKill();
			_textTitle.transform.DOScale(style.TitleFontScale, _animDuration);
			// The arrow has no tween and switches at once, and the height tween keeps the current
			// width.
			_arrowObj.SetActive(style.ArrowVisible);
			_mpImage.DOColor(style.BgColor, _animDuration);
			rectTransform.DOSizeDelta(new Vector2(rectTransform.sizeDelta.x, style.SizeDeltaY), _animDuration);
		}
	}
}
