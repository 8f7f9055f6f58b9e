/*
 * Wraps a horizontal scroll item with its product, offer text and strikethrough text for display,
 * adding a favorite flag that raises change notifications so the view can update the heart state
 * when it toggles. The other properties do not notify when reassigned.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Home;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Home.Support;


public partial class CanFavoriteItemDisplay : ObservableObject
{
    [ObservableProperty]
    private bool _isFavorite;

    public HorizontalScrollViewItem Item { get; set; }

    public ProductDisplay ProductDisplay { get; set; }

    public string OfferText { get; set; }

    public string StrikethroughText { get; set; }
    public CanFavoriteItemDisplay(HorizontalScrollViewItem horizontalScrollViewItem, bool isFavorite, string offerText, string strikethroughText, ProductDisplay productDisplay)
    {
        Item = horizontalScrollViewItem;
        IsFavorite = isFavorite;
        OfferText = offerText;
        StrikethroughText = strikethroughText;
        ProductDisplay = productDisplay;
    }
} //Class CanFavoriteItemDisplay
