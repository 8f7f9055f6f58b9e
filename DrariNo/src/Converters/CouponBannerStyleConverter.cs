/*
 * Builds a coupon expiry banner from the expiry date. It returns either the banner text or, by
 * default, whether any banner should show.
 */
using System;
using DrariNo.Localization;
using System.Globalization;

namespace DrariNo.Converters;

public class CouponBannerStyleConverter : IValueConverter
{
    readonly string _expiresTodayValue = AppResources.ResourceManager.GetString("ExpiresToday");
    readonly string _oneDayLeftValue = AppResources.ResourceManager.GetString("OneDayLeft");
    readonly string _multipleDaysLeftValue = AppResources.ResourceManager.GetString("DaysLeft");

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        int days;
        // Null is treated as now, which truncates to zero days left and so gives the expires-today
        // text.
        DateTime expiryDate = value == null ? DateTime.Now : System.Convert.ToDateTime(value).Date;
        TimeSpan diffResult = expiryDate - DateTime.Today;
        // Whole days are truncated, so an expiry three days ahead gives 3 and the text "3"
        // followed by the DaysLeft string. Past dates give negative counts and no banner.
        days = (int)diffResult.TotalDays;
        
        string bannerText = days switch
        {
            0 => _expiresTodayValue ?? string.Empty,
            1 => _oneDayLeftValue ?? string.Empty,
            >= 2 when days <= 7 => days + (_multipleDaysLeftValue ?? string.Empty),
            _ => string.Empty
        };

        // With the parameter "Text" the string is returned. Any other parameter yields true only
        // when the text is non-empty, so days 2 to 7 always show a banner.
        return parameter as string == "Text" ? bannerText : !string.IsNullOrEmpty(bannerText);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
