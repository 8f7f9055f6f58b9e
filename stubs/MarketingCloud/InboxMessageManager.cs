// Stand-in for the Salesforce Marketing Cloud MobilePush SDK, which the registry here does not serve: only the members DrariNo uses.
namespace MarketingCloud;

/// <summary>An inbox message as the device sees it. Url is the message's action link.</summary>
public sealed record InboxMessage(string Id, string Subject, string? Title, string? Alert, string? MediaUrl, string? Url,
    DateTime SendDateUtc, DateTime? EndDateUtc, bool Read);

/// <summary>
/// The inbox of the registered contact: the messages sent to every contact and those sent to this
/// contact key, newest first, leaving out the expired ones and those the device deleted. Read and
/// deleted are kept per contact key. With no contact key registered the inbox is empty.
/// </summary>
public sealed class InboxMessageManager
{
    readonly RegistrationManager _registration;
    readonly IReadOnlyList<InboxSeed> _sent;
    readonly Dictionary<string, HashSet<string>> _read = new();
    readonly Dictionary<string, HashSet<string>> _deleted = new();
    readonly DateTime _loadedUtc = DateTime.UtcNow;

    internal InboxMessageManager(RegistrationManager registration, IReadOnlyList<InboxSeed> sent)
    {
        _registration = registration;
        _sent = sent;
        _registration.ContactKeyChanged += (_, _) => Changed();
    }

    /// <summary>Raised with the inbox after it changed (read, deleted, another contact).</summary>
    public event EventHandler<IReadOnlyList<InboxMessage>>? InboxMessagesChanged;

    public IReadOnlyList<InboxMessage> Messages
    {
        get
        {
            var key = _registration.ContactKey;
            if (key is null)
            {
                return [];
            }

            lock (_read)
            {
                var read = Set(_read, key);
                var deleted = Set(_deleted, key);
                var now = DateTime.UtcNow;
                return _sent
                    .Where(seed => seed.ContactKey is null || seed.ContactKey == key)
                    .Where(seed => !deleted.Contains(seed.Id))
                    .Select(seed => new InboxMessage(seed.Id, seed.Subject, seed.Title, seed.Alert, seed.MediaUrl, seed.Url,
                        _loadedUtc.AddDays(-seed.SentDaysAgo), seed.EndsInDays is { } days ? _loadedUtc.AddDays(days) : null,
                        read.Contains(seed.Id)))
                    .Where(message => message.EndDateUtc is null || message.EndDateUtc > now)
                    .OrderByDescending(message => message.SendDateUtc)
                    .ToList();
            }
        }
    }

    public int MessageCount => Messages.Count;

    public int UnreadMessageCount => Messages.Count(message => !message.Read);

    public int ReadMessageCount => Messages.Count(message => message.Read);

    /// <summary>Marks one of the inbox's messages read; false when the inbox has no such message.</summary>
    public bool SetMessageRead(string messageId) => Mark(_read, messageId);

    /// <summary>Deletes one of the inbox's messages; false when the inbox has no such message.</summary>
    public bool DeleteMessage(string messageId) => Mark(_deleted, messageId);

    /// <summary>Deletes every message of the inbox.</summary>
    public void DeleteAllMessages()
    {
        var key = _registration.ContactKey;
        var ids = Messages.Select(message => message.Id).ToList();
        if (key is null || ids.Count == 0)
        {
            return;
        }

        lock (_read)
        {
            Set(_deleted, key).UnionWith(ids);
        }

        Changed();
    }

    bool Mark(Dictionary<string, HashSet<string>> marks, string messageId)
    {
        var key = _registration.ContactKey;
        if (key is null || Messages.All(message => message.Id != messageId))
        {
            return false;
        }

        bool added;
        lock (_read)
        {
            added = Set(marks, key).Add(messageId);
        }

        if (added)
        {
            Changed();
        }

        return true;
    }

    static HashSet<string> Set(Dictionary<string, HashSet<string>> marks, string key)
    {
        if (!marks.TryGetValue(key, out var set))
        {
            marks[key] = set = new HashSet<string>();
        }

        return set;
    }

    void Changed() => InboxMessagesChanged?.Invoke(this, Messages);
}
