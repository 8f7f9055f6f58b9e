/*
 * Holds a branch key, its deep-link domains and its API base URL, with empty defaults.
 */
using System;

namespace DrariNo.Services.Configuration.Models
{
    public class Branch
    {
        public string Key { get; set; } = string.Empty;

        public string[] DeepLinkDomains { get; set; } = Array.Empty<string>();

        public string ApiBaseUrl { get; set; } = string.Empty;
    }
}
