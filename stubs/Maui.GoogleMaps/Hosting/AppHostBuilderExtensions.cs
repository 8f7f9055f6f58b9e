// Stand-in for the Maui.GoogleMaps package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Hosting;

namespace Maui.GoogleMaps.Hosting;

public static class AppHostBuilderExtensions
{
    /// <summary>
    /// Turns maps on. The platform map service would take the API key; here Map needs no handler
    /// of its own, so the key is only kept.
    /// </summary>
    public static MauiAppBuilder UseGoogleMaps(this MauiAppBuilder builder, string? apiKey = null)
    {
        ApiKey = apiKey;
        return builder;
    }

    public static string? ApiKey { get; private set; }
}
