/*
 * Builds the expiry line for a points transaction by joining its Expires text, the localized
 * PointsHistoryPageAt text and its TransDetails.
 */
using System;
using System.Globalization;
using DrariNo.Models.More;

namespace DrariNo.Converters.More;

public class ExpirationFormatter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Both parts must be non-empty. Otherwise, or for any other value type, the result is an
        // empty string.
        if (value is TransactionWithPoints transactionWithPoints && 
            !string.IsNullOrEmpty(transactionWithPoints.Expires) &&
            !string.IsNullOrEmpty(transactionWithPoints.TransDetails))
        {
            var dictionaryValue = Localization.AppResources.PointsHistoryPageAt;
            return transactionWithPoints.Expires + dictionaryValue + transactionWithPoints.TransDetails;
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
