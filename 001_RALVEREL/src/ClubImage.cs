/*
 * Displays a club logo, following the same flow as the avatar image. Names that ClubManager does
 * not treat as basic logos go through CustomImageManager's Club cache and arrive in Receive. Basic
 * names get a "ggi_Big" prefix and load as addressable sprites. _clubImageName guards both
 * callbacks against results for superseded names, and _clubNo ties UpdateClubImage signals to this
 * club. SetSprite bypasses both sources and sets the club number to -1, so a signal only reapplies
 * a logo if it carries -1.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    [RequireComponent(typeof(Image))]
    public class ClubImage : MonoBehaviour, IImageCacheReceiver
    {
        [SerializeField]
        private Image _image;

        private SpriteCache _spriteCache;
        private int _clubNo = 0;
        
        private string _clubImageName;

        void OnEnable()
        {
            FSSignalService.Connect(true, FSSignalKeys.UpdateClubImage, OnSignalUpdateClubImage);
        }

        private void OnDisable()
        {
            FSSignalService.Connect(false, FSSignalKeys.UpdateClubImage, OnSignalUpdateClubImage);
            LazySingleton<CustomImageManager>.Instance.Club.RemoveReceiver(this);
        }

        void Reset()
        {
            _image = GetComponent<Image>();
        }

        public void SetClubImage(int clubNo, string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;

            // The club number is stored before the image-assigned check, so signals for this club
            // still match even when that check stops the load.
            _clubNo = clubNo;
            LazySingleton<CustomImageManager>.Instance.Club.RemoveReceiver(this);
            if (!_image.IsAssigned()) return;
            // Names that are not basic logos are fetched from the cache under their plain name,
            // without a prefix.
            if (!LazySingleton<ClubManager>.Instance.IsClubLogBasic(fileName))
            {
                _clubImageName = fileName;
                _image.gameObject.SetActive(false);
                _spriteCache = null;
                LazySingleton<CustomImageManager>.Instance.Club.AddReceiver(this, _clubImageName);
            }
            else
            {
                _clubImageName = "ggi_Big" + fileName;
                GetClubSprite(_clubImageName, _image);
            }
        }

        private void GetClubSprite(string spriteName, Image image)
        {
            // Besides showing the GameObject, the completion callback enables the Image component
            // again, which SetSprite(null) may have disabled.
            if (LazySingleton<AddressableManager>.Instance.AddLoaderSprite(spriteName, image, () =>
            {
                if (!spriteName.Equals(_clubImageName)) return;
                    _image.enabled = true;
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
            _clubNo = -1;
            _clubImageName = string.Empty;
            _spriteCache = null;
            _image.sprite = sprite;
            // A null sprite disables the Image, so the component draws nothing instead of an empty
            // tinted rectangle.
            _image.enabled = sprite != null;
        }

        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            if (!_image.IsAssigned()) return;
            if (!imageName.Equals(_clubImageName)) return;
            if (!_image.gameObject.activeSelf)
                _image.gameObject.SetActive(true);
            if (result)
            {
                _spriteCache = spriteCache;
                _image.sprite = _spriteCache.Value;
                _image.enabled = true;
            }
            else
            {
                // When the cache load fails, the addressable default club cover is used instead.
                // The changed name causes later cache results for the old name to be ignored.
                _clubImageName = "ggi_club_cover_Default_img";
                GetClubSprite(_clubImageName, _image);
            }
        }

        public bool IsAssigned() => _image.IsAssigned();
        
        private void OnSignalUpdateClubImage(HSVariant vParam)
        {
            var clubNo = vParam.GetInt("club_no");
            var name = vParam.GetString("name");
            // Signals for other clubs are ignored. A match runs SetClubImage again with the
            // signal's name, which may differ from the current one.
            if (_clubNo != clubNo) return;
            SetClubImage(clubNo, name);
        }
    }
}
