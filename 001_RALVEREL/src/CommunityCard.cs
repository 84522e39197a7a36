/*
 * Community card that tweens its large card image up to a highlighted height or back down to its
 * default height.
 */
using DG.Tweening;
using UnityEngine;

namespace RALVEREL
{
	public class CommunityCard : CardBase
	{
		public override void ClearStageEnd()
		{
			base.ClearStageEnd();
		}

		public Tweener DoHighlight(bool isSelect, bool isMove = true)
		{
			if (false == activeSelf)
			{
				return null;
			}

			SetColor(CardDefine.ColorType.Normal);

			// Killing running tweens first stops an earlier move from fighting the new one or the
			// snap back to zero.
			_imageLargeCard.DOKill();

			if (false == isMove)
			{
				_imageLargeCard.transform.localPosition = Vector3.zero;
				return null;
			}

			return _imageLargeCard.transform.DOLocalMoveY(isSelect ? _posYHighlighted : _posYDefault, 0.2f);
		}

		public void OnClick()
		{
		}
	}

} // namespace RALVEREL
