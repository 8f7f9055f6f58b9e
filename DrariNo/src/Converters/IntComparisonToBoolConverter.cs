/*
 * Compares a bound int with the Threshold property, using the comparison operator passed as the
 * parameter, and returns the bool result.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class IntComparisonToBoolConverter : IValueConverter
{
    /// <summary>
    /// Set where the converter is declared; it defaults to 0.
    /// </summary>
    public int Threshold { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {		
        if (value is int correctVal && parameter is string operation)
        {
            switch (operation)
            {
                case "<":
                    return (correctVal < Threshold);
                case ">":
                    return (correctVal > Threshold);
                case "<=":
                    return (correctVal <= Threshold);
                case ">=":
                    // With Threshold 3 and the parameter ">=", a value of 3 gives true.
                    return (correctVal >= Threshold);
                default:
                    // An unsupported operator such as "==" throws, whereas a non-int value or a
                    // non-string parameter just gives false.
                    throw new ArgumentException("Invalid comparison operator.");
            }
        }

        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
