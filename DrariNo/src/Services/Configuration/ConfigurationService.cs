using Microsoft.Extensions.Configuration;
using DrariNo.Services.Configuration.Models;

namespace DrariNo.Services.Configuration;

/// <summary>
/// Binds the four top-level sections of the app's configuration (the embedded
/// configuration.*.json files MauiProgram.ConfigureConfiguration layers together) to their models,
/// once, when the service is built. A missing section gives a model with its defaults.
/// </summary>
public class ConfigurationService : IConfigurationService
{
    public ConfigurationService(IConfiguration configuration)
    {
        ArgumentNullException.ThrowIfNull(configuration);

        General = Bind<GeneralConfiguration>(configuration, "General");
        Onboarding = Bind<OnboardingConfiguration>(configuration, "Onboarding");
        B2C = Bind<B2CConfiguration>(configuration, "B2C");
        Services = Bind<ServicesConfiguration>(configuration, "Services");
    }

    public GeneralConfiguration General { get; }

    public OnboardingConfiguration Onboarding { get; }

    public B2CConfiguration B2C { get; }

    public ServicesConfiguration Services { get; }

    private static T Bind<T>(IConfiguration configuration, string section) where T : new()
    {
        var model = new T();
        configuration.GetSection(section).Bind(model);
        return model;
    }
}
