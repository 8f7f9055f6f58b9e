/*
 * Plain settable data with no logic. The address and alias lists can each hold several entries and
 * stay null if not filled.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// A loyalty member as returned by the customer search.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Customer
{
    public string MemberId { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string EmailAddress { get; set; }

    public string MobilePhone { get; set; }

    public DateTime BirthDate { get; set; }

    public DateTime EnrollmentDate { get; set; }

    /// <summary>
    /// Nullable, unlike the three tutorial flags, so an absent opt-in stays null instead of
    /// becoming false.
    /// </summary>
    public bool? AlcoholPromoOptInStatus { get; set; }

    public string CustomerCRC { get; set; }

    public List<CustomerAddress> CustomerAddress { get; set; }

    public List<CustomerAlias> CustomerAlias { get; set; }

    public bool SavingsTutorialEnabled { get; set; }

    public bool ShoppingListTutorialEnabled { get; set; }

    public bool RewardsTutorialEnabled { get; set; }
}
