/*
 * Carries a bearer token's value, expiry and claims principal, which the authorization handler
 * caches between sends.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;


namespace DrariNo.Services.Azure.Models
{
    internal class AccessToken
    {
        public IReadOnlyList<string> GrantedScopes { get; set; }

        public DateTimeOffset Expires { get; set; }

        public string Value { get; set; }

        public ClaimsPrincipal ClaimsPrincipal { get; set; }
    }
}
