using System;
using System.Globalization;

/// <summary>
/// Converts fact texts and table cells. Null, DBNull and text that is not a number or a flag give
/// the type's empty value ("", 0, false) instead of an error, so a rule can compare whatever the
/// filing holds. Numbers are read in the invariant culture, as XBRL writes them.
/// </summary>
internal static class ValueConverter
{
    private const NumberStyles NumberText = NumberStyles.Float | NumberStyles.AllowThousands;

    public static string ToStr(object value)
    {
        if (value == null || value is DBNull)
        {
            return string.Empty;
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A flag is true for a true cell and for the XBRL boolean texts "true" and "1".
    /// </summary>
    public static bool ToBool(object value)
    {
        if (value is bool)
        {
            return (bool)value;
        }
        string text = ToStr(value).Trim();
        return text == "1" || text.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
    }

    public static double ToDouble(object value)
    {
        if (value is double)
        {
            return (double)value;
        }
        double number;
        return double.TryParse(ToStr(value).Trim(), NumberText, CultureInfo.InvariantCulture, out number) ? number : 0d;
    }

    public static decimal ToDecimal(object value)
    {
        decimal number;
        return decimal.TryParse(ToStr(value).Trim(), NumberText, CultureInfo.InvariantCulture, out number) ? number : 0m;
    }

    public static int ToInt(object value)
    {
        int number;
        return int.TryParse(ToStr(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
    }

    /// <summary>
    /// The XBRL date text (yyyy-MM-dd) that PeriodInfo.SetInstant takes.
    /// </summary>
    public static string ToDateText(DateTime date)
    {
        return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// True for a blank cell: null, DBNull, empty or white space only.
    /// </summary>
    public static bool IsBlank(object value)
    {
        return ToStr(value).Trim().Length == 0;
    }

    /// <summary>
    /// True for an empty cell: null, DBNull or empty text. White space counts as a value here.
    /// </summary>
    public static bool IsEmpty(object value)
    {
        return ToStr(value).Length == 0;
    }
}
