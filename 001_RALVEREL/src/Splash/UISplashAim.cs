/*
 * Aim marker that follows a splash target. Show stores the target, activates the marker and starts
 * a coroutine that repositions it every half second. Hide deactivates the marker and makes both
 * images transparent.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.Splash.Internal;

namespace RALVEREL.Splash
{
	public class UISplashAim : SetPosBehaviour
	{
		/// <summary>
		/// Transparent white, applied to both images on Hide.
		/// </summary>
		private Color _colorOnHide = new Color(1f, 1f, 1f, 0f);
		[SerializeField]
		private Image _image;
		[SerializeField]
		private Image _afterImage;
		private ISplashTarget _target;

		public void Show(ISplashTarget target)
		{
			_target = target;
			gameObject.SetActive(true);
			SetPos(_target);
			StartCoroutine(SetPosEnumerate());
		}

		public void Hide()
		{
			gameObject.SetActive(false);
			_image.color = _colorOnHide;
			_afterImage.color = _colorOnHide;
		}

		private WaitForSeconds _cachedWaitForSeconds = new WaitForSeconds(1f / 2f);
		private IEnumerator SetPosEnumerate()
		{
			// Hide on an invalid target deactivates the object, which in Unity also stops this
			// coroutine.
			while (gameObject.activeSelf)
			{
				if (_target == null)
				{
					yield break;
				}
				SetPos(_target);
				if (!_target.IsValid)
				{
					Hide();
				}
				yield return _cachedWaitForSeconds;
			}
		}
	}
}
