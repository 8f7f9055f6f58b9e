/*
 * Shows one buy-one-get-one deal product passed in on navigation and lets the user add it to a
 * shopping list, update it there, or delete it from that list. InitializeInternal copies the
 * deal's text and image into bindable properties, loads the active shopping list, and registers
 * for SelectShoppingListMessage so that a list picked on the choose-list page (opened by
 * ChangeShoppingListAsync) becomes SelectedShoppingListDisplay. The add, update and delete
 * commands set IsLoading around calls to the shopping list service and report outcomes through
 * toasts. The quantity commands only change local counts and stamp the selected list's id on the
 * product display, which UpdateProductAsync and DeleteProductFromShoppingListAsync then use.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
// ReSharper disable PartialTypeWithSinglePart

namespace DrariNo.ViewModels.Ad;

public partial class BogoDetailViewModel : ViewModelBase
{
    private readonly IShoppingListService _shoppingListService;
    private readonly ISettingsService _settingsService;
    private readonly ILocalizationService _localizationService;

    /// <summary>
    /// Set only when the navigation parameter is a ProductDisplay.
    /// </summary>
    [ObservableProperty] private ProductDisplay? _currentProductDisplay;
    [ObservableProperty] private ShoppingListDisplay? _selectedShoppingListDisplay;

    // BOGO Details
    [ObservableProperty] private string _productName;
    [ObservableProperty] private string? _dealValidity;
    [ObservableProperty] private string? _prePrice;
    [ObservableProperty] private object? _saleStory;

    /// <summary>
    /// True only when ProductImages holds more than one entry after LoadImages.
    /// </summary>
    [ObservableProperty] private bool _isSwipeEnabled;
    
    [ObservableProperty] private bool _isLoading;

    
    public BogoDetailViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService,
        ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
    {
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;
        _localizationService = localizationService;
        ProductImages = new ObservableCollection<string>();    
    }

    /// <summary>
    /// Expects a ProductDisplay as the parameter; any other value, including null, sends the user
    /// straight back.
    /// </summary>
    protected override async void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);
        
        if (parameter is ProductDisplay productDisplay)
        {
            CurrentProductDisplay = productDisplay;

            // Without a deal, name, validity, pre-price and sale story keep their defaults.
            if (productDisplay.Deal != null)
            {
                DealValidity = productDisplay.Deal.DealValidity;
                PrePrice = productDisplay.Deal.PrePriceText;
                SaleStory = productDisplay.Deal.SaleStory;
                ProductName = productDisplay.Deal.Name;

            }

            LoadImages(productDisplay);


            // The active list is the default target for adding; when there is none, the add
            // command shows its failure toast until a list is chosen.
            var selectedList = await _shoppingListService.GetActiveShoppingList();

            if (selectedList != null)
                SelectedShoppingListDisplay = new ShoppingListDisplay(selectedList);
            else
                SelectedShoppingListDisplay = null;
            
            // The strong messenger holds this view model until it is unregistered; each message
            // replaces the target list with the one it carries.
            StrongReferenceMessenger.Default.Register<BogoDetailViewModel, SelectShoppingListMessage>(this, (r, message) =>
            {
                SelectedShoppingListDisplay = message.Value;
            });
            
        }
        else
        {
            await GoBack();
        }
    }
    public ObservableCollection<string> ProductImages { get; } 

    [RelayCommand]
    private async Task AddProductToShoppingListAsync(ProductDisplay productDisplay)
    {
        try
        {
            IsLoading = true;

            // A product with a null or empty id gets a new GUID string before it is sent.
            if (string.IsNullOrEmpty(productDisplay.Product.ProductId))
            {
                productDisplay.Product.ProductId = Guid.NewGuid().ToString();
            }

            productDisplay.Product.CreatedBy = _settingsService.JALVIRIOMemberId;
            productDisplay.Product.CreatedDate = DateTime.Now;

            // With no selected list, the generic unknown-error failure toast is shown and nothing
            // is sent.
            var shoppingList = SelectedShoppingListDisplay?.ShoppingList;

            if (shoppingList != null)
            {
                var result = await _shoppingListService.AddProductToShoppingList(productDisplay.Product, shoppingList.Id.ToString());

                if (result)
                {
                    // The toast action guards itself with this flag, so repeated taps navigate to
                    // the list detail page at most once.
                    bool isActionInvoked = false;
                    // Adds the product to the locally held list too, so its Products reflect the
                    // add without a reload.
                    SelectedShoppingListDisplay?.ShoppingList?.Products?.Add(productDisplay.Product);
                    ShowToast(ToastTypes.Success, _localizationService.GetString("ItemAddedToShoppingListSuccessToastMessage"), _localizationService.GetString("ToastMessageView"),
                        async () =>
                        {
                            if (isActionInvoked)
                                return;
                            
                            isActionInvoked = true;
                            await NavigateTo(NavigationKeys.Lists.ListDetail, shoppingList.Id);
                        }, 5);

                    productDisplay.IsAddedInCurrentShoppingList = true;
                }
                else
                {
                    ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), _localizationService.GetString("UnknownError","Unknown error")), 5);
                }
            }
            else
            {
                ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), _localizationService.GetString("UnknownError","Unknown error")), 5);
            }
            
        }
        catch (Exception e)
        {
            // A thrown exception's message fills the failure format in place of the unknown-error
            // text.
            ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), e.Message), 5);
        }

        // Reached after success, failure and caught exceptions alike, so the loading flag is
        // cleared in each case.
        IsLoading = false;

    }

    [RelayCommand]
    private async Task UpdateProductAsync(ProductDisplay productDisplay)
    {
        IsLoading = true;
        // Uses the list id stamped on the product display by the quantity commands, not
        // SelectedShoppingListDisplay.
        var result = await _shoppingListService.UpdateProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product);

        // Analytics are sent whether or not the update succeeded.
        FirebaseExtensions.SendListProductUpdateAnalytics(this, productDisplay.Product);

        // An unsuccessful update shows no toast.
        if (result)
        {
            bool isActionInvoked = false;
            ShowToast(ToastTypes.Success, _localizationService.GetString("ItemUpdatedOnListToastMessage"), _localizationService.GetString("ToastMessageView"),
                async () =>
                {
                    if (isActionInvoked)
                        return;
                            
                    isActionInvoked = true;
                    await NavigateTo(NavigationKeys.Lists.ListDetail, SelectedShoppingListDisplay?.ShoppingList.Id);
                }, 5);
        }

        IsLoading = false;
    }

    [RelayCommand]
    private void IncreaseProductQuantity(ProductDisplay productDisplay)
    {
        // Without a selected list nothing changes; otherwise the display count and the product's
        // own Quantity move together.
        if (SelectedShoppingListDisplay != null)
        {
            productDisplay.Quantity++;
            productDisplay.Product.Quantity++;
            productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
        }
    }
    
    [RelayCommand]
    private void DecreaseProductQuantity(ProductDisplay productDisplay)
    {
        // Never goes below 1 through this command: at 3 it becomes 2, at 1 the tap does nothing.
        if (productDisplay.Quantity > 1 && SelectedShoppingListDisplay != null)
        {
            productDisplay.Quantity--;
            productDisplay.Product.Quantity--;
            productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
        }
    }

    [RelayCommand]
    private async Task DeleteProductFromShoppingListAsync(ProductDisplay productDisplay)
    {
        if (SelectedShoppingListDisplay != null)
        {
            productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
            IsLoading = true;

            // A null ProductId short-circuits to false without calling the service.
            var result = productDisplay.Product.ProductId != null && await _shoppingListService.DeleteProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product.ProductId);

            if (result)
            {
                // Clearing the id means a later add of the same product gets a fresh GUID.
                productDisplay.Product.ProductId = null;
                // Removes every local entry sharing the product's ProductWDCode, not only one.
                SelectedShoppingListDisplay?.ShoppingList?.Products?.RemoveAll(p => p.ProductWDCode == productDisplay.Product.ProductWDCode);
                
                // Notifies other weak-messenger listeners before leaving the page.
                WeakReferenceMessenger.Default.Send(new ProductRemovedFromListMessage(productDisplay));

                await GoBack();
            }

            // On failure the page stays open and only the loading flag is reset.
            IsLoading = false;
        }
    }

    [RelayCommand]
    private async Task ChangeShoppingListAsync()
    {
        // The chosen list comes back through SelectShoppingListMessage, handled in
        // InitializeInternal.
        await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList);
    }


    /// <summary>
    /// Skips empty values and the two placeholder file names, so only real images count toward
    /// swiping.
    /// </summary>
    private void AddImageIfValid(string? imageUrl)
    {
        if (!string.IsNullOrEmpty(imageUrl) &&
            imageUrl != "product.png" &&
            imageUrl != "genericitemicon.png")
        {
            ProductImages.Add(imageUrl);
        }
    }

    private void LoadImages(ProductDisplay productDisplay)
    {
        if (productDisplay.Deal != null)
        {
            AddImageIfValid(productDisplay.Deal.LargeImageUrl);
            
            // The placeholder is skipped above, so a generic icon is added in its place to keep
            // the carousel from being empty.
            if (productDisplay.Deal.LargeImageUrl == "product.png")
            {
                ProductImages.Add("icon_generic_item_1x.png");
            }

            // With a single image, such as the generic icon alone, swiping stays off.
            IsSwipeEnabled = ProductImages.Count > 1;

        }
    }
}
