/*
 * Holds onboarding messages for cancelled, denied and failed authentication, plus carousel image
 * entries.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Configuration.Models
{
    /// <summary>
    /// Configuration model for Onboarding
    /// </summary>
    [ExcludeFromCodeCoverage(Justification = "Configuration model")]
    public class OnboardingConfiguration
    {
        public string AuthenticationCanceledMessage { get; set; } = string.Empty;

        public string AuthenticationDeniedMessage { get; set; } = string.Empty;

        public string AuthenticationErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated before configuration
        /// fills it.
        /// </summary>
        public List<string> CarouselImage { get; set; } = new List<string>();
    }
}
