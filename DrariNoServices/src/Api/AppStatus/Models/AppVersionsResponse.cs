/*
 * Holds the per-platform version strings and store links returned by the app version endpoint.
 * Newtonsoft.Json fills it, and GetUpdateStatus picks the iOS or Android pair by device type.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Api.AppStatus.Models;

/// <summary>
/// The model for handling the family app's version details.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public sealed class AppVersionsResponse
{
    public int ChainId { get; set; }

    /// <summary>
    /// If this, the latest version or the installed version fails Version.TryParse, the update
    /// status stays None.
    /// </summary>
    public string AndroidMinimumVersion { get; set; }

    public string AndroidLatestVersion { get; set; }

    public string AndroidStoreUrl { get; set; }

    public string AndroidAppName { get; set; }

    /// <summary>
    /// Maps the uppercase "IOS" JSON key.
    /// </summary>
    [JsonProperty("IOSMinimumVersion")]
    public string IosMinimumVersion { get; set; }

    [JsonProperty("IOSLatestVersion")]
    public string IosLatestVersion { get; set; }

    [JsonProperty("IOSStoreUrl")]
    public string IosStoreUrl { get; set; }

    [JsonProperty("IOSAppName")]
    public string IosAppName { get; set; }

    public bool IsSuccess { get; set; }
}
