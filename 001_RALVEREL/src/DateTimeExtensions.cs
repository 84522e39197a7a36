using System;

/// <summary>Day-level comparisons used by the date picker.</summary>
public static class DateTimeExtensions
{
    public static DateTime Min(this DateTime a_, DateTime b_) => a_ <= b_ ? a_ : b_;

    public static DateTime Max(this DateTime a_, DateTime b_) => a_ >= b_ ? a_ : b_;

    public static bool IsToday(this DateTime date_) => date_.Date == DateTime.Today;

    /// <summary>True when the day is the same as that of any of the others.</summary>
    public static bool SameAny(this DateTime date_, params DateTime[] others_)
    {
        if (others_ == null) return false;
        foreach (var o in others_)
            if (o.Date == date_.Date) return true;
        return false;
    }

    /// <summary>True when the day lies within the range, both ends included.</summary>
    public static bool IncludeIn(this DateTime date_, Range<DateTime> range_)
    {
        return date_.Date >= range_.From.Date && date_.Date <= range_.To.Date;
    }
}
