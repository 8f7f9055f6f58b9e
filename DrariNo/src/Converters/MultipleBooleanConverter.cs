/*
 * Combines several bound values into one bool, using AND by default, or OR when the parameter is
 * "or" in any case.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

class MultipleBooleanConverter : IMultiValueConverter
{
    enum TestStates
    {
        And,
        Or
    }

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        bool result = false;
        TestStates EvaluateState = TestStates.And;
        if (parameter is string strParam)
        {
            if (strParam.ToLower() == "or")
            {
                EvaluateState = TestStates.Or;
            }
        }
        // The starting value is the identity for the chosen operation: true for AND and false for
        // OR. So an empty list yields true under AND and false under OR.
        result = EvaluateState == TestStates.And;
        foreach (object val in values)
        {
            // Non-bool entries, including null, are skipped rather than treated as false, so with
            // AND one unset binding does not force false.
            if (val is bool curVal)
            {
                switch (EvaluateState)
                {
                    case TestStates.And:
                        result &= curVal;
                        break;

                    case TestStates.Or:
                        result |= curVal;
                        break;
                }
            }
        }

        return result;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        // Values only flow one way, from the sources to the target.
        return new object[] { Binding.DoNothing };
    }
}
