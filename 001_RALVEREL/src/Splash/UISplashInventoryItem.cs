/*
 * Inventory button that reports its configured itemId to the listener given through SetListener; a
 * click before any listener is set does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL.Splash
{
	public class UISplashInventoryItem : MonoBehaviour
	{
		[SerializeField]
		private int itemId;
		[SerializeField]
		private Button button;
		private Action<int> _onClickAction;

		private void Awake()
		{
			button.onClick.AddListener(OnClickSelf);
		}

		public void SetListener(Action<int> onClickAction)
		{
			// Replaces any earlier listener.
			_onClickAction = onClickAction;
		}

		private void OnClickSelf()
		{
			_onClickAction?.Invoke(itemId);
		}
	}
}
