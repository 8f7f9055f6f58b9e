/*
 * Tests whether the bound WalletDisplayStates value equals the parameter. The parameter can be
 * given either as the enum value or as its name in any case.
 */
using System;
using System.Globalization;
using DrariNo.ViewModels.Drawers;

namespace DrariNo.Converters.Wallet;

public class WalletDisplayStateConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is WalletDisplayStates state)
        {
            if (parameter is WalletDisplayStates parameterEnum)
            {
                return state == parameterEnum;
            }
            else if (parameter is string parameterString)
            {
                // The name comparison lets XAML pass the state as plain text.
                return state.ToString().Equals(parameterString, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        // Any other value type or parameter type yields false.
        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
