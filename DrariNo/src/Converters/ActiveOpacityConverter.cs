/*
 * Maps a bound bool to an opacity: true dims to 0.5, while false or null gives full opacity 1.0.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class ActiveOpacityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return 1d;
        }

        if (value is bool val)
        {
            return (val) ? 0.5 : 1d;
        }
        else
        {
            // Non-bool values throw instead of falling back to an opacity.
            throw new InvalidOperationException("The value must be of type boolean.");
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
