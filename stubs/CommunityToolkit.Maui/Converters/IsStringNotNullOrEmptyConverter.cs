// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

/// <summary>True when the bound string has at least one character.</summary>
public class IsStringNotNullOrEmptyConverter : BaseConverterOneWay<string?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }

    public override bool ConvertFrom(string? value, CultureInfo? culture) => !string.IsNullOrEmpty(value);
}
