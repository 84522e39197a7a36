using System;
using RALVEREL.Splash.Internal;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL.Splash
{
	/// <summary>
	/// Launch panel of a prepared splash item: the launch button throws it, the inventory button goes
	/// back to the picker, the info button opens the help popup. It shows the hands left on the
	/// ticket and one aim marker per target the server reports.
	/// </summary>
	public class UISplashLauncher : MonoBehaviour
	{
		// Sound ids of CustomSound: 10 aim, 11 launch.
		private const int SoundIdAim = 10;
		private const int SoundIdLaunch = 11;

		[SerializeField]
		private Button launchButton;
		[SerializeField]
		private Button inventoryButton;
		[SerializeField]
		private Button infoButton;
		[SerializeField]
		private Text expireText;
		[SerializeField]
		private UISplashAim[] aims = new UISplashAim[0];

		private SplashDependency _dependency;
		private string _expireFormat = "{0}";
		private int _expireCount;

		private int _itemId;
		private ISplashTarget _from;
		private Action<int> _onLaunch;
		private Action _onShowInventory;
		private Action _onShowInfo;

		private void Awake()
		{
			launchButton.onClick.AddListener(OnClickLaunch);
			inventoryButton.onClick.AddListener(OnClickInventory);
			infoButton.onClick.AddListener(OnClickInfo);
		}

		/// <summary>expireFormat takes the number of hands left as {0}.</summary>
		public void Construct(SplashDependency dependency, string expireFormat)
		{
			_dependency = dependency;
			_expireFormat = string.IsNullOrEmpty(expireFormat) ? "{0}" : expireFormat;
			SetExpireCount(_expireCount);
		}

		public void SetData(int itemId, ISplashTarget from, Action<int> onLaunch, Action onShowInventory, Action onShowInfo)
		{
			_itemId = itemId;
			_from = from;
			_onLaunch = onLaunch;
			_onShowInventory = onShowInventory;
			_onShowInfo = onShowInfo;
		}

		public void Show()
		{
			HideAims();
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			HideAims();
			gameObject.SetActive(false);
		}

		/// <summary>Shows aim marker index on the target; the first marker plays the aim sound.</summary>
		public void Aim(ISplashTarget to, int index)
		{
			if (to == null || index < 0 || index >= aims.Length || aims[index] == null) return;
			aims[index].Show(to);
			if (index == 0)
			{
				PlaySound(SoundIdAim);
			}
		}

		public void SetExpireCount(int count)
		{
			_expireCount = count;
			if (expireText != null)
			{
				expireText.text = string.Format(_expireFormat, count);
			}
		}

		private void OnClickLaunch()
		{
			// Nothing to throw from when the player's seat is gone.
			if (_from != null && _from.IsValid == false) return;
			PlaySound(SoundIdLaunch);
			_onLaunch?.Invoke(_itemId);
		}

		private void OnClickInventory()
		{
			Hide();
			_onShowInventory?.Invoke();
		}

		private void OnClickInfo()
		{
			_onShowInfo?.Invoke();
		}

		private void HideAims()
		{
			for (int i = 0; i < aims.Length; i++)
			{
				if (aims[i] != null && aims[i].gameObject.activeSelf)
				{
					aims[i].Hide();
				}
			}
		}

		private void PlaySound(int id)
		{
			if (_dependency == null || _dependency.Sound == null) return;
			try
			{
				_dependency.Sound.Play(new SoundSetting { id = id });
			}
			catch (Exception e)
			{
				_dependency.ExceptionHandler?.Handle(e);
			}
		}
	}
}
