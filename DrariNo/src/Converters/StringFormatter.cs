/*
 * Treats the bound string as a composite format and fills its placeholders from the parameter,
 * which may be one string or a string array.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class StringFormatter : IValueConverter
{

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string)
        {
            string val = value as string;
            if (parameter is string strValue)
            {
                return string.Format(val, strValue);
            }
            else if (parameter is string[] arrValue)
            {
                // The array fills {0}, {1} and so on in order, so "{0} of {1}" with "2" and "5"
                // gives "2 of 5".
                return string.Format(val, arrValue);
            }
            else
            {
                return value;
            }
        }
        else
        {
            // Non-string values become empty.
            return string.Empty;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Only one-way bindings can use this converter.
        throw new NotSupportedException();
    }
}
