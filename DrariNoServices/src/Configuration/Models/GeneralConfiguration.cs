/*
 * Holds general app settings: logos, service URLs, store codes, app version, debug flags and
 * search limits. Strings default to empty and the array to empty.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Configuration.Models
{
    /// <summary>
    /// Configuration model for General
    /// </summary>
    [ExcludeFromCodeCoverage(Justification = "Configuration model")]
    public class GeneralConfiguration
    {
        public string LogoLight { get; set; } = string.Empty;

        public string LogoDark { get; set; } = string.Empty;

        /// <summary>
        /// ClientSetup parses this with new Uri for every request, so it must be an absolute URL.
        /// The empty default throws UriFormatException.
        /// </summary>
        public string ApiUrlBase { get; set; } = string.Empty;

        public string RecipeImageUrlBase { get; set; } = string.Empty;

        public string ListShareUrl { get; set; } = string.Empty;

        public string DefaultRecipeCategoryImage { get; set; } = string.Empty;

        public string JalvirioRouteEnv { get; set; } = string.Empty;

        public string PlaceholderUrl { get; set; } = string.Empty;

        public string StoreAbbreviation { get; set; } = string.Empty;

        public string PreferencesBannerCode { get; set; } = string.Empty;

        public string ShortEmail { get; set; } = string.Empty;

        public string RewardsEligibleLink { get; set; } = string.Empty;

        public string AppVer { get; set; } = string.Empty;

        public bool ShowDebugInfo { get; set; } = false;

        public string[] Actions { get; set; } = Array.Empty<string>();

        public string GoogleAPIKey { get; set; } = string.Empty;

        /// <summary>
        /// Has no initializer, so it is zero unless configuration supplies a value.
        /// </summary>
        public int MinimumSearchText { get; set; }
    }
}
