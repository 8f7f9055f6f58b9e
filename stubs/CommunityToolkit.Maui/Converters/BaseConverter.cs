// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using System.Globalization;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Converters;

/// <summary>
/// A converter that only converts from TFrom to TTo. A value that is not a TFrom gives
/// DefaultConvertReturnValue; converting back is not supported.
/// </summary>
public abstract class BaseConverterOneWay<TFrom, TTo> : IValueConverter
{
    public abstract TTo DefaultConvertReturnValue { get; set; }

    public abstract TTo ConvertFrom(TFrom value, CultureInfo? culture);

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is TFrom from)
        {
            return ConvertFrom(from, culture);
        }

        // A null value still reaches ConvertFrom when TFrom accepts null.
        if (value is null && default(TFrom) is null)
        {
            return ConvertFrom(default!, culture);
        }

        return DefaultConvertReturnValue;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException($"{GetType().Name} converts one way only.");
}

/// <summary>
/// A converter both ways between TFrom and TTo.
/// </summary>
public abstract class BaseConverter<TFrom, TTo> : BaseConverterOneWay<TFrom, TTo>, IValueConverter
{
    public abstract TFrom DefaultConvertBackReturnValue { get; set; }

    public abstract TFrom ConvertBackTo(TTo value, CultureInfo? culture);

    object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is TTo to ? ConvertBackTo(to, culture) : DefaultConvertBackReturnValue;
}
