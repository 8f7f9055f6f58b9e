/*
 * Returns the text color hex string #3C3C3B when the bound bool is false and #FFFFFF when it is
 * true. The cast throws on null or non-bool input.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class MyInterestsStyleTextConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return (bool)value == false ? "#3C3C3B" : "#FFFFFF";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
