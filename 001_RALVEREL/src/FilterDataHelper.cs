/*
 * Builds the option lists for filter and sort popups, mapping each _e_filter_type to a FilterInfo
 * that holds a localized title and an array of Data entries. In each entry, field is the text to
 * show, etc is the value a caller acts on, order is an optional sort direction, and sprite is an
 * optional icon. GetFilterInfo creates a new FilterInfo and reads the localized text on every
 * call, so a language change shows up on the next call and callers may change the result freely.
 * Any type without a case throws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    /// <summary>
    /// 필터 데이터
    /// </summary>
    [System.Serializable]
    public class FilterInfo
    {
        /// <summary>
        /// One selectable row. Callers cast etc back to the type its case stored: a gametype,
        /// currency, reward or history enum, a string sort key, or a long.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public string field;    // 필터 항목의 타이틀
            public byte order;      // 0: 없음, 1: 오름차순, 2: 내림차순
            public object etc;      // SortKey, object 형으로 잡아서, 다양한 형태로 정의 할수 있음.
            /// <summary>
            /// This stays null unless a case assigns it. Among the shown cases, only the role lists
            /// set it, and only for some of their roles.
            /// </summary>
            public Sprite sprite;
            public float spriteScale = 1.0f;    // imageSpriteSetter 로 세팅되는 전체 사이즈 스프라이트 대비 이미지 sprite 비율.
            
            /// <summary>
            /// Builds the row label by adding a direction arrow to field. For example, field "Fee"
            /// with order 2 gives "Fee▼", order 1 gives "Fee▲", and order 0 or any other value
            /// gives just "Fee".
            /// </summary>
            public override string ToString()
            {
                string strOrder;
                switch (order)
                {
                    case 1: strOrder = "▲"; break;
                    case 2: strOrder = "▼"; break;
                    default: strOrder = string.Empty; break;
                }

                return field + strOrder;
            }
        }

        public string title;    // 필터 타이틀
        public Data[] data;     // 데이터
    }

    /// <summary>
    /// 필터 타입에 따른 정보를 생성해줌.
    /// </summary>
    public static class FilterDataHelper
    {
        private static Dictionary<_e_filter_type, FilterInfo> _filterDatas = new Dictionary<_e_filter_type, FilterInfo>();

        /// <summary>
        /// Looks up nothing cached. Each case builds its array in a fixed order, so an index into
        /// data points to the same option on every call as long as the case is unchanged.
        /// </summary>
        public static FilterInfo GetFilterInfo(_e_filter_type type)
        {
            switch (type)
            {
                // Lists all game types, with _e_gametype.all first, followed by five single types.
                // No entry sets order, so ToString shows the names without an arrow, and etc holds
                // a boxed _e_gametype value.
                case _e_filter_type.GameType:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_game_select");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = ModuleGameType.ToGameString(_e_gametype.all), etc = _e_gametype.all },
                            new FilterInfo.Data() {field = ModuleGameType.ToGameString(_e_gametype.nlh), etc = _e_gametype.nlh },
                            new FilterInfo.Data() {field = ModuleGameType.ToGameString(_e_gametype.plo), etc = _e_gametype.plo },
                            new FilterInfo.Data() {field = ModuleGameType.ToGameString(_e_gametype.sho), etc = _e_gametype.sho },
                            new FilterInfo.Data() {field = ModuleGameType.ToGameString(_e_gametype.sng), etc = _e_gametype.sng },
                            new FilterInfo.Data() {field = ModuleGameType.ToGameString(_e_gametype.mtt), etc = _e_gametype.mtt },
                        };
                        return data;
                    }
                // Offers five sort keys: fee, prize, buyin, reentry and hands. Each is fixed at
                // order 2 and there is no order 1 twin, so only one direction can be chosen. etc
                // holds the plain string key.
                case _e_filter_type.ClubData_TG:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_game_data_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_fee"), etc = "fee", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_prize"), etc = "prize", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_buyin"), etc = "buyin", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_reentry"), etc = "reentry", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_hands"), etc = "hands", order = 2 }
                        };
                        return data;
                    }
                // Matches the previous list in shape but has four keys, with insurance in place of
                // prize and no reentry. Every entry is again order 2 only.
                case _e_filter_type.ClubData_RG:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_game_data_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_fee"), etc = "fee", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_insurance"), etc = "insurance", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_buyin"), etc = "buyin", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_hands"), etc = "hands", order = 2 }
                        };
                        return data;
                    }
                // Offers four keys: fee, prize, buyin and hands, each at order 2. It shares the
                // title key with the two other game-data lists.
                case _e_filter_type.ClubData_SG:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_game_data_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_fee"), etc = "fee", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_prize"), etc = "prize", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_buyin"), etc = "buyin", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_hands"), etc = "hands", order = 2 }
                        };
                        return data;
                    }
                // Gives the role choices M, X, A and R in that order, with etc holding the
                // one-letter role string. The first three take an icon from the "NoCompress" atlas
                // at 0.55 scale. R sets no sprite, so its sprite stays null and spriteScale keeps
                // its default of 1.0.
                case _e_filter_type.MemberRole_Master:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_role_change");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("M"), etc = "M", sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.GetString_RoleIcon("M")), spriteScale = 0.55f },
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("X"), etc = "X", sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.GetString_RoleIcon("X")), spriteScale = 0.55f },
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("A"), etc = "A", sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.GetString_RoleIcon("A")), spriteScale = 0.55f },
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("R"), etc = "R" }
                        };
                        return data;
                    }
                // Gives the same role rows as the previous list minus M: X, A and R, with icons
                // and scale only on X and A.
                case _e_filter_type.MemberRole_Manager:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_role_change");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("X"), etc = "X", sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.GetString_RoleIcon("X")), spriteScale = 0.55f },
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("A"), etc = "A", sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.GetString_RoleIcon("A")), spriteScale = 0.55f },
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("R"), etc = "R" }
                        };
                        return data;
                    }
                // Keeps only A, which has an icon, and R, which has none, so this list has two
                // rows.
                case _e_filter_type.MemberRole_SuperAgent:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_role_change");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("A"), etc = "A" , sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.GetString_RoleIcon("A")), spriteScale = 0.55f },
                            new FilterInfo.Data() {field = ModuleClub.GetString_RoleName("R"), etc = "R" }
                        };
                        return data;
                    }
                // Offers three display choices whose etc is an _e_currency_symbol value, with none
                // first, then USD and EUR. No order or sprite is set.
                case _e_filter_type.AlternativeClubChip:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_popup_chip_display");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_chip_display_none"), etc = _e_currency_symbol.none },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_chip_display_usd"), etc = _e_currency_symbol.USD },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_chip_display_eur"), etc = _e_currency_symbol.EUR },
                        };
                        return data;
                    }
                // Offers three reward kinds whose etc is an _e_leaderbard_reward_type value, in
                // the order chip, membership, merchandise.
                case _e_filter_type.ClubLeaderboardReward:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_reward_type");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_chips"), etc = _e_leaderbard_reward_type.chip },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_reward_membership"), etc = _e_leaderbard_reward_type.membership },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_reward_merchandise"), etc = _e_leaderbard_reward_type.merchandise },
                        };
                        return data;
                    }
                // Offers twelve rows in six pairs. The two rows of a pair share the label key and
                // the etc key and differ only in order, 2 then 1, so ToString tells them apart by
                // the arrow. Several etc keys differ from their label keys, for example
                // label_sort_hands carries play_hands and label_sort_tournament carries play_tour.
                case _e_filter_type.UnionMember:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_fee"), etc = "fee", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_fee"), etc = "fee", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_winnings"), etc = "winnings", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_winnings"), etc = "winnings", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_hands"), etc = "play_hands", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_hands"), etc = "play_hands", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_tournament"), etc = "play_tour", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_tournament"), etc = "play_tour", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_login"), etc = "last_login", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_login"), etc = "last_login", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_played"), etc = "last_played", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_played"), etc = "last_played", order = 1 },
                        };
                        return data;
                    }
                // Offers two rows with the same balance label and the sort key "chip", order 2
                // first and then order 1.
                case _e_filter_type.TradeChip:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_balance"), etc = "chip", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_balance"), etc = "chip", order = 1 },
                        };
                        return data;
                    }
                // Uses the same etc key "chip" and the same order pair as the previous list but a
                // different label key, so a caller that reads only etc and order cannot tell the
                // two lists apart.
                case _e_filter_type.TradeCredit:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_credit_balance"), etc = "chip", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_credit_balance"), etc = "chip", order = 1 },
                        };
                        return data;
                    }
                // Holds the same twelve etc and order pairs, in the same sequence, as the union
                // member list. It differs in its title key and in using label_sort_by_fee for the
                // fee rows.
                case _e_filter_type.ClubMember:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_game_data_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_fee"), etc = "fee", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_fee"), etc = "fee", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_winnings"), etc = "winnings", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_winnings"), etc = "winnings", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_hands"), etc = "play_hands", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_hands"), etc = "play_hands", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_tournament"), etc = "play_tour", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_tournament"), etc = "play_tour", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_login"), etc = "last_login", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_login"), etc = "last_login", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_played"), etc = "last_played", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_played"), etc = "last_played", order = 1 },
                        };
                        return data;
                    }
                // Holds the same rows as the club member list, entry for entry, but takes its
                // title from title_sort_by.
                case _e_filter_type.DownlineSort:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_sort_by");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_fee"), etc = "fee", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_by_fee"), etc = "fee", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_winnings"), etc = "winnings", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_winnings"), etc = "winnings", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_hands"), etc = "play_hands", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_hands"), etc = "play_hands", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_tournament"), etc = "play_tour", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_tournament"), etc = "play_tour", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_login"), etc = "last_login", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_login"), etc = "last_login", order = 1 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_played"), etc = "last_played", order = 2 },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_sort_played"), etc = "last_played", order = 1 },
                        };
                        return data;
                    }
                // In the amount list, field is the literal text shown and etc is a boxed long
                // equal to 100 times that number; for example, "50" carries 5000L. Callers must
                // unbox etc as long, since unboxing it as int throws an InvalidCastException.
                case _e_filter_type.BrandAmazon:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_select_amount");//"금액 선택"
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = "20", etc = 2000L },
                            new FilterInfo.Data() {field = "50", etc = 5000L },
                            new FilterInfo.Data() {field = "100", etc = 10000L },
                            new FilterInfo.Data() {field = "200", etc = 20000L },
                            new FilterInfo.Data() {field = "500", etc = 50000L },
                        };
                        return data;
                    }
                // Offers all, redeemed and awarded, with etc holding an _e_filter_tdollar_history
                // value and all first.
                case _e_filter_type.TDollarHistory:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_filter");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_trade_filter_all"), etc = _e_filter_tdollar_history.all },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_redeemed"), etc = _e_filter_tdollar_history.redeemed },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_awarded"), etc = _e_filter_tdollar_history.awarded },
                        };
                        return data;
                    }
                // Offers all, used and earned, with etc holding an _e_filter_live_ticket_history
                // value.
                case _e_filter_type.TicketHistory:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_filter");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_trade_filter_all"), etc = _e_filter_live_ticket_history.all },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_used"), etc = _e_filter_live_ticket_history.used },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_earned"), etc = _e_filter_live_ticket_history.earned },
                        };
                        return data;
                    }

                // Builds the same three rows as the previous case, with the same labels and the
                // same enum values, so callers handle both types the same way.
                case _e_filter_type.LiveTicketHistory:
                    {
                        var data = new FilterInfo();
                        data.title = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_filter");
                        data.data = new FilterInfo.Data[]
                        {
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_trade_filter_all"), etc = _e_filter_live_ticket_history.all },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_used"), etc = _e_filter_live_ticket_history.used },
                            new FilterInfo.Data() {field = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_earned"), etc = _e_filter_live_ticket_history.earned },
                        };
                        return data;
                    }

            }

            // Reached for any type without a case, including enum values added later, so every new
            // _e_filter_type needs its own case here before a popup can request it.
            throw new System.Exception("Empty Filter Data");
        }
    }
}
