/*
 * Flat set of boolean flags for the member's interests and email subscriptions, with one property
 * for each interest or email type.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// The member's stored interests and email subscriptions.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class MyPreference
{
    /// <summary>
    /// Interest flags start false and are independent of one another, so any mix of them can be
    /// set.
    /// </summary>
    public bool InterestDairyFree { get; set; }

    public bool InterestGlutenFree { get; set; }

    public bool InterestGrilling { get; set; }

    public bool InterestGroceryDelivery { get; set; }

    public bool InterestHappyHour { get; set; }

    public bool InterestKidsBaby { get; set; }

    public bool InterestLowCarb { get; set; }

    public bool InterestOrganic { get; set; }

    public bool InterestPets { get; set; }

    public bool InterestRecipes { get; set; }

    public bool InterestSavings { get; set; }

    public bool InterestVegan { get; set; }

    public bool InterestVegetarian { get; set; }

    /// <summary>
    /// Email flags are separate from the interest flags, and each email type is switched on or off
    /// on its own.
    /// </summary>
    public bool EmailWeeklyAds { get; set; }

    public bool EmailWeekendSale { get; set; }

    public bool EmailSurveys { get; set; }

    public bool EmailBirthdays { get; set; }
}
