/*
 * Picks the DataTemplate for each item of a list, first by the item's ItemType when it is a
 * HorizontalScrollViewItem, otherwise by its runtime type. The five template properties must be
 * set on the selector before items render, and an item of any other type throws.
 */
using DrariNo.Models.Home;
using DrariNo.ViewModels.Home.Support;
using DrariNo.ViewModels.Recipes.Support;
namespace DrariNo.Controls;

public class HorizontalScrollViewDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate ItemTemplate { get; set; }

    public DataTemplate SelectedListItemTemplate { get; set; }

    public DataTemplate RecipeListItemTemplate { get; set; }

    public DataTemplate RecipeCategoryListItemTemplate { get; set; }

    public DataTemplate CouponListItemTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        if (item is HorizontalScrollViewItem listItem)
        {
            // AisleLocation items reuse the template for CanFavoriteItemDisplay, and every other
            // enum value falls back to ItemTemplate.
            return listItem.ItemType switch
            {
                HorizontalScrollViewItemType.AisleLocation => SelectedListItemTemplate,
                HorizontalScrollViewItemType.Recipe => RecipeListItemTemplate,
                HorizontalScrollViewItemType.RecipeCategory => RecipeCategoryListItemTemplate,
                _ => ItemTemplate,
            };
        }
        else if (item is CanFavoriteItemDisplay)
        {
            return SelectedListItemTemplate;
        }
        else if(item is RecipeDisplay)
        {
            return RecipeListItemTemplate;
        }
        else if(item is RecipeCategoryDisplay)
        {
            return RecipeCategoryListItemTemplate;
        }
        else if (item is CouponListItemDisplay)
        {
            return CouponListItemTemplate;
        }
        // Items that match no check, null included, end here, so a bound list must hold only the
        // types above.
        throw new NotSupportedException("This template selector only supports horizontal scroll view items");
    }
}
