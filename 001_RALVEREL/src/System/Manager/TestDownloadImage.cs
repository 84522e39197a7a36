/*
 * Registers itself with the club image cache of the custom image manager while enabled, keyed by
 * the serialized URL, and shows the delivered sprite on its Image once a successful result for
 * that same URL arrives. Disabling unregisters it and clears both the sprite and the held cache
 * reference, so a re-enabled object starts blank and waits for a new delivery.
 */
using RALVEREL;
using UnityEngine.UI;
using UI;
using UnityEngine;
using Util;

namespace System.Manager
{
    [RequireComponent(typeof(UnityEngine.UI.Image))]
    public class TestDownloadImage : MonoBehaviour, IImageCacheReceiver
    {
        [SerializeField] private UnityEngine.UI.Image _image;
        [SerializeField] private string _url;
        private SpriteCache _spriteCache;
        public UnityEngine.UI.Image uiImage => _image;
        
        private void OnEnable()
        {
            LazySingleton<CustomImageManager>.Instance.Club.AddReceiver(this, _url);
        }

        private void OnDisable()
        {
            LazySingleton<CustomImageManager>.Instance.Club.RemoveReceiver(this);
            _image.sprite = null;
            _spriteCache = null;
        }

        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            if (!result)
            {
                return;
            }

            // A callback for any other name leaves the current sprite as it is.
            if (!imageName.Equals(_url))
            {
                return;
            }

            _spriteCache = spriteCache;
            _image.sprite = _spriteCache.Value;
        }

        public bool IsAssigned()
        {
            return _image.IsAssigned();
        }

        public void SetActiveImage(bool isActive)
        {
            _image.gameObject.SetActive(isActive);
        }
    }
}
