using System.Globalization;
using DrariNo.Localization;

namespace DrariNo.Services.Device;

/// <summary>
/// The app's texts from its resources (Localization/AppResources.resx), looked up by key without
/// regard to case, in the culture AppResources is set to (the device's UI culture by default).
/// </summary>
public class LocalizationService : ILocalizationService
{
    public LocalizationService()
    {
        AppResources.ResourceManager.IgnoreCase = true;
    }

    public string GetString(string key, string defaultValue = "")
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            return defaultValue;
        }

        var culture = AppResources.Culture ?? CultureInfo.CurrentUICulture;
        return AppResources.ResourceManager.GetString(key.Trim(), culture) ?? defaultValue;
    }
}
