using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Api.Customers.Models;

/// <summary>
/// The Model for a Customer Search Request
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Request model")]
public sealed class CustomerSearchRequest
{
    /// <summary>
    /// Gets the crcId of the Web Service Request.
    /// </summary>
    public string CrcId { get; set; } = string.Empty;

    /// <summary>
    /// Gets the CustomerId of the Web Service Request.
    /// </summary>
    public string OmniId { get; set; } = string.Empty;

    /// <summary>
    /// Gets the MemberId of the Web Service Request.
    /// </summary>
    public string MemberId { get; set; } = string.Empty;

    /// <summary>
    /// Gets the FirstName of the Web Service Request.
    /// </summary>
    public string FirstName { get; set; } = string.Empty;

    /// <summary>
    /// Gets the LastName of the Web Service Request.
    /// </summary>
    public string LastName { get; set; } = string.Empty;

    /// <summary>
    /// Gets the AddressLine1 of the Web Service Request.
    /// </summary>
    public string AddressLine1 { get; set; } = string.Empty;

    /// <summary>
    /// Gets the State of the Service Request
    /// </summary>
    public string State { get; set; } = string.Empty;

    /// <summary>
    /// The ZipCode of the Web Service Request.
    /// </summary>
    public string Zipcode { get; set; } = string.Empty;

    /// <summary>
    /// Gets the MobilePhoneNumber of the Web Service Request.
    /// </summary>
    public string MobilePhoneNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets the EmailAddress of the Web Service Request.
    /// </summary>
    public string EmailAddress { get; set; } = string.Empty;

    /// <summary>
    /// Gets the City of the Web Service Request.
    /// </summary>
    public string City { get; set; } = string.Empty;

    /// <summary>
    /// Gets the MaxNumberOfReturnedResults of the Web Service Request.
    /// </summary>
    public int MaxNumberOfReturnedResults { get; set; }
}
