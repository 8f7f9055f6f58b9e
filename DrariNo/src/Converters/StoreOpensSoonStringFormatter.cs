/*
 * Shows the localized StoreOpensSoon text when the bound bool is true and nothing otherwise. The
 * string is read once, when the converter is created.
 */
using System;
using System.Globalization;
using DrariNo.Localization;

namespace DrariNo.Converters;

public class StoreOpensSoonStringFormatter : IValueConverter
{
    readonly string _openSoonValue = AppResources.ResourceManager.GetString("StoreOpensSoon");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool opensSoon)
        {
            return opensSoon ? _openSoonValue : string.Empty;
        }

        // Null or non-bool input also gives an empty string.
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
