/*
 * Dresses a poker table view. UpdateView picks background, table and logo images from the screen
 * orientation, whether the club is public, and the game, tournament, final-table and bounty state.
 * UpdateSize scales the table and background for the vertical layout. Public tables first ask
 * SpriteAtlasUGUIManager for brand sprites from the bundle named by the brand. Anything not found
 * there, and every image for other tables, is loaded by name through LoadSprite, which prefixes
 * the orientation folder and fades the image in once the addressable sprite arrives. Work placed
 * in LoadSprite callbacks runs later than the surrounding code.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TableUI : MonoBehaviour
    {
        [SerializeField] private Image _bgImage = null;
        [SerializeField] private GameObject _topDim = null;
        [SerializeField] private Image _tableImage = null;
        [SerializeField] private Image _brandLogoImage = null;
        [SerializeField] private Image _gameLogoImage = null;

        [Header("Option")]
        [SerializeField] private GameObject _progressiveBountyObj = null;
        /// <summary>
        /// Reads the unscaled sizeDelta width, so it leaves out the localScale UpdateSize applies,
        /// and it changes after SetNativeSize on a newly loaded table sprite.
        /// </summary>
        public float TableWidth => _tableImage.rectTransform.sizeDelta.x;

        public void UpdateSize(DataManager.DisplayInfo dpInfo, bool isHorizontal)
        {
            // Only the vertical layout is scaled; a horizontal call or missing display info leaves
            // the current sizes and scales untouched.
            if (dpInfo == null || isHorizontal) return;
            float tableScale = dpInfo.GetTableScale(App.IsHorizontal());
            _tableImage.gameObject.transform.localScale = new Vector3(tableScale, tableScale, 1);
            // The background's parent is widened to the scaled table width with a zero height
            // delta; e.g. a table 800 wide at scale 0.9 gives 720. The background itself gets the
            // same scale.
            _bgImage.transform.parent.GetComponent<RectTransform>().sizeDelta =
                new Vector2(tableScale * _tableImage.GetComponent<RectTransform>().sizeDelta.x, 0);
            _bgImage.gameObject.transform.localScale = new Vector3(tableScale, tableScale, 1);
        }

        /// <summary>
        /// Decides four names (background texture, table in LogoName, brand icon and game icon)
        /// plus the isPublic and isFinalTable flags, and only then applies them. Bundle sprites
        /// found for public tables win over loading by name.
        /// </summary>
        public void UpdateView(TableInfo tableInfo)
        {
            string textureName = string.Empty;
            string LogoName = string.Empty;
            string ClubIcon = "";
            string GameIcon = "";

            Sprite brandLogoSprite = null;
            Sprite bgSprite = null;
            Sprite tableSprite = null;

            var isPublic = false;
            var isFinalTable = false;

            // Hidden up front so the progressive-bounty marker shows only when a non-public table
            // below has the pko bounty type.
            _progressiveBountyObj.SetActive(false);
            if (!App.IsHorizontal())
            {
                textureName = "ggi_Mob_Table_NLH_Bg_Tournament";
                LogoName = "ggi_Mob_Table_NLH";

                if (GlobalFunction.IsPublicGame(tableInfo.GetClubNo()))
                {
                    isPublic = true;
                    textureName = tableInfo._public_final_stage ? "ggi_Mob_Table_Public_Bg_Final" : "ggi_Mob_Table_Public_Bg_Normal";
                    LogoName = tableInfo._public_final_stage ? "ggi_Mob_Table_Public_Final" : "ggi_Mob_Table_Public_Normal";

                    // The fixed fallback brand icon name is set only when the brand name is
                    // nonempty. It is used only if the bundle brand logo lookup returns null.
                    ClubIcon = !string.IsNullOrEmpty(tableInfo._public_brand_name)
                        ? $"ggi_Mob_Brand_Logo_AlraNo"
                        : string.Empty;

                    // All three lookups use the brand name as the bundle key; a null result makes
                    // the apply step below load the matching name-based sprite instead.
                    brandLogoSprite = SpriteAtlasUGUIManager.Instance.GetAssetBundleSprite(tableInfo._public_brand_name, $"Mob_Brand_Logo_{tableInfo._public_brand_name}");
                    bgSprite = SpriteAtlasUGUIManager.Instance.GetAssetBundleSprite(tableInfo._public_brand_name, tableInfo._public_final_stage ? "Mob_Table_Public_Bg_Final" : "Mob_Table_Public_Bg_Normal");
                    tableSprite = SpriteAtlasUGUIManager.Instance.GetAssetBundleSprite(tableInfo._public_brand_name, tableInfo._public_final_stage ? "Mob_Table_Public_Final" : "Mob_Table_Public_Normal");
                    if (tableSprite == null)
                    {
                        // In the mobile layout a missing brand table sprite marks the table as
                        // final, which later turns the top dim on; the PC public branch does not
                        // set this flag.
                        isFinalTable = true;
                    }
                }
                else
                {
                    textureName = "ggi_Mob_Table_NLH_Bg_RingGame";
                    LogoName = "ggi_Mob_Table_NLH";
                    ClubIcon = string.Empty;
                    GameIcon = string.Empty;
                    isPublic = false;

                    // Only the pko bounty type shows the progressive-bounty object; every other
                    // type keeps it hidden.
                    switch (tableInfo.GetBountyType())
                    {
                        case tour._e_bounty.pko:
                            _progressiveBountyObj.SetActive(true);
                            break;
                        default:
                            break;
                    }

                    // Maps each listed game to its logo name; a game not listed leaves GameIcon
                    // empty, which is still passed to LoadSprite later.
                    switch (tableInfo.GetGame())
                    {
                        case _e_game.Holdem:
                            GameIcon = "ggi_table_logo_NLH";
                            break;
                        case _e_game.Omaha4:
                            GameIcon = "ggi_table_logo_PLO";
                            break;
                        case _e_game.Omaha5:
                            GameIcon = "ggi_table_logo_PLO5";
                            break;
                        case _e_game.SixPlusHo:
                            GameIcon = "ggi_table_logo_SHO";
                            break;
                        case _e_game.Omaha6:
                            GameIcon = "ggi_table_logo_PLO6";
                            break;
                        case _e_game.Omaha4HL:
                            GameIcon = "ggi_table_logo_PLO_Hi-Lo";
                            break;
                        case _e_game.Omaha5HL:
                            GameIcon = "ggi_table_logo_PLO5_Hi-Lo";
                            break;
                        case _e_game.Omaha6HL:
                            GameIcon = "ggi_table_logo_PLO6_Hi-Lo";
                            break;
                        default:
                            break;
                    }

                    // Tournament tables check in priority order: final table, then bounty, then
                    // SixPlusHo, then any Omaha game, else the NLH names. A bounty final table
                    // therefore gets the final-table art. Among these cases only the final table
                    // sets isFinalTable.
                    if (tableInfo.get_tour_no() > 0) // Tournament
                    {
                        if (tableInfo._final_table_yn)
                        {
                            textureName = "ggi_Mob_Table_Final_BG";
                            LogoName = "ggi_Mob_Table_Final";
                            isFinalTable = true;
                        }
                        else if (tableInfo.IsBounty())
                        {
                            textureName = "ggi_Mob_Table_Bounty_Bg_Tournament";
                            LogoName = "ggi_Mob_Table_Bounty";
                        }
                        else if (_e_game.SixPlusHo == tableInfo.GetGame())
                        {
                            textureName = "ggi_Mob_Table_ShortDeck_Bg_Tournament";
                            LogoName = "ggi_Mob_Table_ShortDeck";
                        }
                        else if (ModuleGameType.IsOmaha(tableInfo.GetGame()))
                        {
                            textureName = "ggi_Mob_Table_PLO_Bg_Tournament";
                            LogoName = "ggi_Mob_Table_PLO";
                        }
                        else
                        {
                            textureName = "ggi_Mob_Table_NLH_Bg_Tournament";
                            LogoName = "ggi_Mob_Table_NLH";
                        }
                    }
                    else // RingGame
                    {
                        // Ring tables use the same SixPlusHo, Omaha, NLH order without the
                        // final-table and bounty checks.
                        if (_e_game.SixPlusHo == tableInfo.GetGame())
                        {
                            textureName = "ggi_Mob_Table_ShortDeck_Bg_RingGame";
                            LogoName = "ggi_Mob_Table_ShortDeck";
                        }
                        else if (ModuleGameType.IsOmaha(tableInfo.GetGame()))
                        {
                            textureName = "ggi_Mob_Table_PLO_Bg_RingGame";
                            LogoName = "ggi_Mob_Table_PLO";
                        }
                        else
                        {
                            textureName = "ggi_Mob_Table_NLH_Bg_RingGame";
                            LogoName = "ggi_Mob_Table_NLH";
                        }
                    }
                }
            }
            else
            {
                // The PC branch repeats the mobile choices with PC names. Neither its public case
                // nor its final-table case sets isFinalTable, so the top dim stays off here.
                textureName = "ggi_PC_Table_NLH_Bg_RingGame";
                LogoName = "ggi_PC_Table_NLH";
                GameIcon = string.Empty;

                if (GlobalFunction.IsPublicGame(tableInfo.GetClubNo()))
                {
                    isPublic = true;
                    textureName = tableInfo._public_final_stage ? "ggi_PC_Table_Public_Bg_Final" : "ggi_PC_Table_Public_Bg_Normal";
                    LogoName = tableInfo._public_final_stage ? "ggi_PC_Table_Public_Final" : "ggi_PC_Table_Public_Normal";

                    ClubIcon = !string.IsNullOrEmpty(tableInfo._public_brand_name)
                        ? $"ggi_PC_Brand_Logo_AlraNo"
                        : string.Empty;

                    brandLogoSprite = SpriteAtlasUGUIManager.Instance.GetAssetBundleSprite(tableInfo._public_brand_name, $"PC_Brand_Logo_{tableInfo._public_brand_name}");
                    bgSprite = SpriteAtlasUGUIManager.Instance.GetAssetBundleSprite(tableInfo._public_brand_name, tableInfo._public_final_stage ? "PC_Table_Public_Bg_Final" : "PC_Table_Public_Bg_Normal");
                    tableSprite = SpriteAtlasUGUIManager.Instance.GetAssetBundleSprite(tableInfo._public_brand_name, tableInfo._public_final_stage ? "PC_Table_Public_Final" : "PC_Table_Public_Normal");

                }
                else
                {
                    textureName = "ggi_PC_Table_NLH_Bg_RingGame";
                    LogoName = "ggi_PC_Table_NLH";
                    ClubIcon = string.Empty;
                    GameIcon = string.Empty;
                    isPublic = false;

                    switch (tableInfo.GetBountyType())
                    {
                        case tour._e_bounty.pko:
                            _progressiveBountyObj.SetActive(true);
                            break;
                        default:
                            break;
                    }

                    switch (tableInfo.GetGame())
                    {
                        case _e_game.Holdem:
                            GameIcon = "ggi_table_logo_NLH";
                            break;
                        case _e_game.Omaha4:
                            GameIcon = "ggi_table_logo_PLO";
                            break;
                        case _e_game.Omaha5:
                            GameIcon = "ggi_table_logo_PLO5";
                            break;
                        case _e_game.SixPlusHo:
                            GameIcon = "ggi_table_logo_SHO";
                            break;
                        case _e_game.Omaha6:
                            GameIcon = "ggi_table_logo_PLO6";
                            break;
                        case _e_game.Omaha4HL:
                            GameIcon = "ggi_table_logo_PLO_Hi-Lo";
                            break;
                        case _e_game.Omaha5HL:
                            GameIcon = "ggi_table_logo_PLO5_Hi-Lo";
                            break;
                        case _e_game.Omaha6HL:
                            GameIcon = "ggi_table_logo_PLO6_Hi-Lo";
                            break;
                        default:
                            break;
                    }

                    if (tableInfo.get_tour_no() > 0) // Tournament
                    {
                        if (tableInfo._final_table_yn)
                        {
                            textureName = "ggi_PC_Table_Final_BG";
                            LogoName = "ggi_PC_Table_Final";
                        }
                        else if (tableInfo.IsBounty())
                        {
                            textureName = "ggi_PC_Table_Bounty_Bg_Tournament";
                            LogoName = "ggi_PC_Table_Bounty";
                        }
                        else if (_e_game.SixPlusHo == tableInfo.GetGame())
                        {
                            textureName = "ggi_PC_Table_ShortDeck_Bg_Tournament";
                            LogoName = "ggi_PC_Table_ShortDeck";
                        }
                        else if (ModuleGameType.IsOmaha(tableInfo.GetGame()))
                        {
                            textureName = "ggi_PC_Table_PLO_Bg_Tournament";
                            LogoName = "ggi_PC_Table_PLO";
                        }
                        else
                        {
                            textureName = "ggi_PC_Table_NLH_Bg_Tournament";
                            LogoName = "ggi_PC_Table_NLH";
                        }
                    }
                    else // RingGame
                    {
                        if (_e_game.SixPlusHo == tableInfo.GetGame())
                        {
                            textureName = "ggi_PC_Table_ShortDeck_Bg_RingGame";
                            LogoName = "ggi_PC_Table_ShortDeck";
                        }
                        else if (ModuleGameType.IsOmaha(tableInfo.GetGame()))
                        {
                            textureName = "ggi_PC_Table_PLO_Bg_RingGame";
                            LogoName = "ggi_PC_Table_PLO";
                        }
                        else
                        {
                            textureName = "ggi_PC_Table_NLH_Bg_RingGame";
                            LogoName = "ggi_PC_Table_NLH";
                        }
                    }
                }
            }

            // Public tables hide the game logo and show the brand logo, taken from the bundle
            // sprite when found or loaded by name otherwise. They hide the brand logo when no
            // brand name was given. Other tables load the game icon and hide the brand logo.
            if (isPublic)
            {
                _gameLogoImage.gameObject.SetActive(false);

                if (!string.IsNullOrEmpty(ClubIcon))
                {
                    if (brandLogoSprite != null)
                    {
                        _brandLogoImage.sprite = brandLogoSprite;
                        _brandLogoImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        LoadSprite(ClubIcon, _brandLogoImage);
                    }
                }
                else
                {
                    _brandLogoImage.gameObject.SetActive(false);
                }
            }
            else
            {
                LoadSprite(GameIcon, _gameLogoImage);
                _brandLogoImage.gameObject.SetActive(false);
            }

            // Table Top Dim
            if (_topDim != null && !App.IsMultiProcess())
            {
                // The dim tracks isFinalTable only when the object exists and the app is not in
                // multi-process mode; otherwise it keeps whatever state it had.
                _topDim.SetActive(isFinalTable);
            }

            // The vertical offset differs by orientation. For a name-loaded table it is applied in
            // the onLoad callback, so position and native size are set after the new sprite
            // arrives rather than against the old one.
            float tablePosY = App.IsHorizontal() ? -50 : -90;
            if (tableSprite != null)
            {
                _tableImage.sprite = tableSprite;
                _tableImage.GetComponent<RectTransform>().localPosition = new Vector2(0, tablePosY);
                // SetNativeSize resizes the rect to the new sprite, which is what TableWidth then
                // reports.
                _tableImage.SetNativeSize();
            }
            else
            {
                LoadSprite(LogoName, _tableImage, () => {
                    _tableImage.GetComponent<RectTransform>().localPosition = new Vector2(0, tablePosY);
                    _tableImage.SetNativeSize();
                });
            }

            // As with the table, a found bundle background wins and the name-based load is
            // skipped.
            if (bgSprite != null)
            {
                _bgImage.sprite = bgSprite;
            }
            else
            {
                LoadSprite(textureName, _bgImage);
            }
        }

        /// <summary>
        /// Loads an addressable sprite from the "PC/" or "Mobile/" folder by orientation; e.g.
        /// "ggi_Mob_Table_NLH" on mobile becomes "Mobile/ggi_Mob_Table_NLH". The callback fades the
        /// image in and then runs onLoad.
        /// </summary>
        private void LoadSprite(string spriteName, Image image, System.Action onLoad = null)
        {
            bool hasTable = AddressableManager.Instance.AddLoaderSprite(App.IsHorizontal() ? "PC/" + spriteName : "Mobile/" + spriteName, image, () =>
            {
                // initialized fadeInImage codes
                if (image.IsAssigned() == false)
                {
                    // Skips the fade and onLoad when image.IsAssigned() reports false by the time
                    // the sprite arrives.
                    return;
                }

                // default setting, table ingame setting
                image.gameObject.SetActive(true);
                // Earlier tweens must be killed first, because their OnKill handlers reset the
                // color to white. They have to run before alpha is set to 0, not after it.
                image.DOKill();
                image.color = new Color(1f, 1f, 1f, 0f);
                image.DOFade(1, 0.12f).SetEase(Ease.OutQuad)
                    .OnKill(() =>
                    {
                        // The fade lasts 0.12 seconds, and OnKill leaves the image fully opaque
                        // white once the tween ends or is killed.
                        image.color = Color.white;
                    });

                onLoad?.Invoke();
            }, true);

            if (!hasTable)
            {
                // When AddLoaderSprite returns false the image is hidden right away instead of
                // waiting for the callback.
                image.gameObject.SetActive(false);
            }
        }
    }


}
