/*
 * Builds the row view for suggested products, binding seven of each row's command properties to
 * commands on the page's view model and two parameter properties to the row's own ProductDisplay
 * item.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using DrariNo.Controls.ListItems;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.Views.Search;

/// <summary>
/// The product search view.
/// </summary>
public partial class ProductSearchView : ViewBase
{
    /// <summary>
    /// Builds one suggested-product row per item. The screen's commands live on the page's
    /// BindingContext, not on the item's, so each command binding is sourced from this page.
    /// </summary>
    private object LoadPickedForYouItemTemplate()
    {
        // A new row is created on every call, so rows never share bindings.
        var item = new PickedForYouListItem();
        // Because the path starts at BindingContext, replacing the page's view model later updates
        // every row's commands without rebuilding the rows.
        item.SetBinding(
            PickedForYouListItem.AddProductCommandProperty,
            new Binding("BindingContext.AddProductToShoppingListCommand", source: this));
        item.SetBinding(
            PickedForYouListItem.DecreaseProductCountCommandProperty,
            new Binding("BindingContext.DecreaseProductQuantityCommand", source: this));
        item.SetBinding(
            PickedForYouListItem.DeleteProductCommandProperty,
            new Binding("BindingContext.DeleteProductFromShoppingListCommand", source: this));
        item.SetBinding(
            PickedForYouListItem.DetailCommandProperty,
            new Binding("BindingContext.NavigateToProductDetailsCommand", source: this));
        item.SetBinding(
            PickedForYouListItem.IncreaseProductCountCommandProperty,
            new Binding("BindingContext.IncreaseProductQuantityCommand", source: this));
        item.SetBinding(
            PickedForYouListItem.QuantityAdjustedCommandProperty,
            new Binding("BindingContext.QuantityAdjustedCommand", source: this));
        item.SetBinding(
            PickedForYouListItem.QuantityTappedCommandProperty,
            new Binding("BindingContext.QuantityTappedCommand", source: this));
        // With no source given, this binding resolves against the row's own BindingContext. The
        // getter hands back that ProductDisplay itself, and true marks the value as usable.
        // Without a setter or handlers, it is one-way and refreshes only when the row's
        // BindingContext changes.
        item.SetBinding(
            PickedForYouListItem.AddProductCommandParameterProperty,
            new TypedBinding<ProductDisplay, ProductDisplay>(
                getter: _ => (_, true),
                setter: null,
                handlers: null));
        // Detail taps receive the same ProductDisplay, built the same way.
        item.SetBinding(
            PickedForYouListItem.DetailCommandParameterProperty,
            new TypedBinding<ProductDisplay, ProductDisplay>(
                getter: _ => (_, true),
                setter: null,
                handlers: null));
        return item;
    }
}
