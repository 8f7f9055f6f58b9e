// Stand-in for the Salesforce Marketing Cloud MobilePush SDK, which the registry here does not serve: only the members DrariNo uses.
using System.Text.Json;

namespace MarketingCloud;

/// <summary>
/// The SDK's entry point. There is no Marketing Cloud here: the messages the marketers sent are
/// seeded from messages.json (inbox messages for everyone or for one contact key, and in-app
/// messages) and kept in memory with what the device did to them.
/// </summary>
public sealed class MarketingCloudSdk
{
    MarketingCloudSdk()
    {
        var seed = Load();
        RegistrationManager = new RegistrationManager();
        InboxMessageManager = new InboxMessageManager(RegistrationManager, seed.Inbox ?? []);
        InAppMessageManager = new InAppMessageManager(seed.InApp ?? []);
        PushMessageManager = new PushMessageManager();
    }

    public static MarketingCloudSdk Instance { get; private set; } = new();

    public RegistrationManager RegistrationManager { get; }

    public InboxMessageManager InboxMessageManager { get; }

    public InAppMessageManager InAppMessageManager { get; }

    public PushMessageManager PushMessageManager { get; }

    /// <summary>Starts over from the seeded messages, with no contact, attribute or push state.</summary>
    public static void Reset() => Instance = new MarketingCloudSdk();

    static Seed Load()
    {
        using var stream = typeof(MarketingCloudSdk).Assembly.GetManifestResourceStream("MarketingCloud.messages.json")
            ?? throw new InvalidOperationException("The seeded messages (MarketingCloud.messages.json) are missing.");
        return JsonSerializer.Deserialize<Seed>(stream) ?? new Seed(null, null);
    }

    sealed record Seed(List<InboxSeed>? Inbox, List<InAppMessage>? InApp);
}

/// <summary>An inbox message as seeded: ContactKey null means it was sent to every contact.</summary>
sealed record InboxSeed(string Id, string? ContactKey, string Subject, string? Title, string? Alert, string? MediaUrl, string? Url,
    int SentDaysAgo, int? EndsInDays);
