using System;
using System.Globalization;
using DrariNo.ViewModels;

namespace DrariNo.Converters;

public class InboxEndDateConverter : IValueConverter
{
    /// <summary>
    /// Builds the inbox expiry label from a DateTime; null gives an empty string.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            DateTime todaysDate = DateTime.Now;
            if (value == null)
            {
                return "";
            }
            else
            {
                // Coupons are set to expire at midnight (the beginning of each day)
                if ((DateTime)value <= todaysDate) // if it is the past, Expired
                {
                    return "Expired";
                }
                else if (((DateTime)value).Date == todaysDate.Date) // if its expiry is this same day, expiring today
                {
                    return "Expires today!";
                }
                else if (((DateTime)value).Date == DateTime.Today.AddDays(1)) // if its expiry is one day from now, expiring tomorrow
                {
                    return "Expires tomorrow!";
                }
                else // any other day
                {
                    // Later dates use the en-US weekday and month/day, e.g. a future Friday March
                    // 7 gives "Expires Friday 3/07!".
                    return "Expires " + ((DateTime)value).ToString("dddd M/dd", CultureInfo.GetCultureInfo("en-US")) + "!";
                }
            }
        }
        catch (Exception e)
        {
            // A value that is not a DateTime fails the cast and lands here, returning an empty
            // string.
            e.TrackError();
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
