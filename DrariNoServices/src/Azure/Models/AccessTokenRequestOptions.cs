/*
 * Holds the scopes to request when asking for an access token.
 */
namespace DrariNo.Services.Azure.Models
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage(Justification = "Azure model")]
    public class AccessTokenRequestOptions
    {
        public IEnumerable<string> Scopes { get; set; }
    }
}
