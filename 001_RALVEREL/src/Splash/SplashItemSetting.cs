/*
 * Serialized entry for one splash item, pairing its prefab with a list icon and a hand-history
 * icon. CreateFactory returns a factory that makes ISplash instances from the prefab.
 */
using System;
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시의 구성 항목
	/// </summary>
	[Serializable]
	public class SplashItemSetting
	{
		[SerializeField]
		public GameObject prefab;
		[SerializeField]
		public Sprite listIcon;
		[SerializeField]
		public Sprite handHistoryIcon;

		public ISplashFactory CreateFactory()
		{
			return new Factory(prefab);
		}

		private class Factory : ISplashFactory
		{
			private GameObject _origin;

			public Factory(GameObject prefab)
			{
				// The prefab is copied once into a hidden, inactive template. Each clone therefore
				// starts inactive until something activates it.
				_origin = GameObject.Instantiate(prefab);
				_origin.hideFlags = HideFlags.HideInHierarchy;
				_origin.SetActive(false);
			}

			public ISplash Create(SplashDependency splashDependency)
			{
				var clone = GameObject.Instantiate(_origin);
				var trans = clone.transform;

				// Local position and scale are reset after parenting so the clone sits at the
				// viewport's origin at unit scale.
				trans.SetParent(splashDependency.Viewport.transform);
				trans.localPosition = Vector3.zero;
				trans.eulerAngles = Vector3.zero;
				trans.localScale = Vector3.one;

				var splash = clone.GetComponent<ISplash>();
				splash.Construct(splashDependency);

				return splash;
			}
		}
	}
}
