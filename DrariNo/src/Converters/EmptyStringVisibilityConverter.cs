/*
 * Reports whether the bound value is a non-empty string. The result is inverted when the parameter
 * is true or the text "true" in any case.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class EmptyStringVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null and non-string values count as empty, so with inversion they yield true.
        bool result = value is string valueStr && !string.IsNullOrEmpty(valueStr);
        bool invert = false;

        if (parameter is bool param)
        {
            invert = param;
        }
        else if (parameter is string strParam)
        {
            invert = strParam.Equals("true", StringComparison.CurrentCultureIgnoreCase);
        }

        if (invert)
        {
            result = !result;
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
