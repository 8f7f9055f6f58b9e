using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// A member who has been through the first-session flow on this device.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class LoggedUser
{
    public string MemberId { get; set; }

    public bool EnrollmentCompleted { get; set; }

    public DateTime EnrolledDateTime { get; set; }
}
