using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Game-wide helpers: number, money and chip display, colours, ids, device facts, passwords,
    /// PlayerPrefs key names and a few store/browser actions.
    /// Money amounts (club chips, T-dollars, passport) travel in hundredths: 123450 is 1,234.50.
    /// Tournament chips, counts and ranks are whole numbers.
    /// </summary>
    public static class GlobalFunction
    {
        #region numbers
        static readonly CultureInfo _inv = CultureInfo.InvariantCulture;

        /// <summary>Whole number with thousand separators, e.g. 1234567 gives "1,234,567".</summary>
        public static string DisplayNumerical(this long value_)
        {
            return value_.ToString("#,0", _inv);
        }

        public static string DisplayNumerical(this int value_) => DisplayNumerical((long)value_);

        public static string DisplayNumerical(this ulong value_) => value_.ToString("#,0", _inv);

        public static string DisplayNumerical(this double value_) => value_.ToString("#,0.##", _inv);

        /// <summary>A number given as text; text that is not a number is returned as it is.</summary>
        public static string DisplayNumerical(string value_)
        {
            if (long.TryParse(value_, NumberStyles.Integer, _inv, out long v)) return DisplayNumerical(v);
            return value_ ?? string.Empty;
        }

        /// <summary>Hundredths shown with up to two decimals: 123450 gives "1,234.5".</summary>
        static string DisplayHundredths(long value_, EScalingFormat format_ = EScalingFormat.NotScaled)
        {
            string sign = value_ < 0 ? "-" : string.Empty;
            decimal abs = Math.Abs((decimal)value_) / 100m;
            switch (format_)
            {
                case EScalingFormat.ScalingN2:
                    return sign + Scale(abs, 6);
                case EScalingFormat.ScalingN1_Limit3:
                    return sign + Scale(abs, 3);
                default:
                    return sign + abs.ToString("#,0.##", _inv);
            }
        }

        static readonly string[] _scaleUnits = { "", "K", "M", "B", "T", "Q", "E" };

        /// <summary>
        /// Shortens large values with a unit: 1,234,567 gives "1.23M". <paramref name="maxStep_"/>
        /// caps the unit (3 stops at B).
        /// </summary>
        static string Scale(decimal abs_, int maxStep_)
        {
            int step = 0;
            while (abs_ >= 1000m && step < maxStep_ && step < _scaleUnits.Length - 1)
            {
                abs_ /= 1000m;
                step++;
            }
            if (step == 0)
                return abs_.ToString("#,0.##", _inv);
            return decimal.Truncate(abs_ * 100m) / 100m + _scaleUnits[step];
        }

        static string FormatDecimal(decimal d_) => d_.ToString("#,0.##", _inv);

        /// <summary>T-dollars in hundredths, e.g. 12345 gives "123.45".</summary>
        public static string DisplayTDollorNumerical(this long value_) => DisplayHundredths(value_);

        public static string DisplayTDollorNumericalWithToken(long value_, string token_, bool space_)
        {
            return $"{token_}{(space_ ? " " : string.Empty)}{DisplayTDollorNumerical(value_)}";
        }

        /// <summary>Basis points as a percentage: 1234 gives "12.34%".</summary>
        public static string DisplayPercent(ushort bps_)
        {
            return (bps_ / 100m).ToString("0.##", _inv) + "%";
        }

        /// <summary>Thousandths of a percent: 12345 gives "12.345%".</summary>
        public static string Display5DigitPercent(long percent_)
        {
            return (percent_ / 1000m).ToString("0.###", _inv) + "%";
        }

        /// <summary>A whole amount as the plain digits a keypad's input holds, without separators: 1234 gives "1234".</summary>
        public static string DisplayPlane(long money_)
        {
            return money_.ToString(_inv);
        }

        public static string LiveTicket_GetMoneyString(long value_)
        {
            return $"{GetSymbolString(_e_currency.live_ticket, _e_currency_symbol.USD)}{DisplayHundredths(value_)}";
        }

        public static string Leaderboard_GetPointString(long point_) => DisplayNumerical(point_);

        public static int ToInt(string value_)
        {
            if (string.IsNullOrWhiteSpace(value_)) return 0;
            int.TryParse(value_.Trim(), NumberStyles.Integer, _inv, out int v);
            return v;
        }

        public static long ToLong(string value_)
        {
            if (string.IsNullOrWhiteSpace(value_)) return 0;
            long.TryParse(value_.Trim(), NumberStyles.Integer, _inv, out long v);
            return v;
        }

        /// <summary>True when every bit of <paramref name="flag_"/> is set in <paramref name="value_"/>.</summary>
        public static bool IsExist(uint value_, uint flag_)
        {
            return flag_ != 0 && (value_ & flag_) == flag_;
        }

        /// <summary>
        /// The amount that, with a <paramref name="per_"/>-per-mille fee added, totals
        /// <paramref name="money_"/>, e.g. 90 (9%) of 1,090 gives 1,000.
        /// </summary>
        public static long InputMoney_OutputPer(long money_, long per_)
        {
            return (long)Math.Round(money_ * 1000m / (1000m + per_), MidpointRounding.AwayFromZero);
        }
        #endregion

        #region money
        /// <summary>Symbol shown before an amount of the currency.</summary>
        public static string GetSymbolString(_e_currency currency_, _e_currency_symbol symbol_)
        {
            switch (currency_)
            {
                case _e_currency.tour_chip:
                case _e_currency.ticket_count:
                case _e_currency.jewel:
                    return string.Empty;
                case _e_currency.tdollar:
                    return "T$";
            }
            switch (symbol_)
            {
                case _e_currency_symbol.USD: return "$";
                case _e_currency_symbol.EUR: return "€";
                case _e_currency_symbol.GBP: return "£";
                case _e_currency_symbol.BRL: return "R$";
                case _e_currency_symbol.RUB: return "₽";
                case _e_currency_symbol.JPY: return "¥";
            }
            return string.Empty;
        }

        /// <summary>How many stored units make one displayed unit of the currency.</summary>
        public static long GetExchangeValue(_e_currency currency_, _e_currency_symbol symbol_)
        {
            switch (currency_)
            {
                case _e_currency.club_chip:
                case _e_currency.tdollar:
                case _e_currency.passport:
                case _e_currency.live_ticket:
                    return 100;
            }
            return 1;
        }

        static _e_currency_symbol ClubCurrency(int club_no_) => LazySingleton<ClubManager>.Instance.get_club_currency(club_no_);

        /// <summary>Club money with the club's currency symbol, e.g. "$1,234.5".</summary>
        public static string DisplayCash(this int club_no_, long amount_, EScalingFormat format_ = EScalingFormat.NotScaled)
        {
            return MoneyDisplay(amount_, _e_currency.club_chip, ClubCurrency(club_no_), format_);
        }

        /// <summary>Money of a currency shown with the symbol given.</summary>
        public static string DisplayCash(_e_currency currency_, _e_currency_symbol symbol_, long amount_)
        {
            return MoneyDisplay(amount_, currency_, symbol_);
        }

        /// <summary>An amount of any currency with its symbol; minus goes before the symbol.</summary>
        public static string MoneyDisplay(long amount_, _e_currency currency_, _e_currency_symbol symbol_, EScalingFormat format_ = EScalingFormat.NotScaled)
        {
            string symbol = GetSymbolString(currency_, symbol_);
            long exchange = GetExchangeValue(currency_, symbol_);
            string body;
            if (exchange == 100)
                body = DisplayHundredths(Math.Abs(amount_), format_);
            else if (format_ == EScalingFormat.NotScaled)
                body = Math.Abs(amount_).ToString("#,0", _inv);
            else
                body = Scale(Math.Abs((decimal)amount_), format_ == EScalingFormat.ScalingN2 ? 6 : 3);
            return (amount_ < 0 ? "-" : string.Empty) + symbol + body;
        }

        /// <summary>Parses typed money ("10,000.5") into stored units of the currency.</summary>
        public static long MoneyInput(string text_, _e_currency currency_, _e_currency_symbol symbol_)
        {
            if (string.IsNullOrWhiteSpace(text_)) return 0;
            string symbol = GetSymbolString(currency_, symbol_);
            string clean = text_.Trim('\u200B').Replace(",", string.Empty);
            if (symbol.Length > 0) clean = clean.Replace(symbol, string.Empty);
            clean = clean.Trim();
            if (clean.Length == 0) return 0;
            if (!decimal.TryParse(clean, NumberStyles.Float, _inv, out decimal v)) return 0;
            return (long)decimal.Truncate(v * GetExchangeValue(currency_, symbol_));
        }

        /// <summary>Chips of a table: tournament chips as whole numbers, ring chips as club money.</summary>
        public static string DisplayGameChip(bool is_tour_, int club_no_, long amount_)
        {
            return is_tour_ ? DisplayNumerical(amount_) : DisplayCash(club_no_, amount_);
        }

        public static float GetChipInBB(long bb_, long chip_)
        {
            if (bb_ <= 0) return 0f;
            return (float)chip_ / bb_;
        }

        static string BBString(long bb_, long chip_)
        {
            if (bb_ <= 0) return "0 BB";
            decimal v = decimal.Truncate((decimal)chip_ / bb_ * 10m) / 10m;
            return v.ToString("#,0.#", _inv) + " BB";
        }

        /// <summary>
        /// Chips in big blinds when the player chose that setting, else as chips. A text given
        /// with <paramref name="shrink_"/> keeps its best-fit off so the whole value shows.
        /// </summary>
        public static string DisplayGameBBChip(bool is_tour_, int club_no_, long bb_, long chip_, Text text_ = null, bool shrink_ = false)
        {
            string str = LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB() && bb_ > 0
                ? BBString(bb_, chip_)
                : DisplayGameChip(is_tour_, club_no_, chip_);
            if (text_ != null && shrink_)
                text_.horizontalOverflow = HorizontalWrapMode.Overflow;
            return str;
        }

        /// <summary>A stack as chips followed by its size in big blinds, e.g. "12,000 (60 BB)".</summary>
        public static string DisplayGameChipBB(bool is_tour_, int club_no_, long bb_, long chip_)
        {
            if (bb_ <= 0) return DisplayGameChip(is_tour_, club_no_, chip_);
            return $"{DisplayGameChip(is_tour_, club_no_, chip_)} ({BBString(bb_, chip_)})";
        }

        /// <summary>Typed keypad text to stored chips: in BB mode the text counts big blinds.</summary>
        public static long MoneyGameBBChip(bool is_tour_, bool in_bb_, int club_no_, long bb_, string text_)
        {
            if (string.IsNullOrWhiteSpace(text_)) return 0;
            string clean = text_.Replace("BB", string.Empty).Trim();
            if (in_bb_)
            {
                if (!decimal.TryParse(clean.Replace(",", string.Empty), NumberStyles.Float, _inv, out decimal v)) return 0;
                return (long)decimal.Truncate(v * bb_);
            }
            return MoneyInput(clean, is_tour_ ? _e_currency.tour_chip : _e_currency.club_chip, is_tour_ ? _e_currency_symbol.none : ClubCurrency(club_no_));
        }

        /// <summary>Keeps typed keypad text in a valid shape: whole chips for tournaments, at most two decimals otherwise and in BB mode one.</summary>
        public static string StabilityTextGameBBChip(bool is_tour_, bool in_bb_, int club_no_, string text_)
        {
            if (string.IsNullOrEmpty(text_)) return text_;
            int decimals = in_bb_ ? 1 : (is_tour_ ? 0 : 2);
            int dot = text_.IndexOf('.');
            if (dot < 0) return text_;
            if (decimals == 0) return text_.Substring(0, dot);
            if (text_.Length - dot - 1 > decimals) return text_.Substring(0, dot + 1 + decimals);
            return text_;
        }

        /// <summary>Appends " BB" to keypad text when the chips-in-BB setting is on.</summary>
        public static string AddInGameBB(string content_, Text text_)
        {
            if (string.IsNullOrEmpty(content_)) return content_ ?? string.Empty;
            if (LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
                return content_ + " BB";
            return content_;
        }

        /// <summary>Action button label: the label, then the chips when there are any.</summary>
        public static string DisplayActionText(bool is_tour_, int club_no_, long chip_, string text_)
        {
            if (chip_ <= 0) return text_;
            return $"{text_}\n{DisplayGameChip(is_tour_, club_no_, chip_)}";
        }

        /// <summary>Signed result with a colour: green for a win, red for a loss.</summary>
        public static string DisplayWinLoseGame(bool is_tour_, int club_no_, long amount_)
        {
            return WinLoseColor(amount_, DisplayGameChip(is_tour_, club_no_, amount_));
        }

        public static string DisplayWinLoseCash(int club_no_, long amount_)
        {
            return WinLoseColor(amount_, DisplayCash(club_no_, amount_));
        }

        public static string DisplayWinLoseCurrencyPassport(long amount_, _e_currency_symbol symbol_, EScalingFormat format_ = EScalingFormat.NotScaled)
        {
            return WinLoseColor(amount_, MoneyDisplay(amount_, _e_currency.passport, symbol_, format_));
        }

        static string WinLoseColor(long amount_, string str_)
        {
            if (amount_ > 0) return $"<color=#1DA660>+{str_}</color>";
            if (amount_ < 0) return $"<color=#E42A05>{str_}</color>";
            return str_;
        }

        /// <summary>A trade record: chips sent out are shown as minus, chips claimed back as plus.</summary>
        public static string DisplayTradeCash(int club_no_, club._e_trade trade_, long amount_)
        {
            long signed = trade_ == club._e_trade.send_out ? -Math.Abs(amount_) : Math.Abs(amount_);
            return WinLoseColor(signed, DisplayCash(club_no_, Math.Abs(amount_)));
        }

        /// <summary>As DisplayTradeCash, with the sign given by the record (1 plus, else minus).</summary>
        public static string DisplayTradeCash_TypeSendOutPlus(int club_no_, byte plus_or_minus_, long amount_)
        {
            long signed = plus_or_minus_ == 1 ? Math.Abs(amount_) : -Math.Abs(amount_);
            return WinLoseColor(signed, DisplayCash(club_no_, Math.Abs(amount_)));
        }

        /// <summary>"sb/bb", with "(ante)" when there is one; six-plus hold'em has a single blind.</summary>
        public static string GetBlind(bool is_tour_, int club_no_, long sb_, long bb_, long ante_, _e_si_no si_no_)
        {
            string str = si_no_.IsSixPlusHo()
                ? DisplayGameChip(is_tour_, club_no_, bb_)
                : $"{DisplayGameChip(is_tour_, club_no_, sb_)}/{DisplayGameChip(is_tour_, club_no_, bb_)}";
            if (ante_ > 0)
                str += $" ({DisplayGameChip(is_tour_, club_no_, ante_)})";
            return str;
        }

        /// <summary>Tournament entry as "buy-in + fee".</summary>
        public static string GetTourBuyin(int club_no_, long buyin_, long fee_)
        {
            return $"{DisplayCash(club_no_, buyin_)}+{DisplayCash(club_no_, fee_)}";
        }

        /// <summary>Tournament entry as "buy-in + bounty + fee"; a zero bounty is left out.</summary>
        public static string GetTourBuyinBounty(int club_no_, long buyin_, long bounty_, long fee_)
        {
            if (bounty_ <= 0) return GetTourBuyin(club_no_, buyin_, fee_);
            return $"{DisplayCash(club_no_, buyin_)}+{DisplayCash(club_no_, bounty_)}+{DisplayCash(club_no_, fee_)}";
        }

        /// <summary>Satellite prize: "count x target" seats plus the money left over.</summary>
        public static string DisplaySatellitePool(string target_name_, int club_no_, long count_, long rest_)
        {
            string str = $"{DisplayNumerical(count_)} x {target_name_}";
            if (rest_ > 0)
                str += $" + {DisplayCash(club_no_, rest_)}";
            return str;
        }

        /// <summary>VPIP entry restriction of a table, or an empty text.</summary>
        public static string GetRestrictionString(TableInfo table_info_)
        {
            if (table_info_ == null) return string.Empty;
            int bps = table_info_.GetRestrictVpipBps();
            return bps > 0 ? $"VPIP {DisplayPercent((ushort)bps)}" : string.Empty;
        }
        #endregion

        #region text
        static readonly string[] _ordinalTails = { "th", "st", "nd", "rd" };

        /// <summary>English ordinal suffix: 1 "st", 2 "nd", 3 "rd", 11-13 "th".</summary>
        public static string GetRankOrdinalTailName(long rank_)
        {
            long mod100 = Math.Abs(rank_) % 100;
            long mod10 = Math.Abs(rank_) % 10;
            if (mod100 >= 11 && mod100 <= 13) return _ordinalTails[0];
            return mod10 <= 3 ? _ordinalTails[mod10] : _ordinalTails[0];
        }

        public static string GetRankOrdinalName(long rank_) => DisplayNumerical(rank_) + GetRankOrdinalTailName(rank_);

        /// <summary>Ids are shown with a leading "ID: ", or nothing when empty.</summary>
        public static string GetClubIDString(this string id_, string head_ = "ID: ")
        {
            if (string.IsNullOrEmpty(id_)) return string.Empty;
            return (head_ ?? string.Empty) + id_;
        }

        public static string GetClubIDString(this long id_, string head_ = "ID: ") => GetClubIDString(id_.ToString(_inv), head_);

        /// <summary>Nickname with the re-entry number, e.g. "Bob (2)"; the first entry shows the name alone.</summary>
        public static string GetReEntryInfo(string nickname_, byte entry_no_)
        {
            return entry_no_ > 1 ? $"{nickname_} ({entry_no_})" : nickname_;
        }

        public static void SetNickName(string nickname_, Text text_)
        {
            if (text_ == null) return;
            UIUtil.SetTextWithEllipsis(text_, nickname_ ?? string.Empty);
        }

        /// <summary>A URL-safe form of a value: Base64 of its UTF-8 text, then escaped.</summary>
        public static string GetUrlValue(this string value_)
        {
            if (value_ == null) return string.Empty;
            return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(value_)));
        }

        /// <summary>Column suffix of the language in the server's text tables.</summary>
        public static string GetLangDBString(_e_language language_)
        {
            return "msg_" + language_.ToString().ToLowerInvariant();
        }

        public static bool JsonDataContainsKey(LitJson.JsonData json_, string key_)
        {
            if (json_ == null || !json_.IsObject) return false;
            return ((System.Collections.IDictionary)json_).Contains(key_);
        }

        /// <summary>Title and body of a club inbox message from its string code and parameters.</summary>
        public static bool TryGetInBoxString(lcs.P_Inbox_Club_info data_, out string title_, out string contents_)
        {
            title_ = contents_ = null;
            if (data_ == null) return false;
            var loc = LazySingleton<LocalizationService>.Instance;
            string titleKey = $"inbox_title_{data_.string_code}";
            string msgKey = $"inbox_msg_{data_.string_code}";
            if (!loc.ContainsKey(titleKey) || !loc.ContainsKey(msgKey)) return false;
            title_ = loc.GetTextByKey(titleKey).ParceNewLine();
            try
            {
                contents_ = string.Format(loc.GetTextByKey(msgKey), data_.param_1, data_.param_2, data_.param_3, data_.param_4, data_.param_5).ParceNewLine();
            }
            catch (FormatException)
            {
                contents_ = loc.GetTextByKey(msgKey).ParceNewLine();
            }
            return true;
        }
        #endregion

        #region leaderboard
        public static string Leaderboard_GetPeriod(long start_dt_, long end_dt_)
        {
            return $"{GlobalTimeManager.GetTimeStringYYMMDDDot_Date(start_dt_)} ~ {GlobalTimeManager.GetTimeStringYYMMDDDot_Date(end_dt_)}";
        }

        public static string Leaderboard_GetTimeTitle(_e_leaderboard_state state_, long start_dt_, long end_dt_)
        {
            var loc = LazySingleton<LocalizationService>.Instance;
            switch (state_)
            {
                case _e_leaderboard_state.announced: return loc.GetTextByKey("label_leaderboard_starts_in");
                case _e_leaderboard_state.in_progress: return loc.GetTextByKey("label_leaderboard_ends_in");
                default: return loc.GetTextByKey("label_leaderboard_ended");
            }
        }

        /// <summary>Time left to the start (announced) or to the end (in progress), or the end date.</summary>
        public static string Leaderboard_GetTimeMsg(_e_leaderboard_state state_, long start_dt_, long end_dt_)
        {
            switch (state_)
            {
                case _e_leaderboard_state.announced:
                    return GlobalTimeManager.GetTimeStringHour(GlobalTimeManager.ToRemainSecs(GlobalTimeManager.ToLocalTime(start_dt_, true)));
                case _e_leaderboard_state.in_progress:
                    return GlobalTimeManager.GetTimeStringHour(GlobalTimeManager.ToRemainSecs(GlobalTimeManager.ToLocalTime(end_dt_, true)));
                default:
                    return GlobalTimeManager.GetTimeStringYYMMDDDot_Date(end_dt_);
            }
        }

        /// <summary>"All clubs" or the first selected club and how many more.</summary>
        public static string Leaderboard_GetUnionClubs(bool all_clubs_, string first_club_name_, int club_cnt_)
        {
            var loc = LazySingleton<LocalizationService>.Instance;
            if (all_clubs_) return loc.GetTextByKey("label_all_clubs");
            if (club_cnt_ <= 1) return first_club_name_ ?? string.Empty;
            return $"{first_club_name_} +{club_cnt_ - 1}";
        }

        public static string GetPlayerPrefsStr_leaderboard_alert()
        {
            return $"{GetPlayerPrevHead()}{FSMonoSingleton<AccountManager>.Instance.GetUserNo()}_leaderboard_alert";
        }
        #endregion

        #region colour
        /// <summary>Parses "#RRGGBB" or "#RRGGBBAA"; an unreadable value uses <paramref name="default_"/>.</summary>
        public static Color GetColor(string hex_, string default_ = "#FFFFFFFF")
        {
            if (!string.IsNullOrEmpty(hex_) && ColorUtility.TryParseHtmlString(hex_.StartsWith("#") ? hex_ : "#" + hex_, out Color c))
                return c;
            if (!string.IsNullOrEmpty(default_) && ColorUtility.TryParseHtmlString(default_, out Color d))
                return d;
            return Color.white;
        }

        /// <summary>The colour as "#RRGGBBAA", for a rich-text colour tag.</summary>
        public static string GetColor(Color color_)
        {
            return ColorToStr(color_);
        }

        public static string ColorToStr(Color color_)
        {
            return "#" + ColorUtility.ToHtmlStringRGBA(color_);
        }

        /// <summary>The colour with a 0-255 alpha.</summary>
        public static Color ChangeAlpha(Color color_, int alpha_)
        {
            color_.a = Mathf.Clamp(alpha_, 0, 255) / 255f;
            return color_;
        }

        /// <summary>Black art is used except in the white-themed multi-process table windows.</summary>
        public static bool IsUsingBlackImage()
        {
            return !App.IsMultiGame();
        }
        #endregion

        #region scroll
        /// <summary>How many rows of the item fill one screen, plus one partly shown row.</summary>
        public static int CalcPageCount(float item_height_)
        {
            const int fallback = 10;
            if (item_height_ <= 1f) return fallback;
            float screen = ScreenSystem.DefaultResolution.y > 0 ? ScreenSystem.DefaultResolution.y : 1920f;
            return Mathf.CeilToInt(screen / item_height_) + 1;
        }

        public static int CalcPageCount(GameObject item_)
        {
            if (item_ == null) return CalcPageCount(0f);
            var rt = item_.GetComponent<RectTransform>();
            return CalcPageCount(rt != null ? rt.rect.height : 0f);
        }

        public static int CalcPageCount(Component item_) => CalcPageCount(item_ != null ? item_.gameObject : null);

        /// <summary>Several kinds of rows: the page holds as many of the smallest.</summary>
        public static int CalcPageCount(GameObject[] items_)
        {
            float min = 0f;
            if (items_ != null)
                foreach (var go in items_)
                {
                    if (go == null) continue;
                    var rt = go.GetComponent<RectTransform>();
                    float h = rt != null ? rt.rect.height : 0f;
                    if (h > 1f && (min <= 0f || h < min)) min = h;
                }
            return CalcPageCount(min);
        }

        public static int CalcPageCount<T>(T[] items_) where T : Component
        {
            var gos = new List<GameObject>();
            if (items_ != null)
                foreach (var c in items_)
                    if (c != null) gos.Add(c.gameObject);
            return CalcPageCount(gos.ToArray());
        }

        /// <summary>
        /// Turns the top visible row and the page size into the window to request: one page
        /// before it and one after, e.g. row 10 with 8 rows a page gives start 2, count 24.
        /// </summary>
        public static void GetScrollViewIdx(ref int view_idx_, ref int page_cnt_)
        {
            int page = Math.Max(1, page_cnt_);
            view_idx_ = Math.Max(0, view_idx_ - page);
            page_cnt_ = page * 3;
        }

        public static void SetTransform(Transform transform_)
        {
            var rt = transform_ as RectTransform;
            if (rt == null) return;
            rt.localScale = Vector3.one;
            UIUtil.SetOffsets(rt, 0, 0, 0, 0);
        }
        #endregion

        #region club and game
        /// <summary>Games outside any club (club number 0) are public.</summary>
        public static bool IsPublicGame(int club_no_) => club_no_ == 0;
        #endregion

        #region account and device
        /// <summary>Prefix of every per-site PlayerPrefs key and data folder, e.g. "Live_".</summary>
        public static string GetPlayerPrevHead()
        {
            return App.SiteNames.TryGetValue(App.CurrentSiteType, out string name) ? name + "_" : string.Empty;
        }

        /// <summary>PlayerPrefs key of the saved login id.</summary>
        public static string GetPlayerPrefUserId() => GetPlayerPrevHead() + "UserID";

        public static string MD5Hash(string input_)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input_ ?? string.Empty));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public static string file_to_sha256_hashcode(string path_)
        {
            if (!File.Exists(path_)) return string.Empty;
            using (var sha = SHA256.Create())
            using (var fs = File.OpenRead(path_))
            {
                byte[] hash = sha.ComputeHash(fs);
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        static readonly Regex _emailRegex = new Regex(@"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}$", RegexOptions.Compiled);

        public static bool IsValidEmail(string email_)
        {
            if (string.IsNullOrWhiteSpace(email_)) return false;
            return _emailRegex.IsMatch(email_.Trim());
        }

        /// <summary>
        /// New password rules: 8 to 20 characters with at least one letter and one digit, and
        /// the same text typed twice.
        /// </summary>
        public static _e_input_field_error CheckPassword(string password_, string confirm_)
        {
            if (string.IsNullOrEmpty(password_)) return _e_input_field_error.EMPTY;
            if (password_.Length < 8 || password_.Length > 20) return _e_input_field_error.LENGTH;
            bool letter = false, digit = false;
            foreach (char ch in password_)
            {
                if (char.IsWhiteSpace(ch)) return _e_input_field_error.FORMAT;
                if (char.IsLetter(ch)) letter = true;
                else if (char.IsDigit(ch)) digit = true;
            }
            if (!letter || !digit) return _e_input_field_error.FORMAT;
            if (password_ != confirm_) return _e_input_field_error.NOT_MATCH;
            return _e_input_field_error.COMPLETE;
        }

        /// <summary>
        /// Password of an account: 0 when good, -1 when the two entries differ, -11 when it
        /// breaks the password rules, -12 when it contains the e-mail's name.
        /// </summary>
        public static int CheckChangePassword(string email_, string password_, string confirm_)
        {
            if (password_ != confirm_) return -1;
            if (CheckPassword(password_, confirm_) != _e_input_field_error.COMPLETE) return -11;
            if (!string.IsNullOrEmpty(email_))
            {
                int at = email_.IndexOf('@');
                string name = at > 0 ? email_.Substring(0, at) : email_;
                if (name.Length >= 4 && password_.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) return -12;
            }
            return 0;
        }

        public static _e_platform GetPlatform()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android: return _e_platform.android;
                case RuntimePlatform.IPhonePlayer: return _e_platform.ios;
                case RuntimePlatform.WebGLPlayer: return _e_platform.web;
            }
            return _e_platform.pc;
        }

        public static _e_os_t GetOSType()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android: return _e_os_t.android;
                case RuntimePlatform.IPhonePlayer: return _e_os_t.ios;
                case RuntimePlatform.WebGLPlayer: return _e_os_t.web;
            }
            return _e_os_t.pc;
        }

        /// <summary>Client id of this device: its unique identifier.</summary>
        public static string GetDeviceCID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>Id of this install: a GUID made once and kept in PlayerPrefs.</summary>
        public static string GetDeviceSCID()
        {
            string key = GetPlayerPrevHead() + "DEVICE_SCID";
            string id = PlayerPrefs.GetString(key, string.Empty);
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString(key, id);
                PlayerPrefs.Save();
            }
            return id;
        }

        /// <summary>A folder under the persistent data path (made when missing), or a file in it.</summary>
        public static string GetPersistentDataPath(string folder_, string file_ = null)
        {
            string dir = Path.Combine(Application.persistentDataPath, folder_ ?? string.Empty).Replace("\\", "/");
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            return string.IsNullOrEmpty(file_) ? dir : dir + "/" + file_;
        }

        public static Sprite GetNationFlag(string country_)
        {
            if (string.IsNullOrEmpty(country_)) return null;
            return SpriteAtlasUGUIManager.Instance.GetFlagSprite(country_);
        }

        public static bool IsCustomAvatarImage(string image_) => !string.IsNullOrEmpty(image_) && image_.StartsWith("custom_", StringComparison.OrdinalIgnoreCase);

        public static bool IsNftAvatarImage(string image_) => !string.IsNullOrEmpty(image_) && image_.StartsWith("nft_", StringComparison.OrdinalIgnoreCase);

        public static bool IsRALVERELBrand(string brand_) => string.Equals(brand_, "RALVEREL", StringComparison.OrdinalIgnoreCase);

        public static bool IsAmazonBrand(string brand_) => string.Equals(brand_, "amazon", StringComparison.OrdinalIgnoreCase);

        public static bool IsLuxonpayBrand(string brand_) => string.Equals(brand_, "luxonpay", StringComparison.OrdinalIgnoreCase);

        /// <summary>Query value for the PC web shop: the account and the popup's purchase settings.</summary>
        public static string GetPCShopReqUrl(HSVariant param_)
        {
            var account = FSMonoSingleton<AccountManager>.Instance;
            var req = new Dictionary<string, object>
            {
                { "uno", account.GetUserNo() },
                { "uid", account.GetUserID() },
                { "token", account.GetSessionToken() },
                { "platform", (int)GetPlatform() },
                { "lang", (int)LazySingleton<LocalizationService>.Instance.GetLanguageId() },
            };
            if (param_ != null)
            {
                foreach (string key in new[] { "type", "actionType", "membership", "p" })
                    if (param_.IsExistKey(key)) req[key] = param_.GetInt(key);
                foreach (string key in new[] { "isBraintreeOfPsp", "isXsollaOfSbsc", "is_unable_purchase", "isDownReserve" })
                    if (param_.IsExistKey(key)) req[key] = param_.GetBool(key);
                if (param_.IsExistKey("item")) req["item"] = param_.GetString("item");
            }
            return GetUrlValue(Newtonsoft.Json.JsonConvert.SerializeObject(req));
        }

        /// <summary>Opens the store's subscription management page (the web shop on PC).</summary>
        public static void OpenUrlMembershipManagerPage(string product_id_ = "")
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    Application.OpenURL(string.IsNullOrEmpty(product_id_)
                        ? "https://play.google.com/store/account/subscriptions"
                        : $"https://play.google.com/store/account/subscriptions?sku={product_id_}&package={Application.identifier}");
                    break;
                case RuntimePlatform.IPhonePlayer:
                    Application.OpenURL("https://apps.apple.com/account/subscriptions");
                    break;
                default:
                    var panel = new HSVariant();
                    panel.AppendInt("actionType", (int)GetMemberShipBuyPopup.EBtnActionType.ManagePage);
                    Api.OpenBrowser($"{Api.Domains.ExternalWebUrl}/xsolla?value={GetPCShopReqUrl(panel)}");
                    break;
            }
        }

        /// <summary>Sends the user to the app's store page for the update (the Windows player starts its launcher, which updates it), then quits.</summary>
        public static void ProcessUpdate()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    Application.OpenURL($"market://details?id={Application.identifier}");
                    break;
                case RuntimePlatform.IPhonePlayer:
                    Application.OpenURL($"itms-apps://itunes.apple.com/app/{Application.identifier}");
                    break;
                case RuntimePlatform.WindowsPlayer:
                    MultiProcessHelper.StartLauncher();
                    break;
                default:
                    Api.OpenBrowser($"{Api.Domains.ExternalWebUrl}");
                    break;
            }
            App.ApplicationQuit();
        }

        /// <summary>Uploads the packed client logs, tagged with the device and its hash, to the log API.</summary>
        public static void SendClientLog(string device_id_, string guid_, string text_)
        {
            string logs = string.Empty;
            if (LazySingleton<LogWriter>.Instance.TryCompressLogs(out MemoryStream ms) && ms != null)
                using (ms) logs = Convert.ToBase64String(ms.ToArray());
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                { "device_id", device_id_ }, { "guid", guid_ }, { "text", text_ }, { "logs", logs }
            });
            _ = Api.ClientLog.SendLog.PostAsync(FSMonoSingleton<AccountManager>.Instance.GetUserNo().ToString(_inv), json, 1);
        }

        const string BraintreeNoticeKey = "BraintreeNotice_Date";

        /// <summary>The Braintree notice shows at most once a day.</summary>
        public static bool BraintreeNotice_IsShow()
        {
            return PlayerPrefs.GetString(GetPlayerPrevHead() + BraintreeNoticeKey, string.Empty) != DateTime.Now.ToString("yyyyMMdd", _inv);
        }

        public static void BraintreeNotice_SavePrayerPrefStr()
        {
            PlayerPrefs.SetString(GetPlayerPrevHead() + BraintreeNoticeKey, DateTime.Now.ToString("yyyyMMdd", _inv));
            PlayerPrefs.Save();
        }
        #endregion
    }
}
