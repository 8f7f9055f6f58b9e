/*
 * Runs the shopping-list landing screen: it shows the user's lists, list starters, favorites and a
 * clipped-coupon count, and sends taps to detail pages or popups. On appearing it may show the
 * list tutorial, then asks for a favorite store if none is set, and then reloads everything. While
 * DisableScreenInteraction is true, every command and the favorites load return at once. The
 * selected list in ShoppingListDisplay is shared between list-detail navigation and the barcode
 * scanner, and list deletions elsewhere raise a toast here through the messenger.
 */
#region

using CommunityToolkit.Mvvm.Collections;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Customers;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Customers.Models;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
using DrariNo.ViewModels.Search;
using DrariNo.ViewModels.Store;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace DrariNo.ViewModels.Lists;

public partial class ListsLandingViewModel : StoreSelectorViewModel
{
    #region Services

    private readonly IShoppingListService _shoppingListService;
    protected readonly ISettingsService _settingsService;
    private readonly ILocalizationService _localizationService;
    private readonly ICouponService _couponService;
    private readonly IDeviceService _deviceService;
    private readonly ICustomerService _customerService;

    #endregion

    #region Data
    public ObservableCollection<ShoppingListDisplay> ListDisplay { get; } = new ObservableCollection<ShoppingListDisplay>();
    public ObservableCollection<ListStarterDisplay> ListStarters { get; } = new ObservableCollection<ListStarterDisplay>();
    public ObservableCollection<FavoriteDisplay> FavoriteList { get; } = new ObservableCollection<FavoriteDisplay>();
    public List<ObservableGroup<string, ProductDisplay>> GroupedData { get; } = new();
    public ObservableCollection<ProductDisplay> Products { get; } = new();
    /// <summary>
    /// Appended to by GetListStarterDetailsAsync for each product it builds, and never cleared in
    /// this class.
    /// </summary>
    List<ProductDisplay> ProductsList { get; } = new List<ProductDisplay>();

    /// <summary>
    /// Fallback image for favorites; LoadFavoritesAsync also uses it to skip products whose front
    /// image is already this generic icon.
    /// </summary>
    private readonly string _generalItemIcon = "icon_generic_item.png";

    [ObservableProperty]
    private ShoppingListDisplay _shoppingListDisplay;

    [ObservableProperty]
    private string _streetAddress;

    [ObservableProperty]
    private string _usersStoreAddress;

    [ObservableProperty]
    private string _shoppingListTitle;

    [ObservableProperty]
    public string _favoriteItemCount = string.Empty;

    [ObservableProperty]
    public string _favoriteItemImage = string.Empty;

    [ObservableProperty]
    private ObservableCollection<ProductGrouping> _productsGrouped = new();

    [ObservableProperty]
    private int _clippedSavingsCount;

    [ObservableProperty]
    private bool _hasClippedSavings;

    [ObservableProperty]
    private bool _isAnimating;

    [ObservableProperty]
    private bool _isRefreshing;

    [ObservableProperty]
    private bool _isListStartersLoaded;
    #endregion

    #region Helpers

    /// <summary>
    /// Set while the favorite-store popup is open so that taps, refreshes and the favorites load
    /// are ignored until a store is chosen.
    /// </summary>
    [ObservableProperty] private bool _disableScreenInteraction = default;

    #endregion

    #region Constructor
    public ListsLandingViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        ISettingsService settingsService,
        IDynatraceService dynatraceService,
        IShoppingListService shoppingListService,
        ILocalizationService localizationService,
        IDeviceService deviceService,
        ICouponService couponService,
        ICustomerService customerService) : base(
        navigationService,
        configurationService,
        dynatraceService,
        localizationService,
        deviceService,
        settingsService)
    {
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;
        _localizationService = localizationService;
        _couponService = couponService;
        _deviceService = deviceService;
        _customerService = customerService;

        var brand = _localizationService.GetString("Brand", "");

        // Starts with an empty list so bindings and the scanner command have a non-null selection
        // before any list is tapped.
        ShoppingListDisplay = new ShoppingListDisplay(new ShoppingList());
        StreetAddress = brand + _localizationService.GetString("PointsHistoryPageAt", "") + ApplicationSettings.WD_Address;
        Title = _localizationService.GetString("ShoppingListTitle", "");

        // The weak registration does not keep this view model alive; each deletion message only
        // shows a success toast.
        WeakReferenceMessenger.Default.Register<ShoppingListDeletedMessage>(this, OnShoppingListDeleted);
    }

    #endregion

    #region Life Cycle

    protected override async void OnAppearingInternal()
    {
        base.OnAppearingInternal();

        // The tutorial check finishes, including any tutorial popup, before the store prompt and
        // the data load start.
        await GetListTutorialInfo();
        FavoriteItemImage = _generalItemIcon;

        // With no stored store id, interaction is blocked until the store-selection popup returns,
        // so the user can't act on a screen that has no store.
        if (string.IsNullOrEmpty(_settingsService.UserStoreId))
        {
            DisableScreenInteraction = true;
            await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
            DisableScreenInteraction = false;
        }
        else
        {
            DisableScreenInteraction = false;
        }

        // Loads with the busy mask, unlike UpdateInternal and Refresh, which pass false.
        await LoadDataAsync();
    }

    /// <summary>A popup over the landing (create, rename, delete) closed: the lists again.</summary>
    protected override async void UpdateInternal() => await LoadDataAsync(false);
    #endregion

    #region Commands\Actions

    [RelayCommand]
    private async Task NavigateToListDetailAsync(ShoppingListDisplay shoppingListDisplay)
    {
        if (DisableScreenInteraction) return;
        // The tapped list becomes the shared selection that NavigateToScanner later passes as
        // SelectedShoppingList.
        ShoppingListDisplay = shoppingListDisplay;
        await NavigateTo(NavigationKeys.Lists.ListDetail, shoppingListDisplay.ShoppingList.Id);
    }

    [RelayCommand]
    internal async Task GoToFavoriteItemsAsync()
    {
        if (DisableScreenInteraction) return;
        await NavigateTo(NavigationKeys.Lists.ListFavoritedItems);
    }

    [RelayCommand]
    public async Task ShowCreateDialogAsync()
    {
        if (DisableScreenInteraction) return;
        // Without a favorite store, the store picker opens in place of the create-list dialog.
        if (string.IsNullOrEmpty(_settingsService.UserStoreId))
            await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
        else
            await ShowPopup(NavigationKeys.Lists.DialogCreateShoppingList, true, true);
    }

    [RelayCommand]
    internal async Task ShowManageDrawerAsync()
    {
        if (DisableScreenInteraction) return;
        await ShowPopup(NavigationKeys.Lists.DialogManageDrawer, true);
    }

    [RelayCommand]
    internal async Task ShowAddToListDrawerAsync()
    {
        if (DisableScreenInteraction) return;
        await ShowPopup(NavigationKeys.Lists.DialogAddToListDrawer, true);
    }

    [RelayCommand]
    public async Task GoToListStartersAsync()
    {
        if (DisableScreenInteraction) return;
        await NavigateTo(NavigationKeys.Lists.ListStarters, ListStarters);
    }

    [RelayCommand]
    public async Task GoToListStartersDetailsAsync(ListStarter listStarter)
    {
        if (DisableScreenInteraction) return;
        // The carousel position is found by matching ids; if no displayed starter matches,
        // IndexOf(null) gives -1 and "-1" is sent.
        FirebaseExtensions.SendListStarterCarouselAnalytics(this, listStarter.ListStarterID, ListStarters.IndexOf(ListStarters.FirstOrDefault(x => x.ListStarter.ListStarterID == listStarter.ListStarterID)).ToString());  //Firebase callout
        await NavigateTo(NavigationKeys.Lists.ListStartersDetail, listStarter);
    }

    [RelayCommand]
    private async Task NavigateToProductSearchPage()
    {
        if (DisableScreenInteraction) return;
        await NavigateTo(NavigationKeys.Search.SearchPage);
    }

    [RelayCommand]
    private async Task NavigateToScanner()
    {
        if (DisableScreenInteraction) return;

        // Without camera permission the command does nothing. With permission, any open popup is
        // hidden before the scanner opens, and the scanner is told to return to the lists landing.
        if (await _deviceService.HasCameraPermission())
        {
            await HidePopup();

            var parameters = new BarcodeScannerParameters(NavigationKeys.Lists.Landing)
            {
                SelectedShoppingList = ShoppingListDisplay?.ShoppingList
            };

            await NavigateTo(NavigationKeys.Search.BarcodeScanner, parameters);
        }
    }

    [RelayCommand]
    private async Task Refresh()
    {
        // Cleared before the guard, so the pull-to-refresh flag resets even when interaction is
        // blocked; IsAnimating tracks the reload itself.
        IsRefreshing = false;
        if (DisableScreenInteraction) return;
        IsAnimating = true;
        await LoadDataAsync(false);
        IsAnimating = false;
    }

    #endregion

    #region Content Loading
    /// <summary>
    /// The four loads run at the same time and write to separate collections and properties. IsBusy
    /// is set only when the mask is requested but is cleared after all four finish.
    /// </summary>
    internal async Task LoadDataAsync(bool useMask = true)
    {
        if (useMask)
            IsBusy = true;

        var tasks = new List<Task>();
        tasks.Add(LoadListStartersAsync());
        tasks.Add(LoadListsAsync());
        tasks.Add(LoadFavoritesAsync());
        tasks.Add(LoadWalletDataAsync());

        await Task.WhenAll(tasks);

        IsBusy = false;
    }

    internal async Task LoadListStartersAsync()
    {
        // Cleared before the fetch, so while IsListStartersLoaded is false the carousel is empty.
        ListStarters.Clear();
        IsListStartersLoaded = false;

        var result = await _shoppingListService.GetListStarter(null);

        // A null result or null starter list leaves the carousel empty but still marks it as
        // loaded.
        if (result?.ListStarters is not null)
            foreach (var listStarter in result.ListStarters)
            {
                ListStarters.Add(new ListStarterDisplay(listStarter));
            }

        IsListStartersLoaded = true;
    }

    internal async Task LoadFavoritesAsync()
    {
        // Skipped while the store popup blocks the screen, so FavoriteList and the count keep
        // their previous values.
        if (DisableScreenInteraction) return;
        FavoriteList.Clear();

        var results = await _shoppingListService.GetFavorites();
        
        // A null or empty result formats 0 into the localized "Favorites" text; for example, 3
        // favorites put 3 into that template.
        FavoriteItemCount = string.Format( _localizationService.GetString("Favorites", ""), results?.Count ?? 0);

        if (results is not null && results.Count > 0)
        {
            // Picks the first favorite that isn't ad hoc and whose front image differs from the
            // generic icon. If none qualifies, or its image is empty, the generic icon stays.
            if (!string.IsNullOrEmpty(FavoriteItemImage))
            {
                var product = results.Find(x => !x.IsAdhoc && x.FrontImage != _generalItemIcon);
                FavoriteItemImage =  product is not null && !string.IsNullOrEmpty(product.FrontImage) ? product.FrontImage : _generalItemIcon;
            }
            foreach (var item in results)
            {
                FavoriteList.Add(new FavoriteDisplay(item));

            }
        }
    }

    internal async Task LoadListsAsync()
    {
        // Lists are fetched for the stored member id. The old entries stay on screen until the
        // response arrives and are then replaced, so a null or empty result leaves the collection
        // empty.
        var results = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);

        ListDisplay.Clear();
        if (results is null || results.Count == 0)
            return;

        ListDisplay.AddRange(results.Select(x => new ShoppingListDisplay(x)));
    }

    internal async Task LoadWalletDataAsync()
    {
        // A null wallet result keeps the previous count and flag; otherwise the flag is true
        // exactly when the returned count is above zero.
        var walletResult = await _couponService.GetWalletAccountAsync(0, 100);

        if (walletResult is not null)
        {
            ClippedSavingsCount = walletResult.Count;
            HasClippedSavings = ClippedSavingsCount > 0;
        }
    }

    private void OnShoppingListDeleted(object recipient, ShoppingListDeletedMessage message)
    {
        ShowToast(ToastTypes.Success, _localizationService.GetString("ShoppingListDeleteSuccessToastMessage", ""), 5);
    }

    private async Task GetListTutorialInfo()
    {
        var customerResponse= await _customerService.SearchCustomerAsync(new CustomerSearchRequest()
        {
            MemberId = _settingsService.JALVIRIOMemberId
        });

        // The tutorial popup is shown only for a successful response with at least one customer,
        // and only the first customer's flag is read.
        if (customerResponse != null && customerResponse.Customers != null && customerResponse.IsSuccessful && customerResponse.Customers.Count > 0)
        {
            var firstCustomer = customerResponse.Customers.First();
            if (firstCustomer != null)
            {
                if (firstCustomer.ShoppingListTutorialEnabled)
                    await ShowPopup(NavigationKeys.Lists.ListTutorial, true);
            }
        }
    }

    internal async Task GetListStarterDetailsAsync(string listStarterId)
    {
        var result = await _shoppingListService.GetListStarterDetails(listStarterId);

        if (result is null || result.Products is null)
            return;

        // The ObservableCollection constructor enumerates the Select at once. Missing front or
        // thumb images get the localized generic icon by changing the source product, and each
        // selected ProductDisplay is also added to ProductsList.
        var productDisplayList = new ObservableCollection<ProductDisplay>(result.Products.Select(pd =>
        {
            if (string.IsNullOrWhiteSpace(pd.FrontImage))
                pd.FrontImage = _localizationService.GetString("GeneralItemIcon", "");

            if (string.IsNullOrWhiteSpace(pd.FrontThumbImage))
                pd.FrontThumbImage = _localizationService.GetString("GeneralItemIcon", "");

            var displayItem = new ProductDisplay(pd, _localizationService) { IsSelected = true };
            ProductsList.Add(displayItem);

            return displayItem;
        }));
    }

    #endregion
}
