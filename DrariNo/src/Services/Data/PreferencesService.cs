using Microsoft.Maui.Storage;
using DrariNo.Services.Configuration;

namespace DrariNo.Services.Data;

/// <summary>
/// Typed key/value settings kept on the device through MAUI Essentials' Preferences, so they
/// outlive the app. A missing key gives the default passed in. A Guid? is kept as its text, and
/// setting it to null removes the key.
/// </summary>
public class PreferencesService : IPreferencesService
{
    private readonly IConfigurationService _configurationService;

    public PreferencesService(IConfigurationService configurationService)
    {
        _configurationService = configurationService;
    }

    private static IPreferences Store => Preferences.Default;

    public bool Get(string key, bool defaultValue) => Store.Get(key, defaultValue);

    public DateTime Get(string key, DateTime defaultValue) => Store.Get(key, defaultValue);

    public double Get(string key, double defaultValue) => Store.Get(key, defaultValue);

    public float Get(string key, float defaultValue) => Store.Get(key, defaultValue);

    public int Get(string key, int defaultValue) => Store.Get(key, defaultValue);

    public long Get(string key, long defaultValue) => Store.Get(key, defaultValue);

    public string Get(string key, string defaultValue) => Store.Get(key, defaultValue);

    public Guid? Get(string key, Guid? defaultValue)
    {
        if (!Store.ContainsKey(key))
        {
            return defaultValue;
        }

        // Text that is not a Guid counts as no value.
        return Guid.TryParse(Store.Get(key, string.Empty), out var value) ? value : defaultValue;
    }

    public void Set(string key, bool value) => Store.Set(key, value);

    public void Set(string key, DateTime value) => Store.Set(key, value);

    public void Set(string key, double value) => Store.Set(key, value);

    public void Set(string key, float value) => Store.Set(key, value);

    public void Set(string key, int value) => Store.Set(key, value);

    public void Set(string key, long value) => Store.Set(key, value);

    public void Set(string key, string value) => Store.Set(key, value);

    public void Set(string key, Guid? value)
    {
        if (value.HasValue)
        {
            Store.Set(key, value.Value.ToString());
        }
        else
        {
            Store.Remove(key);
        }
    }
}
