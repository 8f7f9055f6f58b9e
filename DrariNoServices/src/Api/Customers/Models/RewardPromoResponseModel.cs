using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Api.Customers.Models;

/// <summary>
/// The RewardPromoResponse Model.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
internal sealed class RewardPromoResponseModel
{
    /// <summary>
    /// Gets Or Sets the Success Status of Web Service Request.
    /// </summary>
    public bool IsSuccess { get; set; }

    /// <summary>
    /// Gets Or Sets the ErrorMessage.
    /// </summary>
    public string ErrorMessage { get; set; } = string.Empty;

    /// <summary>
    /// Gets Or Sets the AppVersion of Web Service Request.
    /// </summary>
    public int AppVersion { get; set; }

    /// <summary>
    /// Gets or Sets the AppUrl.
    /// </summary>
    public string AppUrl { get; set; } = string.Empty;

    /// <summary>
    /// Gets Or Sets the AddPromoResponse of Web Service Request.
    /// </summary>
    public List<DrariNo.Models.Customers.RewardPromo>? ListRewardPromo { get; set; }
}
