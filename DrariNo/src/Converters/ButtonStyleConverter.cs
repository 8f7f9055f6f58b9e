/*
 * Maps a bool to an opacity: 1 for true and 0.5 for false.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class ButtonStyleConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The unboxing cast throws on null or non-bool input.
        return (bool)value == true ? 1 : 0.5;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
