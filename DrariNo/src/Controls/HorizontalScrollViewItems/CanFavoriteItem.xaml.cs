/*
 * Once the view's AutomationId is first set, it is copied to each named child control, prefixed
 * with the parent id and an underscore, so each child gets its own id; both event handlers are
 * removed when the view unloads.
 */
using System;

namespace DrariNo.Controls.HorizontalScrollViewItems;

/// <summary>
/// Represents a custom ContentView implementation.
/// </summary>
public partial class CanFavoriteItem : ContentView
{
    /// <summary>
    /// Set on the first AutomationId change, so later changes to the parent id do not rename the
    /// children.
    /// </summary>
    private bool _isConfigured;

    /// <summary>
    /// Initializes a new instance of the <see cref="CanFavoriteItem"/> class.
    /// </summary>
    public CanFavoriteItem()
	{
		InitializeComponent();
        PropertyChanged += OnPropertyChanged;
        Unloaded += OnUnloaded;
    }

    void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(AutomationId) && !_isConfigured)
        {
            _isConfigured = true;
            // For example, a parent id of "Card1" gives the button "Card1_btnItemCTA".
            var baseAutId = AutomationId + "_";
            imgItemImage.AutomationId = baseAutId + nameof(imgItemImage);
            lblOfferText.AutomationId = baseAutId + nameof(lblOfferText);
            lblItemHeading.AutomationId = baseAutId + nameof(lblItemHeading);
            lblItemStrikethrough.AutomationId = baseAutId + nameof(lblItemStrikethrough);
            lblItemSubHeading.AutomationId = baseAutId + nameof(lblItemSubHeading);
            lblItemDescription.AutomationId = baseAutId + nameof(lblItemDescription);
            btnItemCTA.AutomationId = baseAutId + nameof(btnItemCTA);
            imgIconHeartOutline.AutomationId = baseAutId + nameof(imgIconHeartOutline);
            imgIconHeartFill.AutomationId = baseAutId + nameof(imgIconHeartFill);
            lblItemFlag.AutomationId = baseAutId + nameof(lblItemFlag);
        }
    }

    void OnUnloaded(object sender, EventArgs e)
    {
        DisposeElements();
    }

    void DisposeElements()
    {
        // Because the constructor is the only place these handlers are attached, a view that is
        // loaded again after unloading no longer copies AutomationId changes to its children.
        PropertyChanged -= OnPropertyChanged;
        Unloaded -= OnUnloaded;
    }
}
