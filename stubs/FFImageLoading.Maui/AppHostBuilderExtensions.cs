// Stand-in for the FFImageLoading.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Hosting;

// MauiProgram imports only the FFImageLoading namespace, so the extension lives there.
namespace FFImageLoading;

public static class AppHostBuilderExtensions
{
    /// <summary>
    /// Turns image loading on. CachedImage needs no handler of its own here (it is an Image), so
    /// there is nothing to register.
    /// </summary>
    public static MauiAppBuilder UseFFImageLoading(this MauiAppBuilder builder) => builder;
}
