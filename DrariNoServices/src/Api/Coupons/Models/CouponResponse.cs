using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace DrariNo.Services.Api.Coupons.Models;

/// <summary>
/// The Response for Coupons List Service.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
internal sealed class CouponResponse
{
    /// <summary>
    /// Gets or sets the List value.
    /// </summary>
    public List<DrariNo.Models.Lists.Coupon> Coupons { get; set; }

    /// <summary>
    /// Gets or sets the Offer value.
    /// </summary>
    public int Offer { get; set; }

    /// <summary>
    /// Gets or sets the Limit value.
    /// </summary>
    public int Limit { get; set; }

    /// <summary>
    /// Gets or sets the Total value.
    /// </summary>
    public int Total { get; set; }

    /// <summary>
    /// Gets or sets the HttpStatusCode value.
    /// </summary>
    public HttpStatusCode StatusCode { get; set; }
}
