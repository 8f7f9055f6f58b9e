/*
 * Hands the app's built service provider to the toolkit's static Ioc.Default container when MAUI
 * runs its initialize services.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace DrariNo.Configuration
{
    public class IocConfigurationService : IMauiInitializeService
    {
        public void Initialize(IServiceProvider services)
        {
            Ioc.Default.ConfigureServices(services);
        }
    }
}
