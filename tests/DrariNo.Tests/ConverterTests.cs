/*
 * Calls two value converters directly, with no page. The inbox end-date converter is checked with
 * times from now, and the search-text converter with a phrase where one term occurs twice in
 * different cases.
 */
using DrariNo.Converters;

namespace DrariNo.Tests;

/// <summary>
/// The converters' rules the pages rest on: the inbox's expiry text and the search's bolded matches.
/// </summary>
public class ConverterTests
{
    [Fact]
    public void InboxEndDateSaysExpiredTodayTomorrowOrTheDay()
    {
        var converter = new InboxEndDateConverter();
        // Passes a null parameter and culture, so the converter must not depend on either.
        string Say(object value) => (string)converter.Convert(value, typeof(string), null, null);

        // A time one minute in the past already counts as expired.
        Assert.Equal("Expired", Say(DateTime.Now.AddMinutes(-1)));
        // Noon tomorrow gives the tomorrow text, not a weekday.
        Assert.Equal("Expires tomorrow!", Say(DateTime.Today.AddDays(1).AddHours(12)));
        var later = DateTime.Today.AddDays(5);
        Assert.Equal($"Expires {later.ToString("dddd M/dd", System.Globalization.CultureInfo.GetCultureInfo("en-US"))}!", Say(later));
        // A null value gives an empty string, not null.
        Assert.Equal("", Say(null));
    }

    [Fact]
    public void SearchTextBoldsEveryMatchKeepingItsCase()
    {
        var converter = new SearchTextToFormattedStringConverter();

        // The values are the text and then the search term. Both "Milk" and "MILK" match "milk",
        // and each keeps its own case in its span.
        var text = (FormattedString)converter.Convert(new object[] { "Milk and MILK bread", "milk" }, typeof(FormattedString), null, null);

        Assert.Equal(new[] { "Milk", " and ", "MILK", " bread" }, text.Spans.Select(s => s.Text));
        Assert.Equal(new[] { true, false, true, false }, text.Spans.Select(s => s.FontAttributes == FontAttributes.Bold));
    }
}
