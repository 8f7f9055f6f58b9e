/*
 * Immutable card for horizontal scroll sections: the constructor sets each value once and the
 * properties are get-only, so a card never changes after it is built.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Home;

/// <summary>
/// One card of a horizontal scroll section; ShowFlag shows FlagText as a corner flag.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class HorizontalScrollViewItem
{
    /// <summary>
    /// All values are stored as given, with no null or empty checks; ItemType tells which kind of
    /// section the card is for.
    /// </summary>
    public HorizontalScrollViewItem(string heading, string subHeading, string image, string description, string ctaText, bool showFlag, string flagText, HorizontalScrollViewItemType itemType)
    {
        Heading = heading;
        SubHeading = subHeading;
        Image = image;
        Description = description;
        CTAText = ctaText;
        ShowFlag = showFlag;
        FlagText = flagText;
        ItemType = itemType;
    }

    public string Heading { get; }

    public string SubHeading { get; }

    public string Image { get; }

    public string Description { get; }

    public string CTAText { get; }

    /// <summary>
    /// FlagText is kept even when ShowFlag is false, so the flag text alone does not decide whether
    /// the flag appears.
    /// </summary>
    public bool ShowFlag { get; }

    public string FlagText { get; }

    public HorizontalScrollViewItemType ItemType { get; }
}
