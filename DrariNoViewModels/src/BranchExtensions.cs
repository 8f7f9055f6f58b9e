/*
 * Lazily resolves the configuration service from the default toolkit Ioc container and caches it
 * in a static field.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Services.Configuration;

namespace DrariNo.ViewModels
{
    internal static class BranchExtensions
    {
        private static IConfigurationService _configurationService;

        private static IConfigurationService ConfigurationService
        {
            get
            {
                // A null result leaves the field null, so the lookup repeats on the next read.
                _configurationService ??= Ioc.Default.GetService<IConfigurationService>();

                return _configurationService;
            }
        }
    }
}
