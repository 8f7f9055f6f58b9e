/*
 * Title-cases a bound string with the ToTitleCase extension, and passes any other value through
 * unchanged.
 */
using System;
using DrariNo.ViewModels.Extensions;
using System.Globalization;

namespace DrariNo.Converters;

public class StringToTitleCaseConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string str)
        {
            return str.ToString().ToTitleCase();
        }

        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Two-way bindings write the target's text back without changing it.
        return value;
    }
}
