/*
 * Shows or hides a two-part arrow. Its horizontal scale sets the direction, and each arrow image
 * is tinted from its own two-entry colour table according to the money flow. The two public
 * methods differ only in which money value picks colour entry 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TradeArrow : MonoBehaviour
	{
		[SerializeField] private RectTransform _arrow_rect;
		[SerializeField] private Image _first_arrow_img;
		[SerializeField] private Image _second_arrow_img;

		/// <summary>
		/// Both tables are indexed with the same 0 or 1, so each must keep two entries in matching
		/// order for the first and second image.
		/// </summary>
		private Color32[] _first_line_arrow_colors = {
			new Color32(221,255,167,255),
			new Color32(255,178,178,255)
		};
		private Color32[] _second_line_arrow_colors = {
			new Color32(171,247,52,255),
			new Color32(247,52,52,255)
		};

		/// <summary> 矢印の方向 </summary>
		public enum _e_direction
		{
			left,
			right
		}

		/// <summary> お金が送られるのか受け取りなのか </summary>
		public enum _e_money
		{
			recv,
			send
		}

		public void ShowArrow(bool show_, _e_direction direction_ = _e_direction.left, _e_money money_ = _e_money.recv)
		{
			if (show_ == false)
			{
				gameObject.SetActive(false);
				return;
			}
			
			// Left keeps the rect's authored orientation, and right mirrors it with an X scale of
			// -1.
			if (direction_ == _e_direction.left) _arrow_rect.localScale = new Vector3(1, 1, 1);
			else _arrow_rect.localScale = new Vector3(-1, 1, 1);
			
			_first_arrow_img.color	= _first_line_arrow_colors [((money_ == _e_money.recv) ? 0 : 1)];
			_second_arrow_img.color = _second_line_arrow_colors[((money_ == _e_money.recv) ? 0 : 1)];

			gameObject.SetActive(true);
		}

		public void ShowArrow_TypeSendOutPlus(bool show_, _e_direction direction_ = _e_direction.left,
			_e_money money_ = _e_money.recv)
		{
			if (show_ == false)
			{
				gameObject.SetActive(false);
				return;
			}

			if (direction_ == _e_direction.left) _arrow_rect.localScale = new Vector3(1, 1, 1);
			else _arrow_rect.localScale = new Vector3(-1, 1, 1);

			// The mapping is the reverse of ShowArrow: send picks index 0 and recv picks index 1.
			_first_arrow_img.color = _first_line_arrow_colors[((money_ == _e_money.send) ? 0 : 1)];
			_second_arrow_img.color = _second_line_arrow_colors[((money_ == _e_money.send) ? 0 : 1)];
			
			gameObject.SetActive(true);
		}
	}
}
