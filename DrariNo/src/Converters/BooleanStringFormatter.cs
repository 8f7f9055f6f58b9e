/*
 * Turns a bool into the localized Yes or No text. Both strings are read once per converter
 * instance from the resource manager, and anything that is not true shows No.
 */
using System;
using System.Globalization;
using DrariNo.Localization;

namespace DrariNo.Converters;

public class BooleanStringFormatter : IValueConverter
{
    readonly string _trueValue = AppResources.ResourceManager.GetString("Yes");
    readonly string _falseValue = AppResources.ResourceManager.GetString("No");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is true ? _trueValue : _falseValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
