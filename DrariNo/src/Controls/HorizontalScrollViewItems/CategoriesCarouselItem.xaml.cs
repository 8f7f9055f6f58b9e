/*
 * Code-behind for a MAUI ContentView whose content is defined in its XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using DrariNo.Localization;

namespace DrariNo.Controls.HorizontalScrollViewItems;

public partial class CategoriesCarouselItem : ContentView
{
    public CategoriesCarouselItem()
    {
        // Builds the XAML-defined content; named elements stay null until it runs.
        InitializeComponent();
    }
}
