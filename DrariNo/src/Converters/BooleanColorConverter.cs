/*
 * Returns TrueColor when the bound value is a boxed true, and FalseColor for false, null or any
 * other value. Both colors are set as properties where the converter is declared.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class BooleanColorConverter : IValueConverter
{
    public Color TrueColor { get; set; }

    public Color FalseColor { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true ? TrueColor : FalseColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
