/*
 * A search page that resolves and binds its view model, reloads the product list whenever it
 * appears, and forwards footer taps to a command that changes the target shopping list.
 */
using DrariNo.ViewModels.Search;

namespace DrariNo.Views.Search;

public partial class ProductSearchView : ViewBase
{
    /// <summary>
    /// Hides the base property with a typed cast; the setter stores into the base, so both names
    /// refer to one object.
    /// </summary>
    private new ProductSearchViewModel ViewModel { get => (ProductSearchViewModel)base.ViewModel; set => base.ViewModel = value; }

    public ProductSearchView()
    {
        // Bound before InitializeComponent so bindings from the markup start with their context
        // set.
        this.ViewModel = this.Resolve<ProductSearchViewModel>();
        this.BindingContext = this.ViewModel;
        this.InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, so returning to the page reloads the list.
        await this.ViewModel.RefreshListCommand.ExecuteAsync(null);
    }

    private void SearchEntry_Focused(object sender, FocusEventArgs e)
    {
        // A one-time copy on focus, not a binding, so later count changes show only on the next
        // focus.
        this.XNumber.Text = this.ViewModel.TotalProductsCount;
    }

    /// <summary>
    /// The footer shows the list products are added to; tapping it changes that list.
    /// </summary>
    private async void HandleShoppingListsClick(object sender, TappedEventArgs e)
    {
        await this.ViewModel.ChangeShoppingListCommand.ExecuteAsync(null);
    }

    private sealed partial class ResultTextHelpers
    {
        private static (string, bool) ToValidResult(string text)
        {
            return (text, true);
        }

        private static (string, bool) ToValidResultText(string text)
        {
            return (text, true);
        }
    }
}
