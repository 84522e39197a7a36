/*
 * Shows one club-lobby banner image and turns a tap on it into the action its banner type asks
 * for. SetDisplay hides the image, registers this item with the banner image cache under the
 * banner's image name, and stores the banner data. The cache later calls Receive, which shows the
 * sprite only if the name still matches the latest request. OnDisable drops the registration, so a
 * hidden item gets no more callbacks.
 */
using RALVEREL.ls;
using static RALVEREL.lcs;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Home_Club_Banner_Scroll_Item : MonoBehaviour, IImageCacheReceiver
    {
        [SerializeField]
        private Image _banner_image;

        private SpriteCache _spriteCache = null;
        private string _imageName;

        /// <summary>
        /// The banner last passed to SetDisplay, read by OnClickBanner; it stays null until the
        /// first SetDisplay call.
        /// </summary>
        private P_Banner _info;

        public void SetDisplay(P_Banner banner)
        {
            // The block runs on the first call, when the image name changes, or whenever the new
            // name is non-blank, so a repeated non-blank name still registers again.
            if (_info == null || _info.img != banner.img || (!string.IsNullOrWhiteSpace(banner.img))) // 지점에 배너가 달라졌으면
            {
                LazySingleton<CustomImageManager>.Instance.Banner.RemoveReceiver(this); // 우선 이전거 캐시매니저 리셉션 삭제

                // This check comes after RemoveReceiver, so an item with no image is still removed
                // from the cache.
                if (!_banner_image.IsAssigned())
                {
                    return;
                }

                _imageName = banner.img;
                // The image stays hidden until Receive gets a successful result for this name.
                _banner_image.gameObject.SetActive(false);
                _spriteCache = null;

                // 캐시 매니저에 등록
                LazySingleton<CustomImageManager>.Instance.Banner.AddReceiver(this, _imageName);

            }

            _info = banner;

            var b = this.gameObject.GetComponent<Button>();
            // The button reacts only to banners with a type other than none, so OnClickBanner is
            // never reached for those.
            b.interactable = (_info.banner_ty != _e_banner.none);
        }

        public void OnClickBanner()
        {
            switch (_info.banner_ty)
            {
                case _e_banner.url:

                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowWebViewPopup("BMM", _info.link_txt);
                    }

                    break;
                case _e_banner.shop:
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
                    }

                    break;
                case _e_banner.tour:
                case _e_banner.satellite:
                case _e_banner.brand_tour:
                    {
                        // Tour, satellite and brand tour banners all send the same request,
                        // passing the type along so that the reply can tell them apart.
                        LazySingleton<SocketManager>.Instance.Sender.lcs_msg_P_Banner_Get_Tour_REQ(
                            _info.banner_ty, // 배너타입
                            _info.link_no, // 링크 번호
                            _info.link_stage, // 시작 스테이지
                            _info.link_txt // 액자 여부
                            ); // 배너에서 바로 가도록 처리
                    }
                    break;
                case _e_banner.popup:
                    // 팝업 예외 처리..
                    if (_info.link_txt.Equals("wsoppevent"))
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowEventParadise();
                    }

                    break;
            }

        }


        void OnDisable()
        {
            LazySingleton<CustomImageManager>.Instance.Banner.RemoveReceiver(this);
        }

        #region IImageCacheReceiver
        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            // A reply for an older image name is ignored, so a slow load cannot overwrite a newer
            // banner.
            if (!_banner_image.IsAssigned() || !imageName.Equals(_imageName))
            {
                return;
            }

            // On failure the image stays hidden, as SetDisplay left it.
            if (!result)
            {
                return;
            }

            if (!_banner_image.gameObject.activeSelf)
            {
                _banner_image.gameObject.SetActive(true);
            }

            _spriteCache = spriteCache;
            _banner_image.sprite = _spriteCache.Value;
        }

        public bool IsAssigned()
        {
            return _banner_image.IsAssigned();
        }
        #endregion
    }
}
