using System.Globalization;

namespace DrariNo.Converters;

/// <summary>
/// True when a property of the bound object has the value the parameter names, written
/// "Property=Value" or "Property=Type.Value" (e.g. "SearchState=SearchState.History"); the value is
/// compared by name, so enum values match by their name.
/// </summary>
public class CheckPropertyConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var check = parameter as string;
        var equals = check?.IndexOf('=') ?? -1;
        if (value == null || equals < 1)
        {
            return false;
        }

        var propertyName = check[..equals].Trim();
        var expected = check[(equals + 1)..].Trim();
        expected = expected[(expected.LastIndexOf('.') + 1)..];
        var actual = value.GetType().GetProperty(propertyName)?.GetValue(value);
        return string.Equals(actual?.ToString(), expected, StringComparison.OrdinalIgnoreCase);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
