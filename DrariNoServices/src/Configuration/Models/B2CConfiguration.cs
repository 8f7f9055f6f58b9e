/*
 * Holds the settings for sign-in through an identity tenant and derives the authority, API scope
 * and redirect URI strings from them.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Configuration.Models
{
    /// <summary>
    /// Configuration model for B2C
    /// </summary>
    [ExcludeFromCodeCoverage(Justification = "Configuration model")]
    public class B2CConfiguration
    {
        public string AadInstance { get; set; } = string.Empty;

        public string AadGraphResourceId { get; set; } = string.Empty;

        public string AadGraphEndpoint { get; set; } = string.Empty;

        public string AadGraphSuffix { get; set; } = string.Empty;

        public string AadGraphVersion { get; set; } = string.Empty;

        /// <summary>
        /// Built from DomainName and TenantId and ends with a slash, so a policy name can be
        /// appended directly.
        /// </summary>
        public string AuthorityBase => $"https://{DomainName}/tfp/{TenantId}/";

        /// <summary>
        /// Recomputed on each read, so changing PolicySignUpSignIn or the domain settings takes
        /// effect immediately.
        /// </summary>
        public string Authority => AuthorityBase + PolicySignUpSignIn;

        public string PolicySignUpSignIn { get; set; } = string.Empty;

        public string PolicyEditProfile { get; set; } = string.Empty;

        public string PolicyLoginProfile { get; set; } = string.Empty;

        public string PolicyChangePassword { get; set; } = string.Empty;

        public string PolicyAccountDelete { get; set; } = string.Empty;

        public string PolicyLinkUnlinkSocialAccounts { get; set; } = string.Empty;

        /// <summary>
        /// Returns a new one-element array on each read. The entry is combined from TenantName and
        /// ApimClientId, so empty values still produce a string.
        /// </summary>
        public string[] Scopes => new string[]
        {
            $"https://{TenantName}/{ApimClientId}/apim.all",
        };

        /// <summary>
        /// The scheme is "msal" followed by ClientId, so an empty ClientId leaves the bare msal
        /// scheme.
        /// </summary>
        public string RedirectUri => "msal" + ClientId + "://auth";

        /// <summary>
        /// Defaults to true unless configuration sets it otherwise.
        /// </summary>
        public bool EnableLoggingPii { get; set; } = true;

        public bool EnableBroker { get; set; } = false;

        public string ChainId { get; set; } = string.Empty;

        public string B2CBrand { get; set; } = string.Empty;

        public string DomainName { get; set; } = string.Empty;

        public string ClientId { get; set; } = string.Empty;

        public string TenantName { get; set; } = string.Empty;

        public string TenantId { get; set; } = string.Empty;

        public string DataScheme { get; set; } = string.Empty;

        public string ApimClientId { get; set; } = string.Empty;

        public bool ForceLogout { get; set; } = false;
    }
}
