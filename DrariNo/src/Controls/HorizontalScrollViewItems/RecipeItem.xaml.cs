/*
 * Code-behind for a MAUI content view whose elements are built from its paired XAML.
 */
using Microsoft.Maui.Controls;

namespace DrariNo.Controls.HorizontalScrollViewItems
{
    public partial class RecipeItem : ContentView
    {
        public RecipeItem()
        {
            InitializeComponent();
        }
    }
}
