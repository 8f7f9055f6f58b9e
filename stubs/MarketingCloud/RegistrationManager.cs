// Stand-in for the Salesforce Marketing Cloud MobilePush SDK, which the registry here does not serve: only the members DrariNo uses.
namespace MarketingCloud;

/// <summary>
/// Who this device is to Marketing Cloud: its contact key (the subscriber key) and the attributes
/// registered for it. The inbox shown is the contact key's.
/// </summary>
public sealed class RegistrationManager
{
    readonly Dictionary<string, string> _attributes = new(StringComparer.Ordinal);

    internal RegistrationManager()
    {
    }

    public string? ContactKey { get; private set; }

    public IReadOnlyDictionary<string, string> Attributes
    {
        get { lock (_attributes) return new Dictionary<string, string>(_attributes); }
    }

    /// <summary>Raised after the contact key changed.</summary>
    public event EventHandler? ContactKeyChanged;

    /// <summary>Sets the contact key; an empty key is refused (false) and the old one kept.</summary>
    public bool SetContactKey(string? contactKey)
    {
        if (string.IsNullOrWhiteSpace(contactKey))
        {
            return false;
        }

        contactKey = contactKey.Trim();
        if (contactKey != ContactKey)
        {
            ContactKey = contactKey;
            ContactKeyChanged?.Invoke(this, EventArgs.Empty);
        }

        return true;
    }

    /// <summary>Sets an attribute; a null value clears it. An empty name is refused (false).</summary>
    public bool SetAttribute(string name, string? value)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            return false;
        }

        lock (_attributes)
        {
            if (value is null)
            {
                _attributes.Remove(name);
            }
            else
            {
                _attributes[name] = value;
            }
        }

        return true;
    }
}
