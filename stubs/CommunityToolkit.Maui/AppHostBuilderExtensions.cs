// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Hosting;

namespace CommunityToolkit.Maui;

public static class AppHostBuilderExtensions
{
    /// <summary>
    /// Turns the toolkit on. Its converters, behaviors and views need no handlers of their own
    /// here, so there is nothing to register.
    /// </summary>
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
}
