/*
 * Splits text into spans so that every case-insensitive occurrence of the search query is bold.
 * The first bound value is the text and the second is the query.
 */
using System;
using System.Globalization;

namespace DrariNo.Converters;

public class SearchTextToFormattedStringConverter : IMultiValueConverter
{
    public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
    {
        string text = value[0] as string;
        string query = value[1] as string;

        // Without a text or a query, everything goes into one plain span.
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(query))
            return new FormattedString { Spans = { new Span { Text = text } } };

        var result = new FormattedString();
        int startIndex = 0;

        // The loop stops once a match ends exactly at the end of the text, so no empty trailing
        // span is added.
        while (startIndex < text.Length)
        {
            // For the text "Apple pie apple" and the query "apple", this yields a bold "Apple", a
            // plain " pie " and a bold "apple".
            int matchIndex = text.IndexOf(query, startIndex, StringComparison.OrdinalIgnoreCase);
            if (matchIndex == -1)
            {
                result.Spans.Add(new Span { Text = text[startIndex..] });
                break;
            }

            if (matchIndex > startIndex)
            {
                result.Spans.Add(new Span { Text = text[startIndex..matchIndex] });
            }

            // The bold slice keeps the text's own casing. Moving past the whole match means
            // overlapping occurrences are not bolded twice.
            result.Spans.Add(new Span { Text = text.Substring(matchIndex, query.Length), FontAttributes = FontAttributes.Bold });
            startIndex = matchIndex + query.Length;
        }

        return result;
    }

    public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
    {
        return new object[] { Binding.DoNothing };
    }
}
