using System.Reflection;
using System.Text.Json;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Services.Configuration;

namespace DrariNo.Services.Device;

/// <summary>
/// The store brand (banner) this build of the app is for: the B2C brand of the configuration
/// ("MelleVio", "Tormerio" or "FenreLia"). Parameterless, because BannerController builds one
/// before any container exists: it reads the configuration service once one is registered, and
/// the app's embedded configuration.b2c.json before that.
/// </summary>
public class BannerService : IBannerService
{
    private BannerTypes? _currentBanner;

    public BannerTypes CurrentBanner => _currentBanner ??= ReadBanner();

    public bool IsMelleVio => CurrentBanner == BannerTypes.MelleVio;

    public bool IsTormerio => CurrentBanner == BannerTypes.Tormerio;

    public bool IsFenreLia => CurrentBanner == BannerTypes.FenreLia;

    private static BannerTypes ReadBanner()
    {
        var brand = BrandFromContainer() ?? BrandFromEmbeddedConfiguration();

        return Enum.TryParse(brand, ignoreCase: true, out BannerTypes banner) && Enum.IsDefined(banner)
            ? banner
            : BannerTypes.Unknown;
    }

    private static string BrandFromContainer()
    {
        try
        {
            return Ioc.Default.GetService<IConfigurationService>()?.B2C?.B2CBrand;
        }
        catch (InvalidOperationException)
        {
            // Ioc.Default is not configured yet.
            return null;
        }
    }

    private static string BrandFromEmbeddedConfiguration()
    {
        using var stream = typeof(BannerService).Assembly.GetManifestResourceStream("DrariNo.configuration.b2c.json");
        if (stream == null)
        {
            return null;
        }

        using var document = JsonDocument.Parse(stream);
        return document.RootElement.TryGetProperty("B2C", out var b2c) && b2c.TryGetProperty("B2CBrand", out var brand)
            ? brand.GetString()
            : null;
    }
}
