/*
 * Tests whether the bound SearchStates value matches the parameter. The parameter may be one enum
 * value, its name as a string in any case, or an array of states.
 */
using System;
using System.Globalization;
using System.Linq;
using DrariNo.ViewModels.Search;

namespace DrariNo.Converters.Search
{
    class SearchStateVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SearchStates state)
            {
                if (parameter is SearchStates parameterEnum)
                {
                    return state == parameterEnum;
                }
                else if (parameter is string parameterString)
                {
                    // Compares the enum's name, so XAML can pass the state as plain text without
                    // referencing the enum type.
                    return state.ToString().Equals(parameterString, StringComparison.CurrentCultureIgnoreCase);
                }
                else if (parameter is SearchStates[] parameterArray)
                {
                    // An array parameter lets one element stay visible across several states.
                    return parameterArray.Contains(state);
                }
            }

            // A non-state value, or a parameter of any other type, yields false.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
