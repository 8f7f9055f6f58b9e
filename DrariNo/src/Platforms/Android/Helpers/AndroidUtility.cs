using System;
using DrariNo.ViewModels;

namespace DrariNo.Platforms.Android.Helpers
{
    public static class AndroidUtility
    {
        /// <summary>
        /// Returns null for a null date or any conversion error.
        /// </summary>
        public static DateTime? ConvertJavaDateToDateTime(Java.Util.Date date)
        {
            try
            {
                if (date is not null)
                {
                    // Java Date counts milliseconds since the Unix epoch
                    var dateInMilliseconds = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // Integer division drops milliseconds, so 1500 ms becomes 1 s.
                    long seconds = date.Time / 1000;

                    // Create a DateTime object and convert it to LocalTime
                    DateTime d = dateInMilliseconds.AddSeconds(seconds);
                    // The result is local time, e.g. Time 0 gives the epoch moved to the device's
                    // offset.
                    return d.ToLocalTime();
                }

            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            return null;
        }
    }
}
