/*
 * Chooses a section header action label: "See all" when the bound bool is true, and otherwise the
 * Title set on the converter.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class SectionHeaderActionTitleConverter : IValueConverter
{
    public string Title { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool movable)
        {
            return movable ? "See all" : Title;
        }

        // Non-bool values leave the target unchanged.
        return Binding.DoNothing;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
