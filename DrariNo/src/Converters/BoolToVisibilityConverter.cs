using System.Globalization;

namespace DrariNo.Converters;

/// <summary>
/// A view's visibility from a flag: visible only for true (MAUI's visibility is IsVisible, a bool).
/// </summary>
public class BoolToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true;
    }
}
