// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using System.Globalization;

namespace CommunityToolkit.Maui.Converters;

/// <summary>Turns true into false and false into true, both ways.</summary>
public class InvertedBoolConverter : BaseConverter<bool, bool>
{
    public override bool DefaultConvertReturnValue { get; set; }

    public override bool DefaultConvertBackReturnValue { get; set; }

    public override bool ConvertFrom(bool value, CultureInfo? culture) => !value;

    public override bool ConvertBackTo(bool value, CultureInfo? culture) => !value;
}
