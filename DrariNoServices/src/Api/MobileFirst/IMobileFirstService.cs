using System.Threading.Tasks;

namespace DrariNo.Services.Api.MobileFirst;

/// <summary>
/// Defines the Mobile First API.
/// </summary>
public interface IMobileFirstService
{
    /// <summary>
    /// Gets the redirect URL for a coupon from mobile first API.
    /// </summary>
    /// <param name="couponUrl">The coupon URL to redirect with, often associated with login ticket functionality.</param>
    /// <returns>A redirect URL for the coupon.</returns>
    Task<string> GetCouponRedirectUrlAsync(string couponUrl);
}
