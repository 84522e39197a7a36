/*
 * Loads the sprite for the attached Image from Addressables by its address key. Load hides the
 * image unless a completion callback is set, drops the previous handle and starts the request. On
 * completion the handler checks the status, that the Image still exists and that the load was not
 * cancelled, before it assigns the sprite and marks the load Complete. Sprites are cached in the
 * sprite manager when IsRelease is off, and PreLoad reuses a cached sprite to skip loading.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using Util;

namespace RALVEREL.UI
{

/// <summary>
/// Addressable을 이용하여 Image의 이미지를 로딩하는 컴포넌트
/// </summary>
[RequireComponent(typeof(Image))]
public class LoaderSprite : LoaderAddressable
{

	AsyncOperationHandle<Sprite> _operationHandle;
		
	Image _image;

	public override void Load()
	{
		_image = GetComponent<Image>();
		if (OnLoadComplete == null)
		{
			_image.gameObject.SetActive(false);
		}
		// Drops any earlier handle before the new request replaces it.
		Release();

		_operationHandle = Addressables.LoadAssetAsync<Sprite>(AddressKey);
		_operationHandle.Completed += handle =>
		{
			if (handle.Status != AsyncOperationStatus.Succeeded)
			{
				HSDebug.ErrLog("Addressable", "Load Fail : " + AddressKey + " " + handle.Status + " " + handle.DebugName);
				State = LoadState.Fail;
				return;
			}
					
			if (_image.IsAssigned() == false)
			{
				HSDebug.ErrLog("Addressable", "image destory : " + AddressKey + " " + handle.Status + " " + handle.DebugName);
				State = LoadState.Fail;
				return;
			}
					
			if (State == LoadState.Cancel)
			{
				// A cancelled load releases its result and returns to Init instead of assigning
				// the sprite.
				Release();
				State = LoadState.Init;
				return;
			}

			_image.sprite = handle.Result;
			State = LoadState.Complete;
			if (IsRelease == false)
			{
				FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.AddAddressSprite(AddressKey, handle.Result);
			}
			
			// The callback, when set, takes over showing the image; otherwise the image is
			// reactivated here.
			if (OnLoadComplete != null)
			{
				OnLoadComplete.Invoke();
			}
			else
			{
				_image.gameObject.SetActive(true);
			}
		};
		
		base.Load();
	}
		
	protected override void Release()
	{
		base.Release();
		
		// The handle goes back to Addressables only when IsRelease is set; otherwise the asset
		// stays loaded, matching the cache entry added on completion.
		if (IsRelease)
		{
			if (_operationHandle.IsValid())
			{
				Addressables.Release(_operationHandle);
			}
		}
	}

	public override bool PreLoad()
	{
		Sprite sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAddressSprite(AddressKey);
		if (sprite != null)
		{
			var image = GetComponent<Image>();
			image.sprite = sprite;

			if (OnLoadComplete != null)
			{
				OnLoadComplete.Invoke();
			}
			else
			{
				image.gameObject.SetActive(true);
			}
			
			// Returns false once a cached sprite is shown and true when nothing is cached, meaning
			// a load is still needed.
			return false;
		}
		
		return true;
	}
}
}
