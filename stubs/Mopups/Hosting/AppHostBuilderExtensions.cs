// Stand-in for the Mopups package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;
using Mopups.Interfaces;
using Mopups.Services;

namespace Mopups.Hosting;

public static class AppHostBuilderExtensions
{
    /// <summary>Makes MopupService.Instance the IPopupNavigation the container hands out.</summary>
    public static MauiAppBuilder ConfigureMopups(this MauiAppBuilder builder)
    {
        builder.Services.AddSingleton(MopupService.Instance);
        return builder;
    }
}
