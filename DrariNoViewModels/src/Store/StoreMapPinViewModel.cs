/*
 * Handles a store pin on a map screen: it shows one store's details and lets the user make that
 * store their own. InitializeInternal takes a StoreLocatorDisplayList as the navigation parameter
 * and prepares its banner text and empty-heart icon. DisplayStoreDetails closes the popup and
 * opens the store details page. FavoriteStore copies the store's fields into ApplicationSettings
 * and the settings service, then updates the store through the store service. If the user has no
 * shopping lists yet, it creates a default one, and finally returns to the previous page and
 * notifies listeners.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Store;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.Store;

public partial class StoreMapPinViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IStoreService _storeService;
    private readonly ISettingsService _settingsService;
    private readonly IShoppingListService _shoppingListService;
    /// <summary>
    /// Brand text, read once from the "Brand" localization key at construction and used as the
    /// prefix of each pin's BannerStoreType.
    /// </summary>
    private readonly string _bannerName;

    [ObservableProperty]
    public Support.StoreLocatorDisplayList? _storeLocatorItem;

    /// <summary>
    /// Starts true, is set to false while FavoriteStore runs, and is set back to true after the
    /// popup is hidden.
    /// </summary>
    [ObservableProperty]
    private bool _isClicked = true;
    
    
    public StoreMapPinViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IShoppingListService shoppingListService,
        IStoreService storeService,
        ILocalizationService localizationService,
        ISettingsService settingsService) : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _storeService = storeService;
        _settingsService = settingsService;
        _shoppingListService = shoppingListService;

        _bannerName = _localizationService.GetString("Brand");
    }
   

    #region Command Methods

    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        // Only a StoreLocatorDisplayList parameter is used; any other parameter leaves
        // StoreLocatorItem as it was.
        if (parameter is Support.StoreLocatorDisplayList)
        {
            StoreLocatorItem = parameter as Support.StoreLocatorDisplayList;

            if (StoreLocatorItem is not null)
            {
                if (StoreLocatorItem.StoreLocatorDisplayItem is not null)
                {
                    // Builds "brand + space + store type", so brand B and type T give "B T"; a
                    // null Location yields the brand followed by a trailing space.
                    StoreLocatorItem.StoreLocatorDisplayItem.BannerStoreType =
                        _bannerName + " " + StoreLocatorItem.StoreLocatorDisplayItem.Location?.StoreTypeDescription;
                }

                // The pin always starts with the empty heart, even for a store the user has
                // already chosen; FavoriteStore switches it to the filled heart.
                StoreLocatorItem.FavoriteIcon = "icon_empty_heart.png";
            }
        }
    }

    [RelayCommand]
    public async Task DisplayStoreDetails()
    {
        // FavoriteStore sets IsBusy, so a details tap during favoriting is ignored.
        if (IsBusy)
        {
            return;
        }

        await HidePopup();

        // Passes the store code as a string; if the item or display item is null, the navigation
        // parameter is null.
        await NavigateTo(NavigationKeys.Store.StoreDetails, StoreLocatorItem?.StoreLocatorDisplayItem?.StoreCode.ToString());
    }

    [RelayCommand]
    public async Task FavoriteStore()
    {
        // Nothing happens without a display item, so IsBusy and IsClicked change only when a store
        // is actually chosen.
        if (StoreLocatorItem?.StoreLocatorDisplayItem is not null)
        {
            IsBusy = true;
            IsClicked = false;
            // Analytics are sent before any setting is overwritten.
            this.SendProfileChangeLocationAnalytics();

            StoreLocatorItem.FavoriteIcon = "icon_heart_fill.png";

            // The string settings below are written as an empty string when the source is null or
            // empty, so none of them receive null from here.
            ApplicationSettings.WD_StoreOpenDate =
                StoreLocatorItem.StoreLocatorDisplayItem.StoreOpenDate;

            if (StoreLocatorItem.StoreLocatorDisplayItem.Address is not null)
            {
                ApplicationSettings.WD_Zip = string.IsNullOrEmpty(StoreLocatorItem.StoreLocatorDisplayItem.Address.ZipCode)
                    ? string.Empty
                    : StoreLocatorItem.StoreLocatorDisplayItem.Address.ZipCode;

                ApplicationSettings.WD_Address = string.IsNullOrEmpty(StoreLocatorItem.StoreLocatorDisplayItem.Address.AddressLine2)
                    ? string.Empty
                    : StoreLocatorItem.StoreLocatorDisplayItem.Address.AddressLine2;

                ApplicationSettings.WD_ShoppingCenterAddress = string.IsNullOrEmpty(StoreLocatorItem.StoreLocatorDisplayItem.Address.AddressLine1)
                    ? string.Empty
                    : StoreLocatorItem.StoreLocatorDisplayItem.Address.AddressLine1;

                ApplicationSettings.WD_City = string.IsNullOrEmpty(StoreLocatorItem.StoreLocatorDisplayItem.Address.City)
                    ? string.Empty
                    : StoreLocatorItem.StoreLocatorDisplayItem.Address.City;

                ApplicationSettings.WD_State = string.IsNullOrEmpty(StoreLocatorItem.StoreLocatorDisplayItem.Address.State)
                    ? string.Empty
                    : StoreLocatorItem.StoreLocatorDisplayItem.Address.State;
            }

            if (StoreLocatorItem.StoreLocatorDisplayItem?.Location is not null)
            {
                // A missing latitude or longitude is stored as 0 through GetValueOrDefault.
                ApplicationSettings.WD_Latitude = StoreLocatorItem.StoreLocatorDisplayItem.Location.Latitude.GetValueOrDefault();
                ApplicationSettings.WD_Longitude = StoreLocatorItem.StoreLocatorDisplayItem.Location.Longitude.GetValueOrDefault();

                ApplicationSettings.WD_LocationTypeDescription = string.IsNullOrEmpty(StoreLocatorItem.StoreLocatorDisplayItem.Location.StoreTypeDescription)
                        ? string.Empty
                        : StoreLocatorItem.StoreLocatorDisplayItem.Location.StoreTypeDescription;
            }

            ApplicationSettings.WD_DepartmentList = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.DepartmentList)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.DepartmentList;

            ApplicationSettings.FlyerID = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.WeeklyAds)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.WeeklyAds;

            ApplicationSettings.WD_StorePhone = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.Phone)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.Phone;

            ApplicationSettings.UserChainID = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.Chain_ID)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.Chain_ID;

            ApplicationSettings.WD_Description = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.StoreInformation)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.StoreInformation;

            ApplicationSettings.WD_Name = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.StoreName)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.StoreName;

            ApplicationSettings.WD_StoreBannerDescription = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.StoreBannerTypeDescription)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.StoreBannerTypeDescription;

            ApplicationSettings.WD_WorkingHours = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.WorkingHours)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.WorkingHours;

            ApplicationSettings.ParentStoreID = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.ParentStore)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.ParentStore;

            // ChildStore is stored as its ToString text.
            ApplicationSettings.ChildStore = StoreLocatorItem?.StoreLocatorDisplayItem?.ChildStore.ToString() ?? string.Empty;

            ApplicationSettings.ChildPhone = string.IsNullOrEmpty(StoreLocatorItem?.StoreLocatorDisplayItem?.ChildPhone)
                ? string.Empty
                : StoreLocatorItem.StoreLocatorDisplayItem.ChildPhone;

            // The store code becomes the user's store id, and the same id is then passed to
            // UpdateStore.
            _settingsService.UserStoreId = StoreLocatorItem?.StoreLocatorDisplayItem?.StoreCode.ToString() ?? string.Empty;

            if(_settingsService.UserStoreId is not null)
            {
                await _storeService.UpdateStore(_settingsService.UserStoreId);
                // The list count is checked only after the store update, and a default list is
                // created only when the count is exactly 0.
                var numberOfShoppingLists = await _shoppingListService.GetShoppingListCount();

                if (numberOfShoppingLists == 0)
                {
                    await CreateDefaultShoppingList();
                }
            }

            // The popup is closed and the busy flags are reset before navigating back, and
            // StoreSelectedMessage is sent only after GoBack completes.
            await HidePopup();

            IsBusy = false;
            IsClicked = true;

            await GoBack();

            WeakReferenceMessenger.Default.Send(new StoreSelectedMessage());

            // The receipts dialog opens last, on the page reached by GoBack, and only while
            // DisplayEReceiptTutorial is true.
            if (ApplicationSettings.DisplayEReceiptTutorial)
            {
                await ShowPopup(NavigationKeys.Dialogs.EnableReceiptsDialog, true);
            }
        }
    }

    /// <summary>
    /// Creates a shopping list named after the user, marks it active and announces it; if a list
    /// with that name already exists, it does nothing and shows no toast.
    /// </summary>
    internal async Task CreateDefaultShoppingList()
    {
        // With FirstName F and localized "ShoppingList" text L, the name is "F's L".
        var defaultListName = $"{_settingsService.FirstName}'s {_localizationService.GetString("ShoppingList")}";

        if (!await _shoppingListService.DoesListNameExist(defaultListName))
        {
            // The new list gets a fresh Guid, a UTC creation time and empty product collections,
            // and the same Id is later used to activate it.
            var newShoppingList = new ShoppingList()
            {
                Id = Guid.NewGuid(),
                Name = defaultListName,
                CreatedBy = _settingsService.JALVIRIOMemberId,
                CreatedDate = DateTime.UtcNow,
                Products = new List<Product>(),
                AdhocProducts = new List<Product>()
            };

            // Only a result of true counts as success; false or null falls through to the failure
            // toast.
            bool? result = await _shoppingListService.CreateShoppingList(newShoppingList);

            if (result.HasValue && result.HasValue && result.Value)
            {
                _shoppingListService.SetActiveShoppingList(newShoppingList.Id);
                // Activation happens before the selection message is sent, and the message wraps
                // the same list object in a ShoppingListDisplay.
                StrongReferenceMessenger.Default.Send(new SelectShoppingListMessage(new ShoppingListDisplay(newShoppingList)));
            }
            else
            {
                ShowToast(ToastTypes.Failure, _localizationService.GetString("ShoppingListCreateFailedToastMessage"));
            }
        }
    }
    #endregion
}
