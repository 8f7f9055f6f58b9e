/*
 * Picks a hex text color for a transaction: #24125f for positive EarnedPoints, and #c8102e for
 * zero or negative.
 */
using System;
using System.Globalization;
using DrariNo.Models.More;

namespace DrariNo.Converters;

public class PointsTextColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not TransactionWithPoints transactionCollection)
        {
            // Any other input gets a transparent Color object rather than a string.
            return Color.FromArgb("#00FFFFFF");
        }
        // The chosen color is also written to the transaction's PtsTextColor, so conversion
        // changes the bound model.
        transactionCollection.PtsTextColor = transactionCollection.EarnedPoints > 0 ? "#24125f" : "#c8102e";
        return transactionCollection.PtsTextColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
