/*
 * Shows the localized Removed label when the bound value is true and Remove otherwise. Both
 * strings are loaded from resources when the converter is created.
 */
using System;
using System.Globalization;
using DrariNo.Localization;

namespace DrariNo.Converters;

public class ClippedSavingsActionConverter : IValueConverter
{
    readonly string _trueValue = AppResources.ResourceManager.GetString("Removed");
    readonly string _falseValue = AppResources.ResourceManager.GetString("Remove");
    
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true ? _trueValue : _falseValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
