/*
 * Confirmation dialog that deletes a shopping list's checked products. The opener passes the list
 * ID and checked products in RemoveCheckedItemsDialogParameters. Remove sends the products' IDs to
 * the list service and closes the dialog; only on success does it broadcast
 * RemovedCheckedItemsMessage so listeners can refresh. Cancel just closes.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.Dialogs;

public class RemoveCheckedItemsDialogParameters
{
    public RemoveCheckedItemsDialogParameters(Guid shoppingListId, List<ProductDisplay> checkedProductList)
    {
        ShoppingListId = shoppingListId;
        // The list is kept by reference, so clearing it after a successful removal also empties
        // the caller's list.
        CheckedProductList = checkedProductList;
    }

    public Guid ShoppingListId { get; set; }

    public List<ProductDisplay> CheckedProductList { get; set; }
}

public partial class RemoveCheckedItemsDialogViewModel : ViewModelBase
{
    private IShoppingListService _shoppingListService;

    private Guid _shoppingListId;
    private List<ProductDisplay> _checkedProductList;

    public RemoveCheckedItemsDialogViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IShoppingListService shoppingListService) : base(navigationService, configurationService, dynatraceService)
    {
        _shoppingListService = shoppingListService;
    }

    protected override async void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);
        // Any other parameter type closes the dialog at once and leaves the fields unset.
        if (parameter is not RemoveCheckedItemsDialogParameters parameters)
        {
            await HidePopup();
            return;
        }
        _shoppingListId = parameters.ShoppingListId;
        _checkedProductList = parameters.CheckedProductList;
    }


    [RelayCommand]
    private async Task CancelAsync()
    {
        await HidePopup();
    }

    [RelayCommand]
    private async Task RemoveAsync()
    {
        var result = false;

        if (_checkedProductList != null)
            result = await RemoveCheckedItemsAsync();

        // The popup closes whether or not the deletion worked, and the message is sent after it
        // closes.
        await HidePopup();
        if (result)
            WeakReferenceMessenger.Default.Send(new RemovedCheckedItemsMessage());
    }

    private async Task<bool> RemoveCheckedItemsAsync()
    {
        var result = false;

        // A null or empty list returns false without calling the service, so no message is sent.
        if (_checkedProductList == null || !_checkedProductList.Any())
            return result;

        IsBusy = true;
        // Only product IDs are sent; three checked items give a list of three IDs.
        var productIds = _checkedProductList.Select(p => p.Product.ProductId).ToList();
        result = await _shoppingListService.DeleteProductsAsync(_shoppingListId.ToString(), productIds);

        if (result)
        {
            _checkedProductList.Clear();
        }

        IsBusy = false;

        return result;
    }
}
