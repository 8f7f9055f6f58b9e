using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.MobilePush;

/// <summary>
/// A marketing inbox message; ActionUrl is the deep link opened when it is tapped.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class InboxNotification
{
    public string Subject { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public string MediaUrl { get; set; }

    public string ActionUrl { get; set; }

    public DateTime ReceivedDate { get; set; }

    public DateTime? EndDate { get; set; }
}
