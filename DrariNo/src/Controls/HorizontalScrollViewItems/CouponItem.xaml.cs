/*
 * Code-behind for a MAUI ContentView whose constructor only builds its XAML-declared layout.
 */
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Converters;
using DrariNo.ViewModels.Home.Support;
using DrariNo.Localization;

namespace DrariNo.Controls.HorizontalScrollViewItems;

public partial class CouponItem : ContentView
{
    public CouponItem()
    {
        // Named XAML elements stay null until this call creates them.
        InitializeComponent();
    }
}
