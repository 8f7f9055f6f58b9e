/*
 * Chooses a background color from a bool. True looks up the SelectedBackgroundColor resource and
 * false the White resource, and each has a built-in fallback color if the app resources lack the
 * key.
 */
using System;
using System.Globalization;
using DrariNo.Helpers;

namespace DrariNo.Converters;

public class BoolToColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool isSelected)
        {
            return isSelected
                ? ResourceHelper.GetResource("SelectedBackgroundColor", Color.FromArgb("#FAF9F6"))
                : ResourceHelper.GetResource("White", Colors.White);
        }
        // Null or non-bool input gets the unselected color.
        return ResourceHelper.GetResource("White", Colors.White);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
