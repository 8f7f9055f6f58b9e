/*
 * Content view whose layout and behavior come entirely from compiled XAML.
 */
namespace DrariNo.Controls.HorizontalScrollViewItems;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RecipeCategoryItem : ContentView
{
public RecipeCategoryItem()
{
// Builds the XAML-declared elements; named children are null before this.
InitializeComponent();
}
}
