using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Api.Customers.Models;

/// <summary>
/// The GetCustomerResponse Model.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public sealed class GetCustomerResponse
{
    /// <summary>
    /// Gets or sets the Customer Property.
    /// </summary>
    public DrariNo.Models.Customers.Customer? Customer { get; set; }

    /// <summary>
    /// Gets Or Sets the Success Status of Web Service Request.
    /// </summary>
    public bool IsSuccess { get; set; }

    /// <summary>
    /// Gets Or Sets the Token value.
    /// </summary>
    public string Token { get; set; } = string.Empty;

    /// <summary>
    /// Gets or Sets the ErrorMessage.
    /// </summary>
    public string ErrorMessage { get; set; } = string.Empty;
}
