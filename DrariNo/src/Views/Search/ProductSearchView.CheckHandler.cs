/*
 * Reacts to a check tap in the product search view by looking for a product that is already
 * checked, with recipe products ahead of search results. If a recipe product is checked, a
 * signed-in user's recipe products go to the edit-list service and the view closes. Otherwise the
 * check moves to the tapped product and a shopping-list popup opens; once it closes, a product
 * still checked is unchecked.
 */
using DrariNo.Resources.Strings;
using DrariNo.Services;
using DrariNo.ViewModels.Search;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.ShoppingLists;
using DrariNo.ViewModels;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;

namespace DrariNo.Views.Search
{
    public partial class ProductSearchView : ViewBase
    {
        void CheckClickedHandler(object sender, EventArgs e)
        {
            BindableObject elem = (BindableObject)sender!;
            ProductSearchViewModel vm = (ProductSearchViewModel)BindingContext;
            // Recipe products are tagged true and search results false. With nothing checked,
            // FirstOrDefault gives a default tuple whose Item1 is null; a null ItemsSource counts
            // as empty.
            var selectedItem = vm.CurrentRecipe.Products.Where(b => b.IsChecked).Select(b => (b, true))
                .Concat(vm.ItemsSource?.Where(b => b.IsChecked).Select(b => (b, false)) ?? Array.Empty<(ProductDisplay, bool)>())
                .FirstOrDefault();
            if (selectedItem.Item1 != null)
            {
                if (!ViewModel.Authenticated)
                {
                    vm.ShowLogin();
                    return;
                }
                selectedItem.Item1.IsChecked = false;
                if (selectedItem.Item2)
                {
                    // The handler is attached before the send, so it is in place when the service
                    // reports a status.
                    EditListService.CheckServiceStatus += subArgs =>
                    {
                        if (subArgs.Vm is not null)
                        {
                            OnCheckChanged(subArgs.Vm, false);
                        }
                    };
                    EditListService.AddAction.SendRecipeProducts(vm.CurrentRecipe.SrecipeId);
                    // The modal pop is queued on the main thread, so OnBackButtonClicked runs
                    // without waiting for it.
                    MainThread.BeginInvokeOnMainThread(async () => await Navigation.PopModalAsync());
                    OnBackButtonClicked(null, EventArgs.Empty);
                }
                else
                {
                    // The earlier checked result is cleared before the tapped product is marked.
                    OnCheckChanged(selectedItem.Item1, false);
                    OnCheckChanged((ProductDisplay)elem!.BindingContext, true);
                    // The task is discarded, so the handler returns while the popup is still open.
                    _ = ShowDialog((ProductDisplay)elem.BindingContext);
                }
            }
            else
            {
                OnCheckChanged((ProductDisplay)elem.BindingContext, true);
                _ = ShowDialog((ProductDisplay)elem.BindingContext);
            }

        }

        async Task ShowDialog(ProductDisplay display)
        {
            ProductSearchViewModel vm = (ProductSearchViewModel)BindingContext;
            // The spread builds a new list, so the insert below leaves Shoplists unchanged.
            List<ShoppingList> lists = [.. vm.Shoplists];
            lists.Insert(0, new() { Slid = ViewModel.SelectAPart.Slid, Name = ViewModel.SelectAPart.Name });
            // The height is the main display's width minus 50.
            Popup popup = new SearchPopups.ScanPopup(lists) { Size = new(DrariNo.BusinessLogic.Constants.DetailsPopupScale.GetWidth(), DeviceDisplay.MainDisplayInfo.Width - 50) };
            var result = await this.ShowPopupAsync(popup);
            // The check is cleared only after the popup has closed.
            if (display.IsChecked)
            {
                OnCheckChanged(display, false);
            }
        }
    }
}
