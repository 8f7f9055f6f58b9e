/*
 * Formats a phone number given as a string, int or long. Ten digits get a +1 prefix, and eleven
 * digits use their first digit as the country code.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

class PhoneNumberFormatter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        string result = string.Empty;
        string digits = string.Empty;

        if (value is string)
        {
            digits = value as string;
        }
        else if (value is int)
        {
            digits = ((int)value).ToString();
        }
        else if (value is long)
        {
            digits = ((long)value).ToString();
        }

        // For example, 5551234567 becomes +1 (555) 123-4567.
        if (digits.Length == 10)
        {
            result = string.Format("+1 ({0}) {1}-{2}", digits.Substring(0, 3), digits.Substring(3, 3), digits.Substring(6, 4));
        }
        else if (digits.Length == 11)
        {
            // For example, 15551234567 becomes +1 (555) 123-4567.
            result = string.Format("+{0} ({1}) {2}-{3}", digits.Substring(0, 1), digits.Substring(1, 3), digits.Substring(4, 3), digits.Substring(7, 4));
        }

        // Any other length, or any other type, yields an empty string; the characters are not
        // checked to be digits.
        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
