/*
 * Chooses the filter icon name: the active icon when a filter value is bound, and the plain icon
 * when the value is null.
 */
using System;
using System.Globalization;
using DrariNo.ViewModels.Search;

namespace DrariNo.Converters.Search
{
    class SearchFilterIconConverter : IValueConverter
    {
        const string _filtter_off = "icon_sliders_color";
        const string _filtter_on = "icon_sliders_active";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
           // Any non-null value counts as active, even false or an empty collection.
           if(value != null)
                return _filtter_on;
           return _filtter_off;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
