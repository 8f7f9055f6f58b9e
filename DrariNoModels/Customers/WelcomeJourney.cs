using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// The new member's details sent to the welcome journey.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Request model")]
public class WelcomeJourney
{
    public string MemberId { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string Email { get; set; }

    public string MobilePhone { get; set; }

    public string EnrollmentBanner { get; set; }

    public string EnrollmentDate { get; set; }
}
