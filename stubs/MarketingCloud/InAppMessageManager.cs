// Stand-in for the Salesforce Marketing Cloud MobilePush SDK, which the registry here does not serve: only the members DrariNo uses.
namespace MarketingCloud;

/// <summary>A message shown over the app; Url, if any, is where its button leads.</summary>
public sealed record InAppMessage(string Id, string Title, string? Body, string? ButtonText, string? Url);

/// <summary>
/// The in-app messages sent to this app. Showing one puts it on screen (Displayed) until it is
/// closed; the phone's status bar takes StatusBarColor while one shows.
/// </summary>
public sealed class InAppMessageManager
{
    readonly IReadOnlyList<InAppMessage> _messages;
    readonly List<InAppMessage> _shown = new();

    internal InAppMessageManager(IReadOnlyList<InAppMessage> messages) => _messages = messages;

    public IReadOnlyList<InAppMessage> Messages => _messages;

    /// <summary>The message on screen, or null.</summary>
    public InAppMessage? Displayed { get; private set; }

    /// <summary>Every message shown so far, in order.</summary>
    public IReadOnlyList<InAppMessage> Shown
    {
        get { lock (_shown) return _shown.ToList(); }
    }

    /// <summary>The status bar colour (an ARGB int) used while a message shows.</summary>
    public int? StatusBarColor { get; private set; }

    /// <summary>Raised with the message after it was put on screen.</summary>
    public event EventHandler<InAppMessage>? MessageShown;

    /// <summary>Shows the message with that id; false when there is none.</summary>
    public bool ShowMessage(string messageId)
    {
        var message = _messages.FirstOrDefault(candidate => candidate.Id == messageId);
        if (message is null)
        {
            return false;
        }

        lock (_shown)
        {
            _shown.Add(message);
            Displayed = message;
        }

        MessageShown?.Invoke(this, message);
        return true;
    }

    /// <summary>Takes the displayed message off the screen.</summary>
    public void CloseMessage() => Displayed = null;

    public void SetStatusBarColor(int color) => StatusBarColor = color;
}
