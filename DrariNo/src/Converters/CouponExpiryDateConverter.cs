/*
 * Shows a date as a two-digit month and day, so March 5 becomes 03/05. The invariant culture keeps
 * the separator the same whatever the device locale.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class CouponExpiryDateConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Dates are formatted as MM/dd; anything else returns empty.
        return ((value as DateTime?)?.ToString("MM/dd", CultureInfo.InvariantCulture)) ?? string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
