/*
 * Lets the user pick image files in a standalone file browser, loads each one as a texture and
 * opens the cropper on it. GetDeviceGalleryImage stores the requested type in _type, and the
 * cropper callbacks read that field later. A second call made before a crop finishes therefore
 * changes the type those callbacks see. Results reach the caller through
 * ImageClopCompleteCallback: 0 with a generated name and the cropped texture, or -1 with an empty
 * name and null. GetTextureBytes encodes a texture as JPG or PNG, and falls back to a
 * render-texture copy when direct encoding throws.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Assertions;
using Cysharp.Threading.Tasks;
using System.IO;
using Localization;
using Object = UnityEngine.Object;

namespace RALVEREL
{
	public class DeviceGalleryImage
	{
		/// <summary>
		/// The values are distinct bits, but _type is only ever compared with ==, so a combined
		/// value matches none of the branches below.
		/// </summary>
		public enum _e_type
		{
			none = 0x00,
			club_image = 0x01,
			club_image_direct_save = 0x02,
			user_avatar = 0x04,
			user_nft = 0x08
		}; 

		_e_type _type;

		public void GetDeviceGalleryImage(_e_type type, int parameter_, ImageClopCompleteCallback callback_)
		{
			_type = type;

			var extensions = new []{ new SFB.ExtensionFilter("Image Files", "jpg", "jpeg", "png", "heic", "heif"), new SFB.ExtensionFilter("All Files", "*")};
			// Multi-select is off, but the loop below handles however many paths the panel
			// returns.
			var selectedFilePaths = SFB.StandaloneFileBrowser.OpenFilePanel("Open File", "", extensions, false);

			// A cancelled panel can yield null here; an empty array simply skips the loop.
			if(selectedFilePaths != null)
			{
				for(var i = 0; i < selectedFilePaths.Length; ++i)
				{
					procSelectedAndCrop(parameter_, selectedFilePaths[i], callback_);
				}
			}
		}

		private bool CheckFileType(string img_)
		{
			// The comparison ignores case, so "photo.PNG" passes. A path with no extension yields
			// an empty string and is rejected.
			var AllowImageExtensions = new []{ ".jpg", ".jpeg", ".png", ".heic", ".heif" };
			string extension = Path.GetExtension(img_);
			for (int i = 0; i < AllowImageExtensions.Length; ++i)
			{
				if (extension.Equals(AllowImageExtensions[i], StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}

		void procSelectedAndCrop(int parameter_, string file_path_, ImageClopCompleteCallback callback_)
		{
			if(file_path_ == null)
			{
				return;
			}

			if (!CheckFileType(file_path_))
			{
				// An unsupported extension shows a localized toast and never invokes the callback.
				FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_img_format_error").ParceNewLine(), true);
				return;
			}

			// The image is loaded capped at 1024. A null texture means loading failed, and the
			// selection is dropped without a callback.
			var tex2d = NativeGallery.LoadImageAtPath(file_path_, 1024, true, false, false);
			if(tex2d == null)
			{
				return;
			}

			// Forget starts the crop flow without awaiting it, so this method returns before the
			// user finishes cropping.
			TakeScreenshotAndCrop(parameter_, tex2d, callback_).Forget();
		}

		public void procDownloadedAndCrop(int parameter_, string url_, Texture2D texture_, ImageClopCompleteCallback callback_)
		{
			TakeScreenshotAndCrop(parameter_, texture_, callback_).Forget();
		}

		public void OnConfirmAppSettings(E_BUTTON_TYPE returnCode, object callback_data_)
		{
		}

		async UniTaskVoid TakeScreenshotAndCrop(int parameter_, Texture2D tex2d_, ImageClopCompleteCallback callback_)
		{			
			// Waits one frame before the cropper opens.
			await UniTask.NextFrame();
			bool isOvalSelection = false;

			if (_type == _e_type.user_avatar)
			{
				isOvalSelection = true;
			}

			// The oval selection is used only for user_avatar. parameter_ 1 fixes the selection to
			// a 1:1 ratio; any other value fixes it at 1.03.
			ImageCropper.Instance.Show(tex2d_, (bool result, Texture originalImage, Texture2D croppedImage) =>
			{
				if(result)
				{
					// The name comes from a counter on ClubManager that grows on each successful
					// crop, whatever the type. For example, counter 3 yields "3_club_temp_img" and
					// leaves the counter at 4.
					var name = $"{LazySingleton<ClubManager>.Instance._upload_club_img_temp_idx++}_club_temp_img";

					if(null != callback_)
					{
						callback_(0, name, croppedImage);
					}
				}
				else
				{
					callback_?.Invoke(-1, "", null);
				}

				// The source texture is destroyed after both outcomes, so callers must keep only
				// the cropped texture.
				UnityEngine.Object.Destroy(tex2d_);
			},
			new ImageCropper.Settings()
			{
				ovalSelection = isOvalSelection,
				autoZoomEnabled = true,
				imageBackground = Color.clear,
				visibleButtons = ImageCropper.Button.None,
				selectionMinAspectRatio = parameter_ == 1 ? 1f : 1.03f,
				selectionMaxAspectRatio = parameter_ == 1 ? 1f : 1.03f
			},
			new ImageCropper.ImageResizePolicy((ref int width, ref int height) =>
			{
				// Avatar size is the default; both club types use the club size. For example, a
				// club crop 800 wide becomes 660 by 660, while a 500 wide crop is left as is. Only
				// width is compared, and height is forced to the same value.
				int saveSize = _avatarSaveSize;

				if(_e_type.user_avatar == _type)
				{
					saveSize = _avatarSaveSize;
				}
				else if(_e_type.club_image == _type || _e_type.club_image_direct_save == _type)
				{
					saveSize = _clubSaveSize;
				}

				if(saveSize < width)
				{
					width = saveSize;
					height = saveSize;
				}
			}));
		}

		public byte[] GetTextureBytes(Texture2D texture, bool isJpeg)
		{
			try
			{
				// JPG is encoded at quality 100.
				return isJpeg ? texture.EncodeToJPG(100) : texture.EncodeToPNG();
			}
			catch(UnityException)
			{
				// Thrown by Graphics.ConvertTexture when Unity can't convert texture to appropriate format.
				return GetTextureBytesFromCopy(texture, isJpeg);
			}
			catch(ArgumentException)
			{
				// Occurs when the texture's format is not properly supported by EncodeToPNG or EncodeToJPG
				return GetTextureBytesFromCopy(texture, isJpeg);
			}
		}

		/// <summary>
		/// Draws the texture into a temporary render texture, reads it back into a fresh Texture2D
		/// and encodes that copy.
		/// </summary>
		private byte[] GetTextureBytesFromCopy(Texture2D texture, bool isJpeg)
		{
			Texture2D texCopy = null;
			RenderTexture rt = RenderTexture.GetTemporary(texture.width, texture.height);
			// The previously active render texture is saved so the finally block can restore it
			// after ReadPixels needed rt to be active.
			RenderTexture currentRT = RenderTexture.active;

			try
			{
				Graphics.Blit(texture, rt);
				RenderTexture.active = rt;

				texCopy = new Texture2D(texture.width, texture.height, texture.format, false);
				texCopy.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0, false);
				texCopy.Apply(updateMipmaps: false, makeNoLongerReadable: false);
				texCopy.name = "GetTextureBytesFromCopy";
			}
			catch(Exception exception)
			{
				Debug.LogException(exception);
				// A partly built copy is destroyed, and null goes back through GetTextureBytes to
				// its caller.
				Object.DestroyImmediate(texCopy);
				return null;
			}
			finally
			{
				RenderTexture.active = currentRT;
				RenderTexture.ReleaseTemporary(rt);
			}

			try
			{
				return isJpeg ? texCopy.EncodeToJPG(100) : texCopy.EncodeToPNG();
			}
			catch(Exception exception)
			{
				Debug.LogException(exception);
				return null;
			}
			finally
			{
				// The copy is destroyed whether encoding succeeds or fails; only the byte array
				// leaves this method.
				Object.DestroyImmediate(texCopy);
			}
		}
	
		public delegate void DownloadImageCallback(int reuslt_, string name_, Texture2D texture_);
		public delegate void ImageClopCompleteCallback(int reuslt_, string name_, Texture2D texture_);
		/// <summary>
		/// Pixel caps used by the resize policy in TakeScreenshotAndCrop.
		/// </summary>
		private int _avatarSaveSize = 440;
		private int _clubSaveSize = 660;
	}
}
