/*
 * Returns the background hex string #FFFFFF when the bound bool is false and #C8102E when it is
 * true. The cast throws on null or non-bool input.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class MyInterestsStyleConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (bool)value == false ? "#FFFFFF" : "#C8102E";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
