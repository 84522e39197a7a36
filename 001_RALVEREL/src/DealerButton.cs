/*
 * Shows, hides and places the dealer button, either at a world position or parented under a
 * transform at that transform's origin.
 */
using UnityEngine;

namespace RALVEREL
{
	public class DealerButton : MonoBehaviour
	{
		/// <summary>
		/// set object active
		/// </summary>
		public void Show(bool show_)
		{
			this.gameObject.SetActive(show_);
            if (show_)
            {
				transform.localScale = Vector3.one;
			}
		}

		private void OnDisable()
		{
		}

		public void SetPosition(Vector3 position_)
		{
			// A zero vector is treated as no position, so the button keeps its current place and
			// visibility.
			if(position_ == Vector3.zero)
			{
				return;
			}

			this.transform.position = position_;
			Show(true);
		}

		public void SetPosition(Transform parent_)
		{
			if(parent_ == null)
			{
				Show(false);
				return;
			}

			Show(true);
			this.transform.SetParent(parent_);
			this.transform.localPosition = Vector3.zero;
		}
	}
}
