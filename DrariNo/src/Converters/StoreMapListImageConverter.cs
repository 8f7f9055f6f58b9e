/*
 * Chooses the toggle icon for the store screen: the map-view icon when the bound bool is false,
 * and otherwise the list-view icon.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class StoreMapListImageConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is bool isListView)
        {
            if (!isListView)
                return "icon_store_mapview.png";
        }

        // True, null and non-bool values all get the list-view icon.
        return "icon_store_listview.png";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }
}
