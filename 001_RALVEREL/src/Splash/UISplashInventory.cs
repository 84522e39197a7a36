using System;
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// Item picker shown while a splash ticket can be used: every UISplashInventoryItem under it
	/// reports its item id to the callback set last.
	/// </summary>
	public class UISplashInventory : MonoBehaviour
	{
		[SerializeField]
		private UISplashInventoryItem[] items = new UISplashInventoryItem[0];
		private Action<int> _callback;

		private void Awake()
		{
			// Items placed under the picker without being listed are found as well.
			if (items == null || items.Length == 0)
			{
				items = GetComponentsInChildren<UISplashInventoryItem>(true);
			}
		}

		public void SetCallback(Action<int> callback)
		{
			_callback = callback;
			for (int i = 0; i < items.Length; i++)
			{
				if (items[i] != null)
				{
					items[i].SetListener(OnClickItem);
				}
			}
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void OnClickItem(int itemId)
		{
			_callback?.Invoke(itemId);
		}
	}
}
