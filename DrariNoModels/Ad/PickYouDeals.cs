using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Ad;

/// <summary>
/// A "picked for you" deal of the weekly ad landing page.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class PickYouDeals
{
}
