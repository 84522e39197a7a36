using System;
using System.Collections.Generic;
using System.Globalization;
using Localization;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Server and local time. Server times ("sv") are whole seconds since 1970-01-01 UTC.
    /// SVLatency is how many seconds the server clock runs ahead of this client's clock, measured
    /// by Server_Time_RES; conversions asked to apply it ("latency_" true) move a time from one
    /// clock to the other, the others convert the instant as it is.
    /// </summary>
    public static class GlobalTimeManager
    {
        static readonly CultureInfo _inv = CultureInfo.InvariantCulture;
        static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Seconds the server clock is ahead of the client clock.</summary>
        public static int SVLatency { get; set; }

        /// <summary>The time zones a club can pick, in minutes from UTC.</summary>
        public static readonly List<short> TimezoneMinutes = new List<short>
        {
            -720, -660, -600, -570, -540, -480, -420, -360, -300, -240, -210, -180, -120, -60,
            0, 60, 120, 180, 210, 240, 270, 300, 330, 345, 360, 390, 420, 480, 525, 540, 570, 600,
            630, 660, 720, 765, 780, 840,
        };

        #region conversion
        /// <summary>Server seconds to local clock time.</summary>
        public static DateTime ToLocalTime(this long sv_, bool latency_ = false)
        {
            long secs = sv_ - (latency_ ? SVLatency : 0);
            return _epoch.AddSeconds(secs).ToLocalTime();
        }

        /// <summary>
        /// A server time given as text, as the web API sends it: either server seconds or a
        /// UTC date ("yyyy-MM-dd HH:mm:ss"); unreadable text gives the epoch.
        /// </summary>
        public static DateTime ToLocalTime(string sv_, bool latency_ = false)
        {
            if (string.IsNullOrWhiteSpace(sv_)) return ToLocalTime(0L, latency_);
            if (long.TryParse(sv_.Trim(), NumberStyles.Integer, _inv, out long secs)) return ToLocalTime(secs, latency_);
            if (DateTime.TryParse(sv_, _inv, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime utc))
                return ToLocalTime(ToSVTime(utc), latency_);
            return ToLocalTime(0L, latency_);
        }

        /// <summary>Local clock time to server seconds.</summary>
        public static long ToSVTime(DateTime local_, bool latency_ = false)
        {
            DateTime utc = local_.Kind == DateTimeKind.Utc ? local_ : local_.ToUniversalTime();
            long secs = (long)Math.Floor((utc - _epoch).TotalSeconds);
            return secs + (latency_ ? SVLatency : 0);
        }

        /// <summary>Server time as the wall clock of a time zone given in minutes from UTC.</summary>
        public static DateTime ConvertSVToTimezoneTime(long sv_, int timezone_minute_, bool latency_ = false)
        {
            long secs = sv_ - (latency_ ? SVLatency : 0);
            return DateTime.SpecifyKind(_epoch.AddSeconds(secs).AddMinutes(timezone_minute_), DateTimeKind.Unspecified);
        }

        /// <summary>The local clock's now, against which server times turned to local time (ToLocalTime) are measured.</summary>
        static DateTime Now => DateTime.Now;

        public static short GetLocalTimeZoneMinute()
        {
            return (short)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;
        }

        /// <summary>A date range for requests: "yyyy-MM-dd HH:mm:ss" of the local time.</summary>
        public static string ToSVFormatString(DateTime local_)
        {
            return local_.ToString("yyyy-MM-dd HH:mm:ss", _inv);
        }

        public static bool ToDateTime(string text_, out DateTime result_, string format_)
        {
            return DateTime.TryParseExact(text_ ?? string.Empty, format_, _inv, DateTimeStyles.None, out result_);
        }

        /// <summary>
        /// Default times for a new tournament: registration opens at the next half hour and play
        /// starts an hour after it. Both are server seconds; the callers take the start first.
        /// </summary>
        public static void SetInitTime(ref long start_time_, ref long reg_time_)
        {
            DateTime now = DateTime.Now;
            DateTime reg = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, DateTimeKind.Local).AddMinutes(now.Minute < 30 ? 30 : 60);
            reg_time_ = ToSVTime(reg);
            start_time_ = ToSVTime(reg.AddHours(1));
        }
        #endregion

        #region remaining / passed
        /// <summary>Whole seconds from <paramref name="from_"/> to <paramref name="to_"/>, never below 0.</summary>
        public static int GetSVRemainSecs(DateTime from_, DateTime to_)
        {
            double secs = (to_ - from_).TotalSeconds;
            return secs <= 0 ? 0 : (int)Math.Ceiling(secs - 0.0005);
        }

        public static int GetSVPassedSecs(DateTime since_)
        {
            double secs = (Now - since_).TotalSeconds;
            return secs <= 0 ? 0 : (int)secs;
        }

        /// <summary>Local time at which a server timer ends; a missing timer ends now.</summary>
        public static DateTime GetSVDeadLine(gcs_base._s_timer timer_)
        {
            if (timer_ == null) return Now;
            return ToLocalTime(timer_.sv_time_end, true);
        }

        public static DateTime GetSVDeadLine(long sv_time_end_) => ToLocalTime(sv_time_end_, true);

        /// <summary>
        /// Whole seconds left on a server timer, from its end time (a started second counts), at most
        /// its remain_secs (a timer zeroed by the client is over); 0 when over or missing.
        /// </summary>
        public static int GetSVRemainSecsByTimer(gcs_base._s_timer timer_)
        {
            if (timer_ == null) return 0;
            return Math.Min(timer_.remain_secs, GetSVRemainSecs(Now, GetSVDeadLine(timer_)));
        }

        /// <summary>Share of the timer left (0..1) given its deadline and full length.</summary>
        public static float GetRemainPercents(DateTime deadline_, float total_secs_)
        {
            if (total_secs_ <= 0) return 0f;
            float left = (float)(deadline_ - Now).TotalSeconds;
            return Mathf.Clamp01(left / total_secs_);
        }

        public static int ToRemainSecs(DateTime end_) => GetSVRemainSecs(Now, end_);

        public static int ToRemainMins(DateTime end_) => ToRemainSecs(end_) / 60;

        public static int ToRemainHours(DateTime end_) => ToRemainSecs(end_) / 3600;

        public static int ToRemainDays(DateTime end_) => ToRemainSecs(end_) / 86400;

        /// <summary>True when the server time has passed (an expiry reached).</summary>
        public static bool CheckExpireBySv(long expire_sv_)
        {
            return ToLocalTime(expire_sv_, true) <= Now;
        }

        /// <summary>True when a day or more is left until the server time.</summary>
        public static bool IsRemainDays(long sv_, bool latency_ = false)
        {
            return (ToLocalTime(sv_, latency_) - Now).TotalDays >= 1.0;
        }

        public static bool CheckSame_MonthDate(long sv_a_, long sv_b_)
        {
            DateTime a = ToLocalTime(sv_a_, true), b = ToLocalTime(sv_b_, true);
            return a.Year == b.Year && a.Month == b.Month && a.Day == b.Day;
        }
        #endregion

        #region durations
        /// <summary>"HH:mm:ss" of a number of seconds (hours may exceed 24).</summary>
        public static string GetTimeStringHour(long secs_)
        {
            if (secs_ < 0) secs_ = 0;
            return $"{secs_ / 3600:00}:{secs_ % 3600 / 60:00}:{secs_ % 60:00}";
        }

        /// <summary>"mm:ss"; from an hour on "HH:mm:ss" unless hours are not wanted.</summary>
        public static string GetTimeStringMinute(long secs_, bool isHHAvailable = true)
        {
            if (secs_ < 0) secs_ = 0;
            if (isHHAvailable && secs_ >= 3600) return GetTimeStringHour(secs_);
            return $"{secs_ / 60:00}:{secs_ % 60:00}";
        }

        /// <summary>Seconds as words, e.g. "5m 03s", or "1h 05m" from an hour on when allowed.</summary>
        public static string GetTimeStringMinute_str(long secs_, bool isHHAvailable = true)
        {
            if (secs_ < 0) secs_ = 0;
            if (isHHAvailable && secs_ >= 3600) return $"{secs_ / 3600}h {secs_ % 3600 / 60:00}m";
            return $"{secs_ / 60}m {secs_ % 60:00}s";
        }

        public static string GetTimeStringHourMinSec_str(long secs_)
        {
            if (secs_ < 0) secs_ = 0;
            if (secs_ >= 3600) return $"{secs_ / 3600}h {secs_ % 3600 / 60}m {secs_ % 60}s";
            if (secs_ >= 60) return $"{secs_ / 60}m {secs_ % 60}s";
            return $"{secs_}s";
        }

        /// <summary>Whole minutes of a number of seconds.</summary>
        public static string GetTimeStringMin(long secs_)
        {
            return (Math.Max(0, secs_) / 60).ToString(_inv);
        }

        /// <summary>Time passed since a server time as "HH:mm:ss".</summary>
        public static string GetPassedString(long sv_, bool latency_ = false)
        {
            return GetTimeStringHour(GetSVPassedSecs(ToLocalTime(sv_, latency_)));
        }

        /// <summary>
        /// Time left until a server time: "HH:mm:ss" within a day, else the date
        /// (<paramref name="hour_"/> adds the clock time).
        /// </summary>
        public static string GetRemainString(long sv_, bool latency_, bool hour_, bool month_full_name_)
        {
            DateTime t = ToLocalTime(sv_, latency_);
            if ((t - Now).TotalDays < 1.0)
                return GetTimeStringHour(ToRemainSecs(t));
            string fmt = month_full_name_ ? "MMMM dd" : "MMM dd";
            if (hour_) fmt += ", HH:mm";
            return t.ToString(fmt, _inv);
        }
        #endregion

        #region date formats
        public static string ToString_YYMMDDHHMMSS_Dash(DateTime t_) => t_.ToString("yyyy-MM-dd HH:mm:ss", _inv);

        public static string ToString_YYMMDDHHMM_Dash(DateTime t_) => t_.ToString("yyyy-MM-dd HH:mm", _inv);

        public static string ToString_YYMMDD_Dash(DateTime t_) => t_.ToString("yyyy-MM-dd", _inv);

        public static string ToString_MonthFullName_MMYY(DateTime t_) => t_.ToString("MMMM yyyy", _inv);

        public static string ToString_TimeSelect(DateTime t_) => t_.ToString("yyyy-MM-dd HH:mm", _inv);

        /// <summary>"UTC+09:00", "UTC-03:30", "UTC+00:00".</summary>
        public static string ToString_TimeZoneUTC(int minute_)
        {
            string sign = minute_ < 0 ? "-" : "+";
            int abs = Math.Abs(minute_);
            return $"UTC{sign}{abs / 60:00}:{abs % 60:00}";
        }

        /// <summary>Adds " (UTC±hh:mm)" when the zone is not this device's own.</summary>
        public static string AddString_TimeZoneUTCIf(this string text_, int timezone_minute_)
        {
            if (timezone_minute_ == GetLocalTimeZoneMinute()) return text_;
            return $"{text_} ({ToString_TimeZoneUTC(timezone_minute_)})";
        }

        public static string GetTimeString(DateTime t_, bool date_only_ = false)
        {
            return t_.ToString(date_only_ ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm", _inv);
        }

        public static string GetYearMonthDayString(DateTime t_) => t_.ToString("yyyy-MM-dd", _inv);

        public static string GetDayOfWeekstring(DayOfWeek day_) => CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedDayName(day_);

        public static string GetMonthFullNameOfString(int month_)
        {
            if (month_ < 1 || month_ > 12) return string.Empty;
            return CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month_);
        }

        public static string GetTime_ISO8601() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", _inv);

        /// <summary>Chat stamp: the clock time today, else the month and day too.</summary>
        public static string GetTimeStringChat(long sv_)
        {
            DateTime t = ToLocalTime(sv_, true);
            return t.Date == DateTime.Today ? t.ToString("HH:mm", _inv) : t.ToString("MM/dd HH:mm", _inv);
        }

        public static string GetTimeStringTournamentDate(long sv_) => ToLocalTime(sv_, true).ToString("MMM dd, HH:mm", _inv);

        public static string GetTimeStringTournamentStart(long sv_) => ToLocalTime(sv_, true).ToString("MMM dd, yyyy HH:mm", _inv);

        public static string GetTimeStringTournamentResultDate(long sv_) => ToLocalTime(sv_, true).ToString("MMM dd, yyyy", _inv);

        public static string GetTimeStringTournamentResultDate_HourAndMin(long sv_) => ToLocalTime(sv_, true).ToString("HH:mm", _inv);

        public static string GetTimeStringTournamentResultDate_MonthAndDay(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("MMMM dd", _inv);

        public static string GetTimeStringTournamentResultDate_ShortMonthAndDay(long sv_) => ToLocalTime(sv_, true).ToString("MMM dd", _inv);

        public static string GetTimeStringYYMMDDDot_Date(long sv_) => ToLocalTime(sv_, true).ToString("yyyy.MM.dd", _inv);

        public static string GetTimeStringYYMMDDDash_Date(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("yyyy-MM-dd", _inv);

        public static string GetTimeStringMembershipExpireDate(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("yyyy-MM-dd HH:mm", _inv);

        public static string GetTimeStringMembershipExpireDate2(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("MMMM dd, yyyy", _inv);

        public static string GetTimeStringMonthFullName_MMDDYY(long sv_) => ToLocalTime(sv_, true).ToString("MMMM dd, yyyy", _inv);

        public static string GetTimeString_hhmm(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("HH:mm", _inv);

        public static string GetTimeString_hhmmss(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("HH:mm:ss", _inv);

        public static string GetTimeString_monthDD_Years(long sv_) => ToLocalTime(sv_, true).ToString("MMM dd, yyyy", _inv);

        public static string GetTimeString_monthDD_hhmm(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("MMM dd HH:mm", _inv);

        public static string GetTimeString_monthDD_hhmmss(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("MMM dd HH:mm:ss", _inv);

        public static string GetTimeString_monthDD_year_hhmm(long sv_, bool latency_ = false) => ToLocalTime(sv_, latency_).ToString("MMM dd, yyyy HH:mm", _inv);

        /// <summary>A time shown in the event's own zone, with the zone named.</summary>
        public static string GetUTCTimeString_monthDD_hhmm(long sv_, int timezone_minute_)
        {
            return $"{ConvertSVToTimezoneTime(sv_, timezone_minute_).ToString("MMM dd HH:mm", _inv)} ({ToString_TimeZoneUTC(timezone_minute_)})";
        }

        /// <summary>
        /// A live event's start given as text in its own zone ("yyyy-MM-dd HH:mm[:ss]", or server
        /// seconds), with the zone named. A zone of at most 14 counts hours, otherwise minutes.
        /// </summary>
        public static string GetUTCTimeString_monthDD_hhmm(string start_, int time_zone_)
        {
            int minutes = Math.Abs(time_zone_) <= 14 ? time_zone_ * 60 : time_zone_;
            if (long.TryParse((start_ ?? string.Empty).Trim(), NumberStyles.Integer, _inv, out long sv))
                return GetUTCTimeString_monthDD_hhmm(sv, minutes);
            if (DateTime.TryParse(start_ ?? string.Empty, _inv, DateTimeStyles.None, out DateTime t))
                return $"{t.ToString("MMM dd HH:mm", _inv)} ({ToString_TimeZoneUTC(minutes)})";
            return start_ ?? string.Empty;
        }

        public static string GetLiveEventStartDate(long sv_) => ToLocalTime(sv_, true).ToString("MMM dd, yyyy", _inv);
        #endregion
    }
}
