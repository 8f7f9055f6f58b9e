/*
 * Built in code rather than XAML. A CollectionView's item buttons bind back to this control's own
 * properties, so the page only sets CategoryTile and GotCategoryTileCommand, and the view needs
 * nothing from its binding context.
 */
using System.Collections;
using System.Windows.Input;

namespace DrariNo.Views.Lists;

/// <summary>
/// The categories a product search can browse: one button per item of CategoryTile (its text is
/// the item's text); tapping one runs GotCategoryTileCommand with that item.
/// </summary>
public class CategoryListView : ContentView
{
    public static readonly BindableProperty CategoryTileProperty =
        BindableProperty.Create(nameof(CategoryTile), typeof(IEnumerable), typeof(CategoryListView));

    public static readonly BindableProperty GotCategoryTileCommandProperty =
        BindableProperty.Create(nameof(GotCategoryTileCommand), typeof(ICommand), typeof(CategoryListView));

    public CategoryListView()
    {
        var categories = new CollectionView
        {
            AutomationId = "colCategories",
            ItemTemplate = new DataTemplate(() =>
            {
                var category = new Button { HorizontalOptions = LayoutOptions.Fill, Margin = new Thickness(20, 4) };
                category.SetBinding(Button.TextProperty, ".");
                // Binds to this control, not to the item. Inside the template the binding context
                // is the category item, so a plain path would look for the command on the item.
                category.SetBinding(Button.CommandProperty, new Binding(nameof(GotCategoryTileCommand), source: this));
                // The whole item becomes the command parameter, so the command gets the same
                // object whose text the button shows.
                category.SetBinding(Button.CommandParameterProperty, ".");
                return category;
            })
        };
        categories.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(CategoryTile), source: this));
        Content = categories;
    }

    public IEnumerable CategoryTile
    {
        get => (IEnumerable)GetValue(CategoryTileProperty);
        set => SetValue(CategoryTileProperty, value);
    }

    public ICommand GotCategoryTileCommand
    {
        get => (ICommand)GetValue(GotCategoryTileCommandProperty);
        set => SetValue(GotCategoryTileCommandProperty, value);
    }
}
