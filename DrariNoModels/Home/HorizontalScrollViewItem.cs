namespace DrariNo.Models.Home;

/// <summary>
/// One card of a home page horizontal strip (coupons, picked for you, new to my store, buy it
/// again); ItemType picks the card layout.
/// </summary>
public class HorizontalScrollViewItem
{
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

    public string Heading { get; set; }

    public string SubHeading { get; set; }

    public string Image { get; set; }

    public string Description { get; set; }

    public string CTAText { get; set; }

    public bool ShowFlag { get; set; }

    public string FlagText { get; set; }

    public HorizontalScrollViewItemType ItemType { get; set; }
}
