using DrariNo.Services.Configuration.Models;

namespace DrariNo.Services.Configuration
{
	/// <summary>
	/// Global service allows configuration to be retrieved.
	/// </summary>
	public interface IConfigurationService
	{
		/// <summary>
		/// Gets the general configuration.
		/// </summary>
		/// <returns>The general configuration.</returns>
		GeneralConfiguration General { get; }

		/// <summary>
		/// Gets the onboarding configuration.
		/// </summary>
		/// <returns>The onboarding configuration.</returns>
		OnboardingConfiguration Onboarding { get; }

		/// <summary>
		/// B2C settings, read-only like General and Onboarding.
		/// </summary>
		B2CConfiguration B2C { get; }
		/// <summary>
		/// Like every member here, it exposes no setter.
		/// </summary>
		ServicesConfiguration Services { get; }
	}
}
