using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// The member's e-receipt settings, sent on enrollment and returned by the preference lookup.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class EreceiptCustomerPreference
{
    public string MemberId { get; set; }

    public bool PaperLessOptInStatus { get; set; }

    public bool EmailOptInStatus { get; set; }

    public bool TutorialEnabled { get; set; }
}
