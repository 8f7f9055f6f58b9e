/*
 * Builds one recommended-product list item whose commands route to the page's view model and whose
 * command parameters carry the row's own data object.
 */
using Microsoft.Maui.Controls;
using DrariNo.Controls.ListItems;

namespace DrariNo.Views.Search;

public partial class ProductSearchView : ViewBase
{
    object LoadDataTemplate()
    {
        var item = new PickedForYouListItem();
        // Setting source to the page makes each command path resolve against the page's
        // BindingContext rather than the item's BindingContext, which holds the row's data.
        item.SetBinding(PickedForYouListItem.AddProductCommandProperty, new Binding("BindingContext.AddProductToShoppingListCommand", source: this));
        item.SetBinding(PickedForYouListItem.DecreaseProductCountCommandProperty, new Binding("BindingContext.DecreaseProductQuantityCommand", source: this));
        item.SetBinding(PickedForYouListItem.DeleteProductCommandProperty, new Binding("BindingContext.DeleteProductFromShoppingListCommand", source: this));
        item.SetBinding(PickedForYouListItem.DetailCommandProperty, new Binding("BindingContext.NavigateToProductDetailsCommand", source: this));
        item.SetBinding(PickedForYouListItem.IncreaseProductCountCommandProperty, new Binding("BindingContext.IncreaseProductQuantityCommand", source: this));
        item.SetBinding(PickedForYouListItem.QuantityAdjustedCommandProperty, new Binding("BindingContext.QuantityAdjustedCommand", source: this));
        item.SetBinding(PickedForYouListItem.QuantityTappedCommandProperty, new Binding("BindingContext.QuantityTappedCommand", source: this));
        // The "." path binds to the item's own BindingContext, so the add and detail commands
        // receive the row's data object; the other commands get no parameter here.
        item.SetBinding(PickedForYouListItem.AddProductCommandParameterProperty, new Binding("."));
        item.SetBinding(PickedForYouListItem.DetailCommandParameterProperty, new Binding("."));
        // A fixed value, not a binding.
        item.SetValue(PickedForYouListItem.IsAisleActiveProperty, true);
        return item;
    }
}
