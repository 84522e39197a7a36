/*
 * Picks and loads the hand-history table graphics, meaning the back background, the table front
 * and a logo, from the game's club, bounty type, game id and final-table flag. Public games use
 * brand-specific names and first try sprites from the brand's asset bundle. Other games choose a
 * game logo, then a table style by final table first, bounty second and game id last. Any sprite
 * not found directly is loaded by name through GetGameTableSprite, which fades the image in when
 * it arrives and hides it when the load cannot start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RALVEREL
{
    public class InGameHandHistoryTableUI : UIMonoBehaviour
    {
        public void Display(InGameHandHistoryPopup.Setting setting, HandHistoryCOParser parser)
        {

            bool isPublicGame = false;
            // These ring NLH defaults remain only if no branch below replaces them; an empty
            // logoSpriteName means no logo is loaded by name.
            string tableBackSpriteName = "ggi_HH_Table_NLH_Bg_RingGame";
            string tableFrontSpriteName = "ggi_HH_Table_NLH";
            string logoSpriteName = "";
            Sprite brand_logo_sprite = null;
            Sprite tableBackSprite = null;
            Sprite tableFrontSprite = null;

            // The PKO logo is hidden first and turned on only for non-public PKO games, so it
            // never lingers from an earlier Display.
            this._logo_pko_obj.SetActive(false);
            if (GlobalFunction.IsPublicGame(setting.ClubNo))
            {
                isPublicGame = true;
                // Satellite picks the Final variants, otherwise Normal; these names are used only
                // when the bundle lookups below return null.
                tableBackSpriteName = setting.Satellite ?  "ggi_HH_Table_Public_Bg_Final" : "ggi_HH_Table_Public_Bg_Normal";
                tableFrontSpriteName = setting.Satellite ? "ggi_HH_Table_Public_Final" : "ggi_HH_Table_Public_Normal";

                if (false == string.IsNullOrEmpty(setting.BrandName))
                {
                    // AlraNo has its own prefixed logo name; every other brand builds its name
                    // from BrandName.
                    logoSpriteName = "AlraNo" == setting.BrandName ? "ggi_HH_Brand_Logo_AlraNo" : string.Format("HH_Brand_Logo_" + setting.BrandName);
                }
                else
                {
                    logoSpriteName = "";
                }

                // All three bundle lookups use BrandName as the bundle name; a non-null result is
                // assigned straight to its image and skips the load by name.
                brand_logo_sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(setting.BrandName, string.Format($"HH_Brand_Logo_{setting.BrandName}"));
                tableBackSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(
                    setting.BrandName, setting.Satellite ? "HH_Table_Public_Bg_Final" : "HH_Table_Public_Bg_Normal");
                tableFrontSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(
                    setting.BrandName, setting.Satellite ? "HH_Table_Public_Final" : "HH_Table_Public_Normal");

            }
            else
            {
                // Only PKO changes anything here; KO and no bounty leave the PKO logo hidden.
                switch (setting.BountyTy)
                {
                case tour._e_bounty.pko:
                    {
                        this._logo_pko_obj.SetActive(true);
                    }
                    break;
                case tour._e_bounty.none:
                case tour._e_bounty.ko:
                    break;
                }
                // Game types not listed leave logoSpriteName empty, so no game logo is loaded.
                switch (ModuleGameType.ToGame(setting.SiNo))
                {
                case _e_game.Holdem:
                    {
                        logoSpriteName = "ggi_HH_table_logo_NLH";
                    }
                    break;
                case _e_game.Omaha4:
                    {
                        logoSpriteName = "ggi_HH_table_logo_PLO";
                    }
                    break;
                case _e_game.Omaha5:
                    {
                        logoSpriteName = "ggi_HH_table_logo_PLO5";
                    }
                    break;
                case _e_game.Omaha6:
                    {
                        logoSpriteName = "ggi_HH_table_logo_PLO6";
                    }
                    break;
                case _e_game.Omaha4HL:
                    {
                        logoSpriteName = "ggi_HH_table_logo_PLO_Hi-Lo";
                    }
                    break;
                case _e_game.Omaha5HL:
                    {
                        logoSpriteName = "ggi_HH_table_logo_PLO5_Hi-Lo";
                    }
                    break;
                case _e_game.Omaha6HL:
                    {
                        logoSpriteName = "ggi_HH_table_logo_PLO6_Hi-Lo";
                    }
                    break;
                case _e_game.SixPlusHo:
                    {
                        logoSpriteName = "ggi_HH_table_logo_SHO";
                    }
                    break;
                }

                // Final table takes precedence over bounty, and bounty over the game-id styles, so
                // a final-table PKO hand gets the Final table.
                if (parser.IsFinalTable)
                {
                    tableBackSpriteName = "ggi_HH_Table_Final_BG";
                    tableFrontSpriteName = "ggi_HH_Table_Final";
                }
                else if (setting.BountyTy != tour._e_bounty.none)
                {
                    tableBackSpriteName = "ggi_HH_Table_Bounty_Bg_Tournament";
                    tableFrontSpriteName = "ggi_HH_Table_Bounty";
                }
                else
                {
                    // Ring, MTT and SNG versions of a game share the table front and differ only
                    // in background; for example, SHO_MTT gets the ShortDeck tournament background
                    // with the ShortDeck front.
                    switch (setting.SiNo)
                    {
                        case _e_si_no.HO_RING:
                            {
                                tableBackSpriteName = "ggi_HH_Table_NLH_Bg_RingGame";
                                tableFrontSpriteName = "ggi_HH_Table_NLH";
                            }
                            break;
                        case _e_si_no.HO_MTT:
                        case _e_si_no.HO_SNG:
                            {
                                tableBackSpriteName = "ggi_HH_Table_NLH_Bg_Tournament";
                                tableFrontSpriteName = "ggi_HH_Table_NLH";
                            }
                            break;
                        case _e_si_no.SHO_RING:
                            {
                                tableBackSpriteName = "ggi_HH_Table_ShortDeck_Bg_RingGame";
                                tableFrontSpriteName = "ggi_HH_Table_ShortDeck";
                            }
                            break;
                        case _e_si_no.SHO_MTT:
                        case _e_si_no.SHO_SNG:
                            {
                                tableBackSpriteName = "ggi_HH_Table_ShortDeck_Bg_Tournament";
                                tableFrontSpriteName = "ggi_HH_Table_ShortDeck";
                            }
                            break;
                        case _e_si_no.OM4_RING:
                        case _e_si_no.OM5_RING:
                        case _e_si_no.OM6_RING:
                        case _e_si_no.OM4HL_RING:
                        case _e_si_no.OM5HL_RING:
                        case _e_si_no.OM6HL_RING:
                            {
                                tableBackSpriteName = "ggi_HH_Table_PLO_Bg_RingGame";
                                tableFrontSpriteName = "ggi_HH_Table_PLO";
                            }
                            break;
                        case _e_si_no.OM4_MTT:
                        case _e_si_no.OM5_MTT:
                        case _e_si_no.OM6_MTT:
                        case _e_si_no.OM4HL_MTT:
                        case _e_si_no.OM5HL_MTT:
                        case _e_si_no.OM6HL_MTT:
                        case _e_si_no.OM4_SNG:
                        case _e_si_no.OM5_SNG:
                        case _e_si_no.OM6_SNG:
                        case _e_si_no.OM4HL_SNG:
                        case _e_si_no.OM5HL_SNG:
                        case _e_si_no.OM6HL_SNG:
                            {
                                tableBackSpriteName = "ggi_HH_Table_PLO_Bg_Tournament";
                                tableFrontSpriteName = "ggi_HH_Table_PLO";
                            }
                            break;
                        // Any other game id falls back to the ring NLH look.
                        default:
                            {
                                tableBackSpriteName = "ggi_HH_Table_NLH_Bg_RingGame";
                                tableFrontSpriteName = "ggi_HH_Table_NLH";
                            }
                            break;
                    }
                }

            }

            // Public games hide the game logo slot and use the brand logo slot; other games do the
            // reverse.
            if (isPublicGame)
            {
                this._logo_image.gameObject.SetActive(false);
                if (brand_logo_sprite != null)
                {
                    _brand_logo_image.sprite = brand_logo_sprite;
                    _brand_logo_image.gameObject.SetActive(true);
                }
                else if (false == string.IsNullOrWhiteSpace(logoSpriteName))
                {
                    // With no brand logo in the bundle, the name built from BrandName is loaded
                    // into the same brand slot.
                    this.GetGameTableSprite(logoSpriteName, this._brand_logo_image);
                }
            }
            else
            {
                _brand_logo_image.gameObject.SetActive(false);
                if (false == string.IsNullOrWhiteSpace(logoSpriteName))
                {
                    this.GetGameTableSprite(logoSpriteName, this._logo_image);
                }                
            }

            // The background and the table front follow the same rule: bundle sprite first,
            // otherwise a load by name.
            if (tableBackSprite != null)
            {
                _back_bg_image.sprite = tableBackSprite;
            }
            else
            {
                this.GetGameTableSprite(tableBackSpriteName, this._back_bg_image);
            }

            if (tableFrontSprite != null)
            {
                _table_bg_image.sprite = tableFrontSprite;
            }
            else
            {
                this.GetGameTableSprite(tableFrontSpriteName, this._table_bg_image);
            }

        }

        /// <summary>
        /// Asks the addressable manager to load the named sprite into the image with a completion
        /// callback; a false return means the request was not accepted, and the image is hidden.
        /// </summary>
        private void GetGameTableSprite(string spriteName, Image image)
        {
            bool isValid = LazySingleton<AddressableManager>.Instance.AddLoaderSprite(
                                    spriteName,
                                    image,
                                    () =>
                                    {
                                        image.gameObject.SetActive(true);

                                        // DOKill stops any fade still running on this image, whose
                                        // OnKill sets it to white, and the new fade then starts
                                        // again from alpha 0.
                                        image.DOKill();

                                        image.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                                        // Fades from transparent to opaque over 0.12 seconds;
                                        // OnKill runs both when the fade completes and when DOKill
                                        // cuts it short, leaving the image fully opaque white
                                        // either way.
                                        image.DOFade(1.0f, 0.12f)
                                                 .SetEase(Ease.OutQuad)
                                                 .OnKill(() =>
                                                {
                                                    image.color = Color.white;
                                                });
                                    }
                                    );

            if (isValid == false)
            {
                image.gameObject.SetActive(false);
            }
        }

        [SerializeField]
        private Image _back_bg_image;

        [SerializeField]
        private Image _table_bg_image;

        [SerializeField]
        private Image _logo_image;

        [SerializeField]
        private Image _brand_logo_image;

        [SerializeField]
        private GameObject _logo_pko_obj;
    }
}
