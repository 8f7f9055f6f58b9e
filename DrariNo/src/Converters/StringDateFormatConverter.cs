/*
 * Reformats a date held as a string, using the parameter as the output format string.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class StringDateFormatConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Parsing uses the current culture, and unparseable, null or non-string input gives an
        // empty string.
        if(DateTime.TryParse(value as string, out DateTime date))
            return date.ToString(parameter as string, CultureInfo.InvariantCulture);
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
