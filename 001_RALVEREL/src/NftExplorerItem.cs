/*
 * Displays one wallet as a clickable cell with its name and icon. SetDisp binds the wallet and the
 * click callback, then either shows a built-in sprite for one fixed wallet id or asks
 * WebImageManager for the image keyed by the wallet name. WebImageManager later calls Receive with
 * the sprite. OnDisable unlinks the cell, so a hidden or recycled cell gets no late callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class NftExplorerItem : UIMonoBehaviour, IImageCacheReceiver
    {
        [SerializeField] private Button _button;
        [SerializeField] private Image _image;
        [SerializeField] private Text _name;

        [SerializeField] private Sprite _spriteCoinbase;

        // cache
        private SpriteCache _spriteCache;
        private NFTWallet _data;
        private Action<NFTWallet> _onClick;

        private void Awake()
        {
            // Clicks before the first SetDisp with data are ignored, because _data is still null.
            _button.onClick.AddListener(() =>
            {
                if (null == _data)
                    return;

                _onClick?.Invoke(_data);
            });
        }

        private void OnDisable()
        {
            WebImageManager.Instance.UnlinkReceiver(this);
        }

        public void SetDisp(NFTWallet data, Action<NFTWallet> onClick)
        {
            // A null wallet leaves the previous binding and display as they were.
            if (null == data)
                return;

            _data = data;
            _onClick = onClick;

            _name.text = data.name;

            if (false == Util.UnityObjectExtensions.IsAssigned(_image))
                return;

            if (string.Equals(data.id, "coinbase") == true)
            {
                _image.sprite = _spriteCoinbase;
                _image.enabled = true;
                _image.gameObject.SetActive(true);
                return;
            }

            // The old icon is hidden before the request, so a reused cell never shows the previous
            // wallet's image; on a cache hit SetSprite calls Receive at once and the icon
            // reappears immediately.
            _image.gameObject.SetActive(false);
            _image.enabled = false;
            _image.sprite = null;
            _spriteCache = null;

            WebImageManager.Instance.SetSprite(_data.imageUrl, this, _data.name);
        }

        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            if (false == result)
                return;

            // Results are keyed by wallet name, so an image that arrives for a wallet this cell no
            // longer shows is dropped.
            if (false == imageName.Equals(_data.name))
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
