/*
 * Answers questions about a game identifier (_e_si_no), a game (_e_game) and related enums by
 * looking up a shared GameTypeInfo table or by switching over fixed cases, and turns them into
 * sprites, localized labels and colors for the UI. The table is built and preloaded once, in the
 * static constructor, and is then read by every _e_si_no lookup: tour type, category, hi-lo flag,
 * filter type and game. Many members chain together, for example converting an _e_si_no to an
 * _e_game with ToGame and then switching on the game. Sprites come from the "Load" atlas of
 * SpriteAtlasUGUIManager, text comes from LocalizationService keys, and gradients and colors come
 * from SOColor. Unknown values usually fall back to empty strings, none, a default sprite or a
 * default label rather than throwing.
 */
using System.Collections.Generic;
using UnityEngine;
using MPUIKIT;
using static RALVEREL.Theme;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// All members are extension methods or static properties with no per-instance state; the only
    /// shared state is the lookup table, which is read-only after the static constructor.
    /// </summary>
    public static class ModuleGameType
    {
        /// <summary>
        /// Filled once before the first use of any member of this class and never reassigned, so
        /// every _e_si_no lookup reads the same preloaded table.
        /// </summary>
        private static GameTypeInfo.Table _table;
        /// <summary>
        /// Runs once, before the first access to any member, so the table is already loaded by the
        /// time a lookup happens. If construction or Preload throws, the runtime raises
        /// TypeInitializationException, and every later use of this class fails too.
        /// </summary>
        static ModuleGameType()
        {
            _table = new GameTypeInfo.Table();
            _table.Preload();
        }

        /// <summary>
        /// Private helper used by every _e_si_no query that reads the table. What happens for an
        /// identifier missing from the table depends on the table's indexer.
        /// </summary>
        private static GameTypeInfo ToGameTypeInfo(this _e_si_no siNo)
        {
            return _table[siNo];
        }

        /// <summary>
        /// Returns the tour type exactly as stored in the table; the label and string methods below
        /// switch on this value before they fall back to the game.
        /// </summary>
        public static _e_tour_type ToTourType(this _e_si_no siNo)
        {
            return siNo.ToGameTypeInfo().TourType;
        }

        /// <summary>
        /// 링 게임 여부
        /// </summary>
        /// <param name="siNo"></param>
        /// <returns></returns>
        public static bool IsRing(this _e_si_no siNo)
        {
            // Ring means "no tour type", so any identifier whose table entry has TourType none
            // counts as ring.
            return siNo.ToGameTypeInfo().TourType == _e_tour_type.none;
        }
        
        /// <summary>
        /// 토너먼트 - MTT 게임 여부
        /// </summary>
        /// <param name="siNo"></param>
        /// <returns></returns>
        public static bool IsMtt(this _e_si_no siNo)
        {
            // Compares only the table's TourType; the game and category are not checked.
            return siNo.ToGameTypeInfo().TourType == _e_tour_type.mtt_game;
        }
        
        /// <summary>
        /// 토너먼트 - SNG 게임 여부
        /// </summary>
        /// <param name="siNo"></param>
        /// <returns></returns>
        public static bool IsSng(this _e_si_no siNo)
        {
            return siNo.ToGameTypeInfo().TourType == _e_tour_type.sng_game;
        }
        
        /// <summary>
        /// 토너먼트 게임 여부(MTT or SNG)
        /// </summary>
        public static bool IsTour(this _e_si_no siNo)
        {
            // Does two table lookups and is true only for mtt_game or sng_game. The _e_tour_type
            // overload below is true for any value other than none, so the two can disagree if
            // other tour types exist.
            return siNo.IsMtt() || siNo.IsSng();
        }

        public static bool IsTour(this _e_tour_type tourType)
        {
            // Needs no table; works directly on a tour type that has already been looked up.
            return tourType != _e_tour_type.none;
        }

        /// <summary>
        /// 하이로우 게임여부
        /// </summary>
        public static bool IsHiLo(this _e_si_no siNo)
        {
            // Reads the hi-lo flag stored in the table, while the _e_game overload below uses a
            // fixed switch, so the two rely on different sources.
            return siNo.ToGameTypeInfo().IsHiLo;
        }

        /// <summary>
        /// 게임 종류 5개(링, MTT, SNG, HL, SHO)의 공통부분만 뽑아온다
        /// </summary>
        public static _e_si_no[] ArrCommonRingSiNo => new _e_si_no[]
        {
            _e_si_no.HO_RING,
            _e_si_no.OM4_RING,
            _e_si_no.OM5_RING,
            _e_si_no.OM6_RING,
            _e_si_no.SHO_RING
        };

        /// <summary>
        /// Also rebuilt on every read; it holds the two TOUR_ identifiers.
        /// </summary>
        public static _e_si_no[] ArrCommonTourSiNo => new _e_si_no[]
        {
            _e_si_no.TOUR_MTT,
            _e_si_no.TOUR_SNG
        };

        /// <summary>
        /// 하이로우 게임여부
        /// </summary>
        public static bool IsHiLo(this _e_game game)
        {
            // Only the three Omaha HL games are hi-lo; every other value, including unknown ones,
            // is false.
            switch (game)
            {
                case _e_game.Omaha4HL:
                case _e_game.Omaha5HL:
                case _e_game.Omaha6HL:
                    return true;
                default:
                    return false;
            }
        }
        
#region 인슈어런스 올인 가능 게임 여부
        /// <summary>
        /// Looks up the game through the table, then applies the _e_game rule below.
        /// </summary>
        public static bool CanAllInInsurance(this _e_si_no siNo) => siNo.ToGame().CanAllInInsurance();
        /// <summary>
        /// Matches exact game values only, so hi-lo and 5- and 6-card Omaha variants return false
        /// even though Omaha4 returns true.
        /// </summary>
        public static bool CanAllInInsurance(this _e_game game)
        {
            // 홀덤, 오마하4, SSNL은 올인 인슈어런스 가능.
            switch (game)
            {
                case _e_game.Holdem:
                case _e_game.Omaha4:
                case _e_game.SixPlusHo:
                    return true;
                default:
                    return false;
            }
        }
#endregion // 인슈어런스 올인 가능 게임 여부
        
        /// <summary>
        /// Maps any ring or MTT identifier to the SNG identifier of the same game and returns SNG
        /// identifiers unchanged; for example OM5HL_MTT becomes OM5HL_SNG. Any other value,
        /// including TOUR_MTT, TOUR_SNG and none, yields none, so callers must check for none.
        /// </summary>
        public static _e_si_no ToSNG(this _e_si_no siNo)
        {
            // The eight game families handled are HO, OM4, OM5, OM6, SHO, OM4HL, OM5HL and OM6HL;
            // a new family needs a case in each of the three groups here and in ToMTT.
            switch (siNo)
            {
                // RING
                case _e_si_no.HO_RING:
                    return _e_si_no.HO_SNG;
                case _e_si_no.OM4_RING:
                    return _e_si_no.OM4_SNG;
                case _e_si_no.OM5_RING:
                    return _e_si_no.OM5_SNG;
                case _e_si_no.SHO_RING:
                    return _e_si_no.SHO_SNG;
                case _e_si_no.OM6_RING:
                    return _e_si_no.OM6_SNG;
                case _e_si_no.OM4HL_RING:
                    return _e_si_no.OM4HL_SNG;
                case _e_si_no.OM5HL_RING:
                    return _e_si_no.OM5HL_SNG;
                case _e_si_no.OM6HL_RING:
                    return _e_si_no.OM6HL_SNG;
                
                // MTT
                case _e_si_no.HO_MTT:
                    return _e_si_no.HO_SNG;
                case _e_si_no.OM4_MTT:
                    return _e_si_no.OM4_SNG;
                case _e_si_no.OM5_MTT:
                    return _e_si_no.OM5_SNG;
                case _e_si_no.SHO_MTT:
                    return _e_si_no.SHO_SNG;
                case _e_si_no.OM6_MTT:
                    return _e_si_no.OM6_SNG;
                case _e_si_no.OM4HL_MTT:
                    return _e_si_no.OM4HL_SNG;
                case _e_si_no.OM5HL_MTT:
                    return _e_si_no.OM5HL_SNG;
                case _e_si_no.OM6HL_MTT:
                    return _e_si_no.OM6HL_SNG;
                
                // SNG
                case _e_si_no.HO_SNG:
                case _e_si_no.OM4_SNG:
                case _e_si_no.OM5_SNG:
                case _e_si_no.SHO_SNG:
                case _e_si_no.OM6_SNG:
                case _e_si_no.OM4HL_SNG:
                case _e_si_no.OM5HL_SNG:
                case _e_si_no.OM6HL_SNG:
                    // SNG inputs are already in the target form and are returned as they are.
                    return siNo;
                
                default:
                    // Identifiers outside the three listed groups have no SNG counterpart here.
                    return _e_si_no.none;
            }
        }

        /// <summary>
        /// The mirror of ToSNG: ring and SNG identifiers map to the MTT identifier of the same
        /// game, MTT identifiers return unchanged, and everything else yields none; for example
        /// SHO_RING becomes SHO_MTT.
        /// </summary>
        public static _e_si_no ToMTT(this _e_si_no siNo)
        {
            switch (siNo)
            {
                // RING
                case _e_si_no.HO_RING:
                    return _e_si_no.HO_MTT;
                case _e_si_no.OM4_RING:
                    return _e_si_no.OM4_MTT;
                case _e_si_no.OM5_RING:
                    return _e_si_no.OM5_MTT;
                case _e_si_no.SHO_RING:
                    return _e_si_no.SHO_MTT;
                case _e_si_no.OM6_RING:
                    return _e_si_no.OM6_MTT;
                case _e_si_no.OM4HL_RING:
                    return _e_si_no.OM4HL_MTT;
                case _e_si_no.OM5HL_RING:
                    return _e_si_no.OM5HL_MTT;
                case _e_si_no.OM6HL_RING:
                    return _e_si_no.OM6HL_MTT;
                
                // MTT
                case _e_si_no.HO_MTT:
                case _e_si_no.OM4_MTT:
                case _e_si_no.OM5_MTT:
                case _e_si_no.SHO_MTT:
                case _e_si_no.OM6_MTT:
                case _e_si_no.OM4HL_MTT:
                case _e_si_no.OM5HL_MTT:
                case _e_si_no.OM6HL_MTT:
                    // MTT inputs are already in the target form and are returned as they are.
                    return siNo;
                
                // SNG
                case _e_si_no.HO_SNG:
                    return _e_si_no.HO_MTT;
                case _e_si_no.OM4_SNG:
                    return _e_si_no.OM4_MTT;
                case _e_si_no.OM5_SNG:
                    return _e_si_no.OM5_MTT;
                case _e_si_no.SHO_SNG:
                    return _e_si_no.SHO_MTT;
                case _e_si_no.OM6_SNG:
                    return _e_si_no.OM6_MTT;
                case _e_si_no.OM4HL_SNG:
                    return _e_si_no.OM4HL_MTT;
                case _e_si_no.OM5HL_SNG:
                    return _e_si_no.OM5HL_MTT;
                case _e_si_no.OM6HL_SNG:
                    return _e_si_no.OM6HL_MTT;
                
                default:
                    // Same fallback as ToSNG, so TOUR_SNG and TOUR_MTT map to none rather than to
                    // each other.
                    return _e_si_no.none;
            }
        }

        /// <summary>
        /// 현재 게임 보유 패가 홀덤인지
        /// </summary>
        /// <param name="siNo"></param>
        /// <returns></returns>
        public static bool IsHoldem(this _e_si_no siNo)
        {
            // Decided by the table's Category rather than by the game value, so a hi-lo or tour
            // entry counts as holdem only if its table entry says so.
            return siNo.ToGameTypeInfo().Category == _e_game_category.holdem;
        }
        
        /// <summary>
        /// 현재 게임 보유 패가 오마하인지
        /// </summary>
        /// <param name="siNo"></param>
        /// <returns></returns>
        public static bool IsOmaha(this _e_si_no siNo)
        {
            // Uses the table category; the _e_game overload below uses a fixed switch instead, so
            // keep both in step when games are added.
            return siNo.ToGameTypeInfo().Category == _e_game_category.omaha;
        }

        public static bool IsSixPlusHo(this _e_si_no siNo)
        {
            // Also category-based; SixPlusHo is its own category, separate from holdem.
            return siNo.ToGameTypeInfo().Category == _e_game_category.sixPlusHo;
        }

        public static bool IsOmaha(this _e_game game)
        {
            // All six Omaha games, with and without HL, count as Omaha; Holdem, SixPlusHo and
            // unknown values do not.
            switch (game)
            {
                case _e_game.Omaha4:
                case _e_game.Omaha5:
                case _e_game.Omaha4HL:
                case _e_game.Omaha5HL:
                case _e_game.Omaha6:
                case _e_game.Omaha6HL:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsSixCard(this _e_game game)
        {
            // True only for the two 6-card Omaha games; SixPlusHo is not included.
            return game == _e_game.Omaha6 || game == _e_game.Omaha6HL;
        }

        public static SeatLocationType ToSeatLocationType(this _e_game game)
        {
            // Seat layout depends on hole-card count: 5-card and 6-card Omaha, with or without HL,
            // get their own layouts, and Holdem, Omaha4, Omaha4HL, SixPlusHo and unknown games
            // share Default.
            switch (game)
            {
                case _e_game.Omaha5:
                case _e_game.Omaha5HL:
                    return SeatLocationType.FiveCard;
                case _e_game.Omaha6:
                case _e_game.Omaha6HL:
                    return SeatLocationType.SixCard;
                default:
                    return SeatLocationType.Default;
            }
        }

        public static _e_filter_club_gametype ToFilterType(this _e_si_no siNo)
        {
            // Returns the club filter type stored in the table for this identifier.
            return siNo.ToGameTypeInfo().FilterType;
        }

        /// <summary>
        /// Combines two separate table lookups; it is true only when the table gives both the omaha
        /// category and TourType none.
        /// </summary>
        public static bool IsOmahaRing(this _e_si_no siNo) => siNo.IsOmaha() && siNo.IsRing();
        
        /// <summary>
        /// True only when the table gives both the omaha category and the mtt_game tour type.
        /// </summary>
        public static bool IsOmahaMtt(this _e_si_no siNo) => siNo.IsOmaha() && siNo.IsMtt();
        
        /// <summary>
        /// True only when the table gives both the omaha category and the sng_game tour type.
        /// </summary>
        public static bool IsOmahaSng(this _e_si_no siNo) => siNo.IsOmaha() && siNo.IsSng();

        public static _e_game ToGame(this _e_si_no siNo)
        {
            // The _e_game stored in the table; most sprite and string methods below switch on this
            // value.
            return siNo.ToGameTypeInfo().Game;
        }

        /// <summary>
        /// _e_si_no에 해당하는 게임종류(홀덤, 스몰, 오말, 펫 등) 원형게이지 색이 변하는 이미지
        /// </summary>
        public static Sprite ToSprite_CircleGauge(this _e_si_no siNo)
        {
            // Tour identifiers have no gauge image, so this returns null and callers must handle a
            // null sprite.
            if (siNo.IsTour())
            {
                return null;
            }

            // Hi-lo games share the sprite of their base Omaha game, and any unmatched game falls
            // back to the same sprite as Holdem.
            switch (siNo.ToGame())
            {
                case _e_game.Holdem:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_Slider_Gradient_NLH");
               
                case _e_game.Omaha4:
                case _e_game.Omaha4HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_Slider_Gradient_PLO");
                
                case _e_game.Omaha5:
                case _e_game.Omaha5HL:
                return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_Slider_Gradient_5PLO");
                
                case _e_game.SixPlusHo:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_Slider_Gradient_6plus");
                
                case _e_game.Omaha6:
                case _e_game.Omaha6HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_Slider_Gradient_6PLO");
                
                default:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_Slider_Gradient_NLH");
            }
        }

        /// <summary>
        /// _e_si_no에 해당하는 게임종류 라벨 스프라이트(SNG, NLH, PLO, 5PLO, short deck..) 
        /// </summary>
        public static Sprite ToSprite_GameLabel(this _e_si_no siNo)
        {
            // The tour type is checked first, so a tour identifier always gets the SNG or MTT
            // label whatever its game. This switch has no default: ring and any other tour value
            // fall through to the game switch.
            switch (siNo.ToTourType())
            {
                case _e_tour_type.sng_game:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_SNG");
                case _e_tour_type.mtt_game:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_MTT");
            }
 
            // Same game-to-sprite grouping as the gauge: hi-lo games share their base game's
            // label, and unknown games use the Holdem label.
            switch (siNo.ToGame())
            {
                case _e_game.Holdem:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_NLH");
               
                case _e_game.Omaha4:
                case _e_game.Omaha4HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_PLO");
                
                case _e_game.Omaha5:
                case _e_game.Omaha5HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_5PLO");
                
                case _e_game.SixPlusHo:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_6plus");
                
                case _e_game.Omaha6:
                case _e_game.Omaha6HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_6PLO");
                
                default:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_n_list_label_NLH");
            }
        }

        /// <summary>
        /// _e_si_no에 해당하는 게임종류 라벨 스프라이트(NLH, PLO, 5PLO, Short-Deck..) 
        /// </summary>
        public static Sprite ToSprite_GameBubble(this _e_si_no siNo)
        {
            // Unlike the game label, there is no tour check here, so tour identifiers get the
            // bubble of their underlying game.
            switch (siNo.ToGame())
            {
                case _e_game.Holdem:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_img_gamelabel_s_NLH_Re");
               
                case _e_game.Omaha4:
                case _e_game.Omaha4HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_img_gamelabel_s_PLO_Re");
                
                case _e_game.Omaha5:
                case _e_game.Omaha5HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_img_gamelabel_s_PLO5");
                
                case _e_game.SixPlusHo:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_img_gamelabel_s_6plus_Re");
                
                case _e_game.Omaha6:
                case _e_game.Omaha6HL:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_img_gamelabel_s_PLO6");
                
                default:
                    return FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_img_gamelabel_s_NLH_Re");
            }
        }

        /// <summary>
        /// 게임 리스트에서 사용하는 게임이름
        /// </summary>
        /// <returns></returns>
        public static string ToGameString_List(this _e_si_no siNo, bool isSize = true)
        {
            // Tours are named by tour type alone; only TourType none continues to the per-game
            // names, and any other tour value returns an empty string.
            switch (siNo.ToTourType())
            {
                case _e_tour_type.mtt_game:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt");
                case _e_tour_type.sng_game:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sng");
                case _e_tour_type.none:
                    break;
                default:
                    return string.Empty;
            }
            
            // An unknown game returns an empty string here, not the Holdem text, unlike the sprite
            // methods.
            switch (siNo.ToGame())
            {
                case _e_game.Holdem:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_nlh");
                case _e_game.Omaha4:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_plo");
                case _e_game.Omaha5:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_5plo");
                case _e_game.SixPlusHo:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_short_deck");
                case _e_game.Omaha6:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo6");
                // isSize only matters for hi-lo games: true picks the "label_game_list_..." keys
                // and false the "label_game_..." keys; for example Omaha5HL with isSize false uses
                // label_game_plo5_hi_lo. The other games ignore it.
                case _e_game.Omaha4HL:
                    return isSize
                        ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo_hi_lo")
                        : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo_hi_lo");
                case _e_game.Omaha5HL:
                    return isSize
                        ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo5_hi_lo")
                        : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo5_hi_lo");
                case _e_game.Omaha6HL:
                    return isSize
                        ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo6_hi_lo")
                        : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo6_hi_lo");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 게임이름
        /// </summary>
        public static string ToGameString(this _e_gametype gametype)
        {
            // Maps the gametype filter enum to its label; "all" has its own key, and unmapped
            // values give an empty string.
            switch (gametype)
            {
                case _e_gametype.nlh:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_nlh");
                case _e_gametype.plo:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_plo");
                case _e_gametype.mtt:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt");
                case _e_gametype.sho:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_short_deck");
                case _e_gametype.sng:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sng");
                case _e_gametype.all:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_all");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 버블에서 사용하는 게임이름
        /// </summary>
        public static string ToGameString_Bubble(this _e_si_no siNo)
        {
            // Matches ToGameString_List with isSize true for every game, but has no tour check, so
            // tour identifiers are named by their game.
            switch (siNo.ToGame())
            {
                case _e_game.Holdem:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_nlh");
                case _e_game.Omaha4:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_plo");
                case _e_game.Omaha5:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_5plo");
                case _e_game.SixPlusHo:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_short_deck");
                case _e_game.Omaha6:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo6");
                case _e_game.Omaha4HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo_hi_lo");
                case _e_game.Omaha5HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo5_hi_lo");
                case _e_game.Omaha6HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_list_plo6_hi_lo");
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// 필터에서 보여지는 게임타입별 이름
        /// </summary>
        /// <param name="si_no_"></param>
        /// <returns></returns>
        public static string ToGameString_Filter(this _e_si_no si_no_)
        {
            // Switches on the identifier itself, not the game, so only the listed ring and MTT
            // identifiers get a filter name. SNG identifiers, TOUR_ identifiers and none give an
            // empty string.
            switch (si_no_)
            {
                case _e_si_no.HO_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_nlh");
                case _e_si_no.HO_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_nlh");
                case _e_si_no.OM4_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_plo");
                case _e_si_no.OM4HL_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_plo_hi_lo");
                case _e_si_no.OM4_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_plo");
                case _e_si_no.OM4HL_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_plo_hi_lo");
                case _e_si_no.OM5_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_5plo");
                case _e_si_no.OM5HL_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_5plo_hi_lo");
                case _e_si_no.OM5_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_5plo");
                case _e_si_no.OM5HL_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_5plo_hi_lo");
                case _e_si_no.OM6_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_6plo");
                case _e_si_no.OM6HL_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_6plo_hi_lo");
                case _e_si_no.OM6_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_6plo");
                case _e_si_no.OM6HL_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_6plo_hi_lo");
                // The short-deck ring entry reuses the general label_short_deck key instead of a
                // hand-history filter key; its MTT entry has its own key.
                case _e_si_no.SHO_RING:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_short_deck");
                case _e_si_no.SHO_MTT:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_mtt_6+");
                default:
                    return string.Empty;
            }
        }

        public static string ToGameString_Long(this _e_game game_)
        {
            // Long names include the betting structure in the key. SixPlusHo uses the
            // label_short_deck_mtt key, and unmapped games give an empty string.
            switch (game_)
            {
                case _e_game.Holdem:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_nlh_no_limit");
                case _e_game.Omaha4:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_plo_pot_limit");
                case _e_game.Omaha5:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_5plo_pot_limit");
                case _e_game.Omaha6:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_6plo_pot_limit");
                case _e_game.Omaha4HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_plo_hi_lo_pot_limit");
                case _e_game.Omaha5HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_5plo_hi_lo_pot_limit");
                case _e_game.Omaha6HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_6plo_hi_lo_pot_limit");
                case _e_game.SixPlusHo:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_short_deck_mtt");
                default:
                    return string.Empty;
            }
        }

        public static string ToGameString_Short(this _e_si_no si_no_)
        {
            // Converts through the table and then uses the _e_game version, so tour type has no
            // effect on the result.
            return si_no_.ToGame().ToGameString_Short();
        }

        public static string ToGameString_Short(this _e_game gameType)
        {
            // Short names are used both for leaderboard lists and for table creation text; an
            // empty result for unmapped games lets GetLeaderboardGameStrings skip them.
            switch (gameType)
            {
                case _e_game.Holdem:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_nlh");
                case _e_game.Omaha4:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo");
                case _e_game.Omaha5:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_5plo");
                case _e_game.SixPlusHo:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_short_deck");
                case _e_game.Omaha6:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo6");
                case _e_game.Omaha4HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo_hi_lo");
                case _e_game.Omaha5HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo5_hi_lo");
                case _e_game.Omaha6HL:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_plo6_hi_lo");
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// 토너먼트 GameType
        /// </summary>
        public static string ToTourTypeString(this _e_tour_type tourType)
        {
            // Ring (none) and unknown values give an empty string, so callers can print the result
            // without a separate tour check.
            switch (tourType)
            {
                case _e_tour_type.mtt_game:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_mtt");
                case _e_tour_type.sng_game:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sng");
                case _e_tour_type.none:
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 포인트 토너먼트 TourType
        /// </summary>
        public static string ToTourTypeString(this _e_tlb_tour tour)
        {
            // Unlike the _e_tour_type version, none and unknown values give the "all" label
            // instead of an empty string.
            switch (tour)
            {
                case _e_tlb_tour.mtt:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_mtt");
                case _e_tlb_tour.sng:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sng");
                case _e_tlb_tour.none:
                default:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_all");
            }
        }

        /// <summary>
        /// Builds a comma-separated list of short game names for a leaderboard, or a single "all"
        /// label when there is nothing to list or DataManager reports that the list covers every
        /// leaderboard game type. A null list throws at Count.
        /// </summary>
        public static string GetLeaderboardGameStrings(List<_e_si_no> gameList)
        {   
            // An empty list shows "all" rather than an empty string.
            if (gameList.Count == 0 || FSMonoSingleton<DataManager>.Instance.IsAllLeaderBoardGameTypes(gameList))
            {
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_history_game_filter_all");
            }

            var gameInfoSB = new System.Text.StringBuilder();
            // Order and duplicates are kept as given; for example [HO_RING, OM4_RING] yields the
            // label_game_nlh text, ", ", then the label_game_plo text.
            for (var i = 0; i < gameList.Count; i++)
            {
                var gameTypeStr = gameList[i].ToGameString_Short();
                // Identifiers with no short name are dropped. If every entry is dropped, the
                // result is an empty string, not the "all" label.
                if (string.IsNullOrWhiteSpace(gameTypeStr))
                {
                    continue;
                }

                // The separator goes only between names already written, so skipped entries never
                // leave a leading or doubled comma.
                if(gameInfoSB.Length != 0)
                {
                    gameInfoSB.Append(", ");
                }
                gameInfoSB.Append(gameTypeStr);
            }

            return gameInfoSB.ToString();
        }

        public static string ToGameString_CreateTable(this _e_game game, _e_tour_type tourType)
        {
            // The short name ignores tour type; tour information is added only by the prefix
            // below.
            var gameStr = game.ToGameString_Short();
            // The color comes from the dark theme's club game list palette for this game and tour
            // type; it is placed inside a rich-text color tag, so the caller's text component must
            // support that markup.
            var color = Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(game, tourType, true, true).COMMON_TEXT;
            // For example Omaha4 with sng_game gives the label_sng text followed by the PLO short
            // name in parentheses, all wrapped in the color tag; ring shows the short name alone.
            switch (tourType)
            {
                case _e_tour_type.sng_game:
                    return $"<color={color}>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sng")}({gameStr})</color>";
                case _e_tour_type.mtt_game:
                    return $"<color={color}>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_game_mtt")}({gameStr})</color>";
                case _e_tour_type.none:
                default:
                    return $"<color={color}>{gameStr}</color>";
            }
        }

        public static string ToGameString(this _e_game_state state)
        {
            // end and any unknown state share the "ended" label, so a new state value shows as
            // ended until it gets a case.
            switch (state)
            {
                case _e_game_state.ready:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ready");
                case _e_game_state.progress:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_status_progress");
                case _e_game_state.end:
                default:
                    return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_status_ended");
            }
        }

        public static GradientEffect ToGradientEffect(this _e_si_no siNo)
        {
            // Delegates to SOColor, which picks the label gradient for this identifier.
            return SOColor.GetGameLabel(siNo);
        }
        
        public static GradientEffect ToGradientEffect(this _e_game_state state)
        {
            // Same delegation for game states, so gradient choices stay in SOColor rather than
            // here.
            return SOColor.GetGameState(state);
        }

        public static GradientEffect ToGradientEffect(this ColorTableObject.GradientColor state)
        {
            // Passes the GradientColor value to SOColor's general-purpose lookup.
            return SOColor.GetEtcState(state);
        }

        public static Color ToColor(this ColorTableObject.ColorType type)
        {
            // Resolves a named color type through SOColor so callers don't read the color table
            // directly.
            return SOColor.GetColor(type);
        }

    }
}
