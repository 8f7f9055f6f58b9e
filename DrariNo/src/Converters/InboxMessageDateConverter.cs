/*
 * Turns a message timestamp into a relative label: minutes under an hour, hours under a day,
 * "yesterday" for the previous calendar date, and otherwise a full en-US date and time.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class InboxMessageDateConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is DateTime dt)
        {
            // Minutes are truncated, and a future timestamp gives a negative count that falls into
            // the minutes branch.
            var timeDiff = (int)(DateTime.Now - dt).TotalMinutes;

            if (timeDiff < 60)
            {
                // display mins ago
                return timeDiff + " min ago";
            }
            else if (timeDiff >= 60 && timeDiff < 120)
            {
                // display 1 hour ago
                return "1 hour ago";
            }
            else if (timeDiff < 1440)
            {
                // Integer division truncates, so 150 minutes shows "2 hours ago".
                return (timeDiff / 60).ToString() + " hours ago";
            }
            else if (((DateTime)value).Date == DateTime.Today.AddDays(-1)) // if it was a day ago
            {
                return "yesterday";
            }
            else
            {
                // This is reached for anything over a day old that is not dated yesterday, for
                // example a message sent two days back just after midnight.
                return ((DateTime)value).ToString("dddd, MMMM d • hh:mm tt", new CultureInfo("en-US"));
            }
        }
        // Non-DateTime input yields an empty string.
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
