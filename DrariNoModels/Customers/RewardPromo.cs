/*
 * Promotion record holding its language, banner, active window, enabled flag, rank, and the texts,
 * image and action of its tile or slide.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// A promotion for the home carousel, promo tiles or alert bar.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class RewardPromo
{
    public string Language { get; set; }

    public string Banner { get; set; }

    public DateTime StartDateTime { get; set; }

    public DateTime EndDateTime { get; set; }

    public bool Enabled { get; set; }

    /// <summary>
    /// Rank is a string, so it compares as text unless a caller parses it; as text, "10" sorts
    /// before "2".
    /// </summary>
    public string Rank { get; set; }

    public string TileDescription { get; set; }

    public string ActionDescription { get; set; }

    public string ActionValue { get; set; }

    public string ActionValue2 { get; set; }

    public string ImageUrl { get; set; }

    public string SliderTitle { get; set; }

    public string SliderSubtitle { get; set; }

    public string SliderCTA { get; set; }
}
