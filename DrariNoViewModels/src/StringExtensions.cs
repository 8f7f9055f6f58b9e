using System.Globalization;

namespace DrariNo.ViewModels.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// "123 MAIN ST" becomes "123 Main St": every word is lowered, then its first letter raised.
    /// Null stays null.
    /// </summary>
    public static string ToTitleCase(this string value)
    {
        return value == null ? null : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower(CultureInfo.CurrentCulture));
    }
}
