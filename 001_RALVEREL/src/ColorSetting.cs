/*
 * Holds fixed UI colors as hex strings and as Unity Color values: ticket styles, role labels,
 * betting actions, last actions, equity results, profile labels and satellite items. It also holds
 * two themes, each a COLOR_THEME whose CLUB_GAME_LIST gives every game type a GAME_TYPE_COLOR.
 * Callers resolve a game to its colors through the ToGameTypeColor overloads on
 * CLUB_GAME_LIST_COLOR, which return DEFAULT whenever no specific entry applies. The hex strings
 * are not parsed here, so whatever reads them converts them to Color. All values are instance
 * fields, so each ColorSetting has its own set and changing one instance does not touch another.
 */
using UnityEngine;

namespace RALVEREL
{
    public class ColorSetting
    {
        public string COLOR_GAME_CREATE_BLIND_TEXT = "F#3BB36"; // 블라인드텍스트(크리에이트게임)
        public string COLOR_GAME_TEMPLATE_BLIND_TEXT = "#FFFFFF";
        /// <summary>
        /// Each ticket style below is a title and content pair of hex strings sharing one suffix,
        /// such as TICKETG or TICKETGF.
        /// </summary>
        public string DEFAULT_TICKET_ITEM_TITLE_TEXT_COLOR = "#C6C6C6"; //티켓 리스트 타이틀  -  구분 이게 기본 == 없는 경우
        public string DEFAULT_TICKET_ITEM_CONTENT_TEXT_COLOR = "#FFFFFF";
        public string DEFAULT_TICKETG_ITEM_TITLE_TEXT_COLOR = "#C2AEA0"; //티켓 리스트 타이틀 - 골드 이벤트
        public string DEFAULT_TICKETG_ITEM_CONTENT_TEXT_COLOR = "#FFFFFF";
        public string DEFAULT_TICKETG2_ITEM_TITLE_TEXT_COLOR = "#DA9B85"; //티켓 리스트 타이틀 - 팝업 티켓 타이틀
        public string DEFAULT_TICKETG2_ITEM_CONTENT_TEXT_COLOR = "#E2C3B8";
        public string DEFAULT_TICKETGF_ITEM_TITLE_TEXT_COLOR = "#B3BED0"; //티켓 리스트 타이틀 - 프로필 - 획득한 기프트 티켓
        public string DEFAULT_TICKETGF_ITEM_CONTENT_TEXT_COLOR = "#DBDBDB"; //티켓 리스트 타이틀 - 프로필 - 획득한 기프트 티켓
        public string DEFAULT_TICKETGA_ITEM_TITLE_TEXT_COLOR = "#D2A380"; //티켓 리스트 타이틀 - 프로필 - 획득한 기프트 티켓
        public string DEFAULT_TICKETGA_ITEM_CONTENT_TEXT_COLOR = "#ECB671";

        public string ROLE_MASTER_COLOR = "#FFFFFF"; // 마스터 
        public string ROLE_MANAGER_COLOR = "#FFFFFF"; // 매니저
        public string ROLE_SA_COLOR = "#69B6FF"; // SA
        public string ROLE_AGENT_COLOR = "#FF7713"; // Agent
        public string ROLE_PLAYER_COLOR = "#10D671"; // 플레이어
        /// <summary>
        /// Betting action text has normal and max variants, each with a darker hex value for the
        /// disabled state.
        /// </summary>
        public string COLOR_BETTING_ACTION_NORMAL = "#FFFFFF";
        public string COLOR_BETTING_ACTION_MAX = "#FF0000";
        public string COLOR_BETTING_ACTION_NORMAL_DISABLE = "#6B6B6B";
        public string COLOR_BETTING_ACTION_MAX_DISABLE = "#630000";
        /// <summary>
        /// Unity Color channels run from 0 to 1, so each 0–255 value is divided by 255f; 215 / 255f
        /// is about 0.843. The f suffix matters, because 215 / 255 in integer division is 0. With
        /// three arguments, alpha stays at 1.
        /// </summary>
        public Color COLOR_LASTACTION_COLOR_FOLD = new Color(215 / 255f, 55 / 255f, 56 / 255f);
        public Color COLOR_LASTACTION_COLOR_CHECK = new Color(255 / 255f, 216 / 255f, 82 / 255f);
        public Color COLOR_LASTACTION_COLOR_BET = new Color(55 / 255f, 201 / 255f, 255 / 255f);
        public Color COLOR_LASTACTION_COLOR_CALL = new Color(255 / 255f, 216 / 255f, 82 / 255f);
        public Color COLOR_LASTACTION_COLOR_RAISE = new Color(55 / 255f, 201 / 255f, 255 / 255f);
        public Color COLOR_LASTACTION_COLOR_ALLIN = new Color(255 / 255f, 121 / 255f, 55 / 255f);
        public Color COLOR_NICKNAME_COLOR_NORMAL = new Color(204 / 255f, 204 / 255f, 204 / 255f);
        public Color COLOR_NICKNAME_COLOR_MINE = new Color(204 / 255f, 204 / 255f, 204 / 255f);

        /// <summary>
        /// Win, loss and tie each get their own Color, built the same way from 0–255 values.
        /// </summary>
        public Color EQUITY_WIN_COLOR = new Color(84 / 255f, 250 / 255f, 46 / 255f);
        public Color EQUITY_LOSS_COLOR = new Color(255 / 255f, 56 / 255f, 56 / 255f);
        public Color EQUITY_TIE_COLOR = new Color(221 / 255f, 221 / 255f, 221 / 255f);
        #region 1.4.3

        public Color COLOR_Ask = new Color(0 / 255f, 255 / 255f, 114 / 255f);
        public Color COLOR_Agree = new Color(0 / 255f, 255 / 255f, 114 / 255f);
        public Color COLOR_Reject = new Color(0 / 255f, 255 / 255f, 114 / 255f);

        /// <summary>
        /// Ten hex strings addressed by position, so valid indices are 0 to 9.
        /// </summary>
        public string[] COLOR_profile_label = {
            "#FF7474",
            "#F12222",
            "#F1723A",
            "#F8CE3E",
            "#6ADD37",
            "#33890D",
            "#47E3CB",
            "#2C80DF",
            "#5C2323", "#A734DC"
        };
        #endregion

        /// <summary>
        /// Satellite list colors kept as hex strings, separate from the per-brand CSV colors that
        /// SateItemColors reads.
        /// </summary>
        public string COLOR_SATELLITE_ITEM_PLAYER_GAME_END = "#AAADB0";
        public string COLOR_SATELLITE_ITEM_PLAYER_MINE = "#06AFF3";
        public string COLOR_SATELLITE_ITEM_PLAYER_NORMAL = "#35373A";

        public string COLOR_SATELLITE_ITEM_BG1 = "#F1F1F1";
        public string COLOR_SATELLITE_ITEM_BG2 = "#F9F9F9";

        /// <summary>
        /// <para>Unity에서 색상을 지정할 수 있는 Dictionary입니다.</para>
        /// <para>자세한 사항은 Confluence [BO_SP] Color Setting 참조해주세요. </para>
        /// </summary>
        public COLOR_THEME DARK_THEME = new COLOR_THEME
        {
            CLUB_GAME_LIST = new CLUB_GAME_LIST_COLOR()
            {
                DEFAULT = new GAME_TYPE_COLOR("#FFFFFF", "#FFFFFF", "#22ed85", "#0e7b43"),
                NLH = new GAME_TYPE_COLOR("#10CB78", "#0A7746", "#22ed85", "#0e7b43"),
                PLO4 = new GAME_TYPE_COLOR("#56A2FF", "#155CB3", "#56a2ff", "#2d64a8"),
                PLO5 = new GAME_TYPE_COLOR("#28D2F0", "#1b9ccc", "#28d2f0", "#18869a"),
                SHO = new GAME_TYPE_COLOR("#EF4928", "#952F22", "#ef4928", "#922c17"),
                MTT = new GAME_TYPE_COLOR("#F49309", "#985214", "#f49309", "#955d0d"),
                PLO6 = new GAME_TYPE_COLOR("#00CEB8", "#15bab8", "#00ceb8", "#0d766b"),
                SNG = new GAME_TYPE_COLOR("#E0BE56", "#927C4C", "#e0be56", "#87712e"),
                TOUR_TXT = new[]
                {
                    "#ad9b82",
                    "#80ec37",
                    "#ef4928",
                    "#0cdaff",
                    "#707070"
                },
                TOUR_STATE_GRADIENT = new[]
                {
                    new[] { "#7c6d59", "#93836c" },
                    new[] { "#4a9a13", "#6fbc24" },
                    new[] { "#cb241c", "#d9322a" },
                    new[] { "#0b97b0", "#0eb2c1" },
                    new[] { "#707070", "#707070" }
                }
            }
        };

        /// <summary>
        /// Has the same shape as DARK_THEME. For every game type the third and fourth arguments
        /// (buy-in text and buy-in line) are identical to DARK_THEME, and only common text and
        /// selection line change. TOUR_TXT and TOUR_STATE_GRADIENT each hold five entries in
        /// matching positions, and every gradient entry is a pair of hex strings.
        /// </summary>
        public COLOR_THEME WHITE_THEME = new COLOR_THEME
        {
            CLUB_GAME_LIST = new CLUB_GAME_LIST_COLOR()
            {
                DEFAULT = new GAME_TYPE_COLOR("#36373A", "#36373A", "#22ed85", "#0e7b43"),
                NLH = new GAME_TYPE_COLOR("#019A57", "#22A56B", "#22ed85", "#0e7b43"),
                PLO4 = new GAME_TYPE_COLOR("#0F5DC4", "#2278E0", "#56a2ff", "#2d64a8"),
                PLO5 = new GAME_TYPE_COLOR("#1AA6EE", "#1b9ccc", "#28d2f0", "#18869a"),
                SHO = new GAME_TYPE_COLOR("#C53415", "#E36E52", "#ef4928", "#922c17"),
                MTT = new GAME_TYPE_COLOR("#F49309", "#E9974F", "#f49309", "#955d0d"),
                PLO6 = new GAME_TYPE_COLOR("#0BA695", "#15bab8", "#00ceb8", "#0d766b"),
                SNG = new GAME_TYPE_COLOR("#E0BE56", "#BB9931", "#e0be56", "#87712e"),
                TOUR_TXT = new[]
                {
                    "#aa9475",
                    "#3cb30d",
                    "#e54242",
                    "#0bb4d2",
                    "#707070"
                },
                TOUR_STATE_GRADIENT = new[]
                {
                    new[] { "#867b6c", "#9f927f" },
                    new[] { "#51960d", "#64ae1c" },
                    new[] { "#c61e16", "#da332b" },
                    new[] { "#0a8ca8", "#0eb3c2" },
                    new[] { "#707070", "#707070" }
                }
            }
        };
    }

    /// <summary>
    /// A theme holds one field, the game-list palette, so switching themes means picking a
    /// different COLOR_THEME instance.
    /// </summary>
    public class COLOR_THEME
    {
        public CLUB_GAME_LIST_COLOR CLUB_GAME_LIST;
    }

    /// <summary>
    /// Four hex strings used by one game type's row in the game list.
    /// </summary>
    public class GAME_TYPE_COLOR
    {
        public string SELECTION_LINE;
        public string COMMON_TEXT;
        public string BUYIN_TEXT;
        public string BUYIN_LINE_TEXT;

        /// <summary>
        /// Arguments come in the order common text, selection line, buy-in text, buy-in line, which
        /// differs from the field order above; the theme initializers pass values in this argument
        /// order.
        /// </summary>
        public GAME_TYPE_COLOR(string commonText, string selectionLine, string buyInText, string buyInLineText)
        {
            SELECTION_LINE = selectionLine;
            COMMON_TEXT = commonText;
            BUYIN_TEXT = buyInText;
            BUYIN_LINE_TEXT = buyInLineText;
        }
    }

    /// <summary>
    /// One GAME_TYPE_COLOR per game type, with DEFAULT as the fallback, plus tournament text colors
    /// and two-color tournament state gradients at matching indices.
    /// </summary>
    public class CLUB_GAME_LIST_COLOR
    {
        public GAME_TYPE_COLOR DEFAULT;
        public GAME_TYPE_COLOR NLH;
        public GAME_TYPE_COLOR PLO4;
        public GAME_TYPE_COLOR PLO5;
        public GAME_TYPE_COLOR SHO;
        public GAME_TYPE_COLOR MTT;
        public GAME_TYPE_COLOR PLO6;
        public GAME_TYPE_COLOR SNG;
        public string[] TOUR_TXT;
        public string[][] TOUR_STATE_GRADIENT;

        /// <summary>
        /// Splits the _e_si_no into a game and a tour type through ModuleGameType, then defers to
        /// the four-argument overload. By default the row counts as active and tour type is
        /// checked.
        /// </summary>
        public GAME_TYPE_COLOR ToGameTypeColor(_e_si_no siNo, bool activated = true, bool checkTourType = true)
        {
            return ToGameTypeColor(ModuleGameType.ToGame(siNo), ModuleGameType.ToTourType(siNo), activated, checkTourType);
        }

        /// <summary>
        /// Maps the coarser _e_gametype. Here plo always gives PLO4, so this overload never returns
        /// PLO5 or PLO6, and any value not listed gives DEFAULT.
        /// </summary>
        public GAME_TYPE_COLOR ToGameTypeColor(_e_gametype gameType)
        {
            switch (gameType)
            {
                case _e_gametype.nlh:
                    return NLH;
                case _e_gametype.plo:
                    return PLO4;
                case _e_gametype.mtt:
                    return MTT;
                case _e_gametype.sho:
                    return SHO;
                case _e_gametype.sng:
                    return SNG;
                default:
                    return DEFAULT;
            }
        }

        //빈칸에는 DEFAULT Theme 값을 대입합니다
        public GAME_TYPE_COLOR ToGameTypeColor(_e_game game, _e_tour_type tourType, bool activated, bool checkTourType)
        {
            // An inactive row always gets DEFAULT, before any tour or game check runs.
            if (!activated)
            {
                return DEFAULT;
            }

            // When tour type is checked, a tournament color wins over the game's own color. none
            // breaks out and falls through to the game switch, and any other tour type returns
            // DEFAULT without looking at the game. For example, Omaha5 with mtt_game gives MTT,
            // while Omaha5 with none gives PLO5.
            if (checkTourType)
            {
                switch (tourType)
                {
                    case _e_tour_type.none:
                        break;
                    case _e_tour_type.mtt_game:
                        return MTT;
                    case _e_tour_type.sng_game:
                        return SNG;
                    default:
                        return DEFAULT;
                }
            }

            // Hi-lo variants share their base game's colors, and any game not listed gets DEFAULT.
            switch (game)
            {
                case _e_game.Holdem:
                    return NLH;
                case _e_game.Omaha4:
                case _e_game.Omaha4HL:
                    return PLO4;
                case _e_game.Omaha5:
                case _e_game.Omaha5HL:
                    return PLO5;
                case _e_game.SixPlusHo:
                    return SHO;
                case _e_game.Omaha6:
                case _e_game.Omaha6HL:
                    return PLO6;
                default:
                    return DEFAULT;
            }
        }
    }
}
