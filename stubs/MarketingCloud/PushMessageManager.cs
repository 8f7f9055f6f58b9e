// Stand-in for the Salesforce Marketing Cloud MobilePush SDK, which the registry here does not serve: only the members DrariNo uses.
namespace MarketingCloud;

/// <summary>Whether this device takes push messages, and its push token.</summary>
public sealed class PushMessageManager
{
    internal PushMessageManager()
    {
    }

    public bool IsPushEnabled { get; private set; }

    public string? PushToken { get; set; }

    public void EnablePush() => IsPushEnabled = true;

    public void DisablePush() => IsPushEnabled = false;
}
