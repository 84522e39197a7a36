/*
 * Reference-counted dim overlay: each OnUseStart adds a user and shows it, and OnUseEnd hides it
 * only when no users remain. ForceHide clears the count.
 */
using System;
using UnityEngine;

namespace RALVEREL.Splash
{
	public class SplashSkipDim : MonoBehaviour
	{
		[ReadOnly]
		[SerializeField]
		private int _referenceCount;

		public void OnUseStart()
		{
			_referenceCount++;
			gameObject.SetActive(true);
		}

		public void OnUseEnd()
		{
			// Clamped at 0, so an extra OnUseEnd cannot push the count negative.
			_referenceCount = Math.Max(0, _referenceCount - 1);
			if (_referenceCount > 0)
			{
				return;
			}
			gameObject.SetActive(false);
		}

		public void ForceHide()
		{
			_referenceCount = 0;
			gameObject.SetActive(false);
		}
	}
}
