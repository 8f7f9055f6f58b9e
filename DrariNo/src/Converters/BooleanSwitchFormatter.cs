/*
 * Turns a bool into the localized SwitchOn or SwitchOff text. Both strings are read once per
 * converter instance, and any value other than true shows the off text.
 */
using System;
using System.Globalization;
using DrariNo.Localization;

namespace DrariNo.Converters;

public class BooleanSwitchFormatter : IValueConverter
{
    readonly string _trueValue = AppResources.ResourceManager.GetString("SwitchOn");
    readonly string _falseValue = AppResources.ResourceManager.GetString("SwitchOff");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true ? _trueValue : _falseValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
