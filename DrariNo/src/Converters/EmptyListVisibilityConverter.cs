/*
 * Reports whether a bound collection has any items. A bool parameter, or the text "true" in any
 * case, inverts the result, so one converter can show either content or an empty-state view.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace DrariNo.Converters;

public class EmptyListVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null or non-enumerable input counts as empty.
        bool result = false;
        bool invert = false;
        if (value is IEnumerable enumerable)
        {
            // Any stops at the first element, so large collections are not fully enumerated.
            result = enumerable.Cast<object>().Any();
        }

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
