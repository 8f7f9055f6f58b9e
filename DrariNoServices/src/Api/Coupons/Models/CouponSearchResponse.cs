using DrariNo.Models.Lists;
using System.Collections.Generic;

namespace DrariNo.Services.Api.Coupons.Models;

/// <summary>
/// Response model for <see cref="CouponSearchRequest"/>.
/// </summary>
public class CouponSearchResponse
{
    /// <summary>
    /// Gets the Product WD Codes.
    /// </summary>
    public Dictionary<string, List<Coupon>> ProductWDCodes { get; set; }
}
