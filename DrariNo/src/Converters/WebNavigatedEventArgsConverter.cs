/*
 * Passes a WebNavigatedEventArgs through unchanged as an object, using the toolkit's one-way
 * converter base; null stays null.
 */
using System.Globalization;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Controls;

namespace DrariNo.Converters;

public class WebNavigatedEventArgsConverter : BaseConverterOneWay<WebNavigatedEventArgs, object>
{
    public override object DefaultConvertReturnValue { get; set; }

    public override object ConvertFrom(WebNavigatedEventArgs value, CultureInfo culture = null)
        => value is null ? null : value;
}
