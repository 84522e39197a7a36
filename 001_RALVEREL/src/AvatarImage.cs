/*
 * Shows a user's avatar in one Image, taking it from one of two sources. Names recognized as
 * custom or NFT avatars are requested from CustomImageManager's AvatarCustom cache, which calls
 * Receive back. Any other name gets a "ggi_" prefix and is loaded as a sprite through
 * AddressableManager. _imageName holds the latest requested name, and both callbacks compare
 * against it, so a late result for an older request is dropped. A DownloadCustomAvatar signal
 * requests the current name again, and disabling the component unsubscribes it and removes it from
 * the cache's receivers.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class AvatarImage : MonoBehaviour, IImageCacheReceiver
    {
        [SerializeField]
        private Image _image;

        private SpriteCache _spriteCache;
        private string _imageName;

        void OnEnable()
        {
            FSSignalService.Connect(true, FSSignalKeys.DownloadCustomAvatar, OnSignalUpdateAvatar);
        }

        private void OnDisable()
        {
            FSSignalService.Connect(false, FSSignalKeys.DownloadCustomAvatar, OnSignalUpdateAvatar);
            LazySingleton<CustomImageManager>.Instance.AvatarCustom.RemoveReceiver(this);
        }

        void Reset()
        {
            _image = GetComponent<Image>();
        }

        public void SetAvatarImage(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;

            // Any pending cache registration is dropped first, so an earlier custom request cannot
            // deliver into this image after the name changes.
            LazySingleton<CustomImageManager>.Instance.AvatarCustom.RemoveReceiver(this);

            if (!_image.IsAssigned()) return;
            if (GlobalFunction.IsCustomAvatarImage(fileName) || GlobalFunction.IsNftAvatarImage(fileName))
            {
                _imageName = fileName;
                // The image stays hidden until Receive delivers the cached sprite or a fallback.
                _image.gameObject.SetActive(false);
                _spriteCache = null;
                LazySingleton<CustomImageManager>.Instance.AvatarCustom.AddReceiver(this, _imageName);
            }
            else
            {
                _imageName = "ggi_" + fileName;
                GetAvatarSprite(_imageName, _image);
            }
        }

        private void GetAvatarSprite(string spriteName, Image image)
        {
            // When AddLoaderSprite returns true, the image is hidden here and shown later by the
            // callback. The callback does not show it if a newer name has replaced spriteName in
            // the meantime.
            if (LazySingleton<AddressableManager>.Instance.AddLoaderSprite(spriteName, image, () =>
            {
                if (!spriteName.Equals(_imageName)) return;
                image.gameObject.SetActive(true);
            }, false))
            {
                image.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 자체 관리하는 이미지 이외에 임의로 이미지를 셋팅할때 사용.
        /// </summary>
        /// <param name="sprite"></param>
        public void SetSprite(Sprite sprite)
        {
            // Clearing the name makes any later Receive or avatar signal for an earlier name fail
            // its match check.
            _imageName = string.Empty;
            _spriteCache = null;
            _image.sprite = sprite;
        }

        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            if (!_image.IsAssigned() || !imageName.Equals(_imageName)) return;
            if(!_image.gameObject.activeSelf)
                _image.gameObject.SetActive(true);
            if (result)
            {
                _spriteCache = spriteCache;
                _image.sprite = _spriteCache.Value;
            }
            else
            {
                // When the cache load fails, the addressable default avatar sprite is used
                // instead. Because _imageName changes, any further cache result for the custom
                // name is ignored.
                _imageName = "ggi_avata_default";
                GetAvatarSprite(_imageName, _image);
            }
        }

        public bool IsAssigned() => _image.IsAssigned();

        private void OnSignalUpdateAvatar(HSVariant vParam)
        {
            var name = vParam.GetString("name");
            // A match runs SetAvatarImage again, which removes this receiver from the cache and
            // adds it back for the same name.
            if(name.Equals(_imageName))
                SetAvatarImage(name);
        }
    }
}
