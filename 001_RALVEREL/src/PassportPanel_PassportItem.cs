/*
 * Shows one brand's passport background. SetItemData takes the sprite from an asset bundle named
 * after the brand, falls back to an addressable default, and clears the sprite when given a null
 * brand.
 */
using UnityEngine;
using UnityEngine.UI;
using DanielLochner.Assets.SimpleScrollSnap;
using static RALVEREL.lcs;
using UnityEngine.EventSystems;
using Util;
using static UnityEngine.UI.GridLayoutGroup;

namespace RALVEREL
{
    /// <summary>
    /// 여권(브랜드) 아이템
    /// </summary>
    public class PassportPanel_PassportItem : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField] private Image _passport_bg_image;      //여권 배경 이미지
        #endregion Serialized Variables

        #region Variables
        /// <summary>
        /// Last brand_2 value applied; SetItemData skips reloading when the same brand arrives
        /// again, so repeated list refreshes keep the current sprite.
        /// </summary>
        private string _image_name = "no_image";
        #endregion Variables

        #region Unity event funcion
        void Awake()
        {

        }
        #endregion //Unity event funcion

        #region Public Functions
        /// <summary>
        /// 데이터 설정
        /// </summary>
        /// <param name="pk_"></param>
        public void SetItemData(P_Live_Brand pk_)
        {
            //null 일 경우 배경 이미지 삭제
            if (pk_ == null)
            {
                if (_passport_bg_image)
                {
                    _passport_bg_image.sprite = null;
                }
                return;
            }

            //이미지 설정
            if (_image_name != pk_.brand_2)
            {
                // Recorded before the lookup, so a brand whose bundle sprite is missing is not
                // looked up again on the next call with the same value, and its fallback stays.
                _image_name = pk_.brand_2;

                Sprite spr = null;

                //1. 자산 번들에서 이미지 가져오기
                if (!string.IsNullOrEmpty(pk_.brand_2))
                {
                    spr = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance
                        .GetAssetBundleSprite(pk_.brand_2, $"BG_Main_{pk_.brand_2}");
                }
                else
                {
                    // An empty or null brand_2 uses the shared bundle, with a sprite name of
                    // BG_Main_ followed by that bundle name.
                    spr = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance
                    .GetAssetBundleSprite("allliveevents", $"BG_Main_{"allliveevents"}");
                }


                if (spr != null)
                {
                    _passport_bg_image.sprite = spr;
                    return;
                }
                //2. 찾을 수 없을 경우 기본 이미지 로드
                else
                {
                    // The fallback goes through the addressable loader instead of the bundle
                    // manager.
                    GetBrandSprite($"BG_Main_default", _passport_bg_image);
                }
            }
        }

        private void GetBrandSprite(string spriteName, Image image)
        {
            // When the loader reports true, the image is hidden until its completion callback
            // turns it back on.
            bool is_skip = LazySingleton<AddressableManager>.Instance.AddLoaderSprite(spriteName, image, () =>
            {
                image.gameObject.SetActive(true);
            });
            if (is_skip == true)
            {
                image.gameObject.SetActive(false);
            }
        }
        #endregion //Public Functions
    }
}
