/*
 * Shows a wallet's image and drives an Animator with the connection state. The Anim methods set an
 * integer State parameter or fire a Completed trigger, using hashes computed in Awake. SetWallet
 * requests the image from WebImageManager keyed by its URL, and Receive shows it when it arrives.
 * OnDisable unlinks the icon, so it receives no images after being hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class NftLinkIcon : UIMonoBehaviour, IImageCacheReceiver
    {
        // state
        const int StateIdle = 0;
        const int StateConnecting = 1;

        // anim hashes
        private int _animHashState;
        private int _animHashCompleted;

        // image
        private string _imageUrl;

        [SerializeField] private Image _image;
        [SerializeField] private Animator _animator;

        [SerializeField] private Sprite _spriteCoinbase;

        // cache
        private SpriteCache _spriteCache;

        private void Awake()
        {
            // Hashing once here lets the Anim methods skip string lookups; those methods must not
            // run before Awake.
            _animHashState = Animator.StringToHash("State");
            _animHashCompleted = Animator.StringToHash("Completed");
        }

        private void OnDisable()
        {
            WebImageManager.Instance.UnlinkReceiver(this);
        }

        public void AnimStop()
        {
            _animator.SetInteger(_animHashState, StateIdle);
        }

        public void AnimConnecting()
        {
            _animator.SetInteger(_animHashState, StateConnecting);
        }

        public void AnimCompleted()
        {
            _animator.SetTrigger(_animHashCompleted);
        }

        public void SetWallet(NFTWallet wallet)
        {
            if (null == wallet)
                return;

            if (false == Util.UnityObjectExtensions.IsAssigned(_image))
                return;

            // The URL also serves as the cache name; a blank URL makes WebImageManager ignore the
            // request, which leaves the current sprite in place.
            _imageUrl = wallet.imageUrl;
            _image.gameObject.SetActive(true);
            _image.enabled = true;
            // The previous sprite stays visible until the new one arrives.
            _spriteCache = null;
            WebImageManager.Instance.SetSprite(_imageUrl, this, _imageUrl);
        }

        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            if (false == result)
                return;

            // Drops images for any URL other than the latest one requested, such as a late result
            // for an earlier wallet.
            if (false == imageName.Equals(_imageUrl))
                return;

            if (false == Util.UnityObjectExtensions.IsAssigned(_image))
                return;

            if (false == _image.gameObject.activeSelf)
                _image.gameObject.SetActive(true);

            _image.enabled = true;

            _spriteCache = spriteCache;
            _image.sprite = _spriteCache.Value;
        }

        public bool IsAssigned()
        {
            return Util.UnityObjectExtensions.IsAssigned(_image);
        }

        private void Reset()
        {
            _image = GetComponent<Image>();
        }
    }
}
