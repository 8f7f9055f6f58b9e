// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

/// <summary>True when the bound value is not null.</summary>
public class IsNotNullConverter : BaseConverterOneWay<object?, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }

    public override bool ConvertFrom(object? value, CultureInfo? culture) => value is not null;
}
