/*
 * Code-behind for a compiled XAML view whose constructor only loads its markup.
 */
namespace DrariNo.Views.Lists;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ListFavoritedItemsView : ViewBase
{
    public ListFavoritedItemsView()
    {
        InitializeComponent();
    }
}
