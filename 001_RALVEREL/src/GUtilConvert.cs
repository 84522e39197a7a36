/*
 * Parses and formats numbers with the invariant culture, so results don't depend on device locale.
 */
using System;
using System.Globalization;

namespace RALVEREL
{
public class GUtilConvert
{
    public static double ToDouble(string value_)
    {
        if (string.IsNullOrEmpty(value_)) return 0.0;
        return Convert.ToDouble(value_, CultureInfo.InvariantCulture);
    }

    public static string ToString(decimal value_)
    {
        // Whole values get grouping: 1234m gives "1,234" and 1234.5m gives "1234.5".
        if (value_ == (long)value_)
            return value_.ToString("#,0", CultureInfo.InvariantCulture);
        return value_.ToString(CultureInfo.InvariantCulture);
    }
}
}
