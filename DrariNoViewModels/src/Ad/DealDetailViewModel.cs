/*
 * Backs a deal detail screen that turns one weekly-ad coupon into an ad hoc shopping-list product,
 * which the user can add to the active shopping list, change the quantity of, or remove.
 * Initialization loads the active list first and then builds the product from the coupon, so an
 * entry already in the list for the same deal supplies the starting quantity. Quantity and delete
 * commands do not call the list service directly: they store the work in _action and call Reset on
 * adw, and TimerOnElapsed runs the stored action on the main thread when adw raises Elapsed. A
 * separate three-second timer hides the quantity adjuster after it is shown.
 */
using System.Timers;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.Ad;

public partial class DealDetailViewModel : ViewModelBase
{
    #region Fields

    /// <summary>
    /// Pending list update or delete. Each quantity or delete command overwrites it, so when adw
    /// fires only the most recently stored request runs.
    /// </summary>
    private Action _action;
    /// <summary>
    /// Work to run when _quantityAdjusterTimer elapses; QuantityTapped sets it to hide the
    /// adjuster.
    /// </summary>
    private Action _quantityTappedAction;
    
    /// <summary>
    /// Created in InitializeInternal with a 3000 ms interval and AutoReset off, so each Start
    /// produces a single Elapsed.
    /// </summary>
    private System.Timers.Timer _quantityAdjusterTimer;

    /// <summary>
    /// Supplies CustomerMemberId, which becomes CreatedBy on the ad hoc product.
    /// </summary>
    private readonly ISharedService ads;
    /// <summary>
    /// Reads the active list and adds, updates and deletes products in it.
    /// </summary>
    private readonly IShoppingListService adt;
    /// <summary>
    /// Looks up user-facing strings by key.
    /// </summary>
    private readonly ILocalizationService adu;
    /// <summary>
    /// Used to run timer callbacks on the main thread.
    /// </summary>
    private readonly IDeviceService adv;
    /// <summary>
    /// Drives the delayed list writes held in _action.
    /// </summary>
    private readonly ITimerService adw;

    #endregion

    #region Constructor

    public DealDetailViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ISettingsService settingsService,
        ISharedService sharedService,
        IShoppingListService shoppingListService,
        ILocalizationService localizationService,
        IDeviceService deviceService,
        ITimerService timerService)
        : base(navigationService, configurationService, dynatraceService)
    {
        ads = sharedService;
        adt = shoppingListService;
        adu = localizationService;
        adv = deviceService;
        adw = timerService;
    }

    #endregion

    #region BindableProperties

    [ObservableProperty]
    private WeeklyAdCouponItem _coupon;
    
    [ObservableProperty]
    private string? _userShoppingListText;

    [ObservableProperty]
    private ShoppingListDisplay? _selectedShoppingListDisplay;
    
    [ObservableProperty]
    private bool _isQuantityAdjusterVisible;
    
    [ObservableProperty]
    private bool _isAddedInCurrentShoppingList;

    [ObservableProperty]
    private ProductDisplay? _adhocProductDisplayWithDeal;

    #endregion

    #region Initialization

    /// <summary>
    /// Order matters here. The list must be loaded before AdhocProductFromDeal runs so it can find
    /// an existing entry's quantity. If the parameter is not a WeeklyAdCouponItem, Coupon is null
    /// and no product display is built, but both timers are still wired.
    /// </summary>
    protected override async void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        Coupon = parameter as WeeklyAdCouponItem;
        await InitializeShoppingList();
        RegisterMessages();

        if (Coupon != null)
        {
            var w = AdhocProductFromDeal(Coupon);
            AdhocProductDisplayWithDeal = new ProductDisplay(w, adu);
            UpdateProductsInShoppingList();
        }

        adw.Elapsed += TimerOnElapsed;
        adw.SetAutoReset(false);
        
        _quantityAdjusterTimer = new (3000);
        _quantityAdjusterTimer.Elapsed += OnQuantityTimerElapsed;
        _quantityAdjusterTimer.AutoReset = false;
    }

    /// <summary>
    /// In the else branch the display is cleared before the text is set, because clearing it runs
    /// OnSelectedShoppingListDisplayChanged, which would otherwise replace the no-list text with
    /// the AddTo prefix. In the found branch, that same handler replaces the null text with AddTo
    /// plus the list name.
    /// </summary>
    private async Task InitializeShoppingList()
    {
        ShoppingList? selectedList = await adt.GetActiveShoppingList();
        if (selectedList != null)
        {
            UserShoppingListText = null;
            SelectedShoppingListDisplay = new ShoppingListDisplay(selectedList);
        }
        else
        {
            SelectedShoppingListDisplay = null;
            UserShoppingListText = adu.GetString("NoShoppingListSelectedText");
        }
    }

    /// <summary>
    /// The handler is static and receives the view model as r, so the lambda captures nothing.
    /// Selecting a list replaces the display and recomputes whether the deal is already in it.
    /// </summary>
    private void RegisterMessages()
    {
        // Shopping list select message
        StrongReferenceMessenger.Default.Register<DealDetailViewModel, SelectShoppingListMessage>(this, static (r, selectedShoppingListMessage) =>
        {
            r.SelectedShoppingListDisplay = selectedShoppingListMessage.Value;
            r.UpdateProductsInShoppingList();
        });
    }

    /// <summary>
    /// The product always gets a new GUID id, but its Quantity comes from the list's ad hoc entry
    /// with the same DealId, matched against deal.Id.ToString(). For example, an entry for deal 42
    /// with Quantity 3 gives 3; no entry, or no selected list, gives 1.
    /// </summary>
    private Product AdhocProductFromDeal(WeeklyAdCouponItem deal)
    {
        Product? adhocProductInList = SelectedShoppingListDisplay?.ShoppingList.AdhocProducts
            ?.Where(p => p.DealId == deal.Id.ToString())
            .FirstOrDefault();

        var product = new Product
        {
            ProductId = Guid.NewGuid().ToString(),
            TagLine1 = deal.Title,
            TagLine2 = deal.Name,
            CatDesc = "Generic Items",
            CreatedBy = ads.CustomerMemberId,
            CreatedDate = DateTime.Now,
            ProductWDCode = 0,
            IsAdhoc = true,
            Quantity = adhocProductInList?.Quantity ?? 1,
            FrontImage = "genericitemicon",
            FrontThumbImage = "adhocproduct.png",
            DealId = deal.Id.ToString(),
            RetailSize = 0,
            RetailUOM = string.Empty
        };

        return product;
    }
    
    /// <summary>
    /// Marks the display as added when the selected list holds any ad hoc product with the same
    /// DealId. No selected list, or no ad hoc products, yields false.
    /// </summary>
    private void UpdateProductsInShoppingList()
    {
        if (AdhocProductDisplayWithDeal != null)
        {
            AdhocProductDisplayWithDeal.IsAddedInCurrentShoppingList = 
                SelectedShoppingListDisplay?.ShoppingList.AdhocProducts?.Any(p => p.DealId == AdhocProductDisplayWithDeal?.DealId) ?? false;
        }
    }

    #endregion

    #region ShoppingList Presenters Actions

    /// <summary>
    /// Runs later from _action. It sends the Product as already adjusted by the quantity commands,
    /// so the change is local first and persisted here. The analytics event is sent whether or not
    /// the update succeeds.
    /// </summary>
    private async Task UpdateProductAction(ProductDisplay productDisplay)
    {
        IsBusy = true;

        var success = await adt.UpdateProductAsync(productDisplay.ShoppingListId!.ToString(), productDisplay.Product);
        FirebaseExtensions.SendListProductQuantityUpdateAnalytics(this, productDisplay.Product);
        
        if (success)
        {
            Console.WriteLine($"Product updated: {productDisplay.ProductName} Quantity {productDisplay.Product.Quantity}");
        }

        IsBusy = false;
    }

    /// <summary>
    /// On success the ProductId is cleared and every local ad hoc entry for the deal is removed, so
    /// UpdateProductsInShoppingList then reports the deal as not added. IsBusy was raised by
    /// DeleteProductFromShoppingList and is lowered here on both outcomes.
    /// </summary>
    private async Task DeleteProductAction(ProductDisplay productDisplay)
    {
        bool success = false;
        if (productDisplay.Product.ProductId != null)
        {
            success = await adt.DeleteProductAsync(productDisplay.ShoppingListId!.ToString(), productDisplay.Product.ProductId);
        }
        
        if (success)
        {
            productDisplay.Product.ProductId = null;
            SelectedShoppingListDisplay?.ShoppingList?.AdhocProducts?.RemoveAll(p => p.DealId == productDisplay.DealId);
            ShowToast(ToastTypes.Success, adu.GetString("ItemRemovedFromShoppingListSuccessToastMessage"), 5);
            UpdateProductsInShoppingList();
        }
        IsBusy = false;
    }

    #endregion

    #region ShoppingList Presenters Command Actions

    /// <summary>
    /// Adds only when a coupon, a selected list with a non-empty id and a product all exist;
    /// otherwise success stays false and the failure toast is shown. After a successful add the
    /// product is also appended to the local list, so the added flag updates without reloading.
    /// </summary>
    [RelayCommand]
    private async Task AddProduct()
    {
        if (SelectedShoppingListDisplay != null)
        {
            FirebaseExtensions.SendRewardsDotwProductAddAnalytics(this);
        }

        try
        {
            IsBusy = true;
            bool success = false;
            Guid? shoppingListId = null;

            if (Coupon != null)
            {
                ShoppingList? shoppingList = SelectedShoppingListDisplay?.ShoppingList;
                string? selectedListId = shoppingList?.Id.ToString();
                shoppingListId = shoppingList?.Id;

                if (!string.IsNullOrEmpty(selectedListId) && AdhocProductDisplayWithDeal?.Product != null)
                {
                    success = await adt.AddProductToShoppingList(AdhocProductDisplayWithDeal.Product, selectedListId);
                }
            }
            
            if (success)
            {
                bool isActionInvoked = false;
                // The toast may invoke this more than once. The flag limits navigation to the
                // first call, which uses the list id captured before the add.
                async void ViewShoppingListAction()
                {
                    if (!isActionInvoked)
                    {
                        isActionInvoked = true;
                        await NavigateTo(NavigationKeys.Lists.ListDetail, shoppingListId);
                    }
                }
                
                if (AdhocProductDisplayWithDeal?.Product != null)
                    SelectedShoppingListDisplay?.ShoppingList?.AdhocProducts?.Add(AdhocProductDisplayWithDeal.Product);

                UpdateProductsInShoppingList();
                ShowToast(ToastTypes.Success, adu.GetString("ItemAddedToShoppingListSuccessToastMessage"), adu.GetString("ToastMessageView"), ViewShoppingListAction);
            }
            else
            {
                ShowToast(ToastTypes.Failure, string.Format(adu.GetString("ItemAddedToShoppingListFailedToastMessage")), 5);
            }
        }
        catch (Exception e)
        {
            ShowToast(ToastTypes.Failure, string.Format(adu.GetString("ItemAddedToShoppingListFailedToastMessage"), e.Message), 5);
        }
        finally
        {
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task ChangeShoppingList()
    {
        await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList);
    }
    
    /// <summary>
    /// Changes both the display and its Product so the screen and the payload stay in step, then
    /// calls Reset on adw. Rapid taps change the quantity only locally until the stored update
    /// runs.
    /// </summary>
    [RelayCommand]
    private void IncreaseProductQuantity()
    {
        if (SelectedShoppingListDisplay == null)
            return;

        if (AdhocProductDisplayWithDeal != null)
        {
            AdhocProductDisplayWithDeal.Quantity += 1;
            AdhocProductDisplayWithDeal.Product.Quantity += 1;
            AdhocProductDisplayWithDeal.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
            _action = () => UpdateProductAction(AdhocProductDisplayWithDeal);
        }
        
        adw.Reset();
    }
    
    [RelayCommand]
    private void DecreaseProductQuantity()
    {
        // Stops at zero: a Quantity of 1 becomes 0, and a further tap does nothing and does not
        // call Reset on adw.
        if (AdhocProductDisplayWithDeal is
        {
            Quantity: > 0
        } && SelectedShoppingListDisplay != null)
        {
            AdhocProductDisplayWithDeal.Quantity -= 1;
            AdhocProductDisplayWithDeal.Product.Quantity -= 1;
            AdhocProductDisplayWithDeal.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
            _action = () => UpdateProductAction(AdhocProductDisplayWithDeal);
            adw.Reset();
        }
    }
    
    [RelayCommand]
    private void DeleteProductFromShoppingList()
    {
        if (SelectedShoppingListDisplay == null)
            return;

        if (AdhocProductDisplayWithDeal != null)
        {
            AdhocProductDisplayWithDeal.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
            _action = () => DeleteProductAction(AdhocProductDisplayWithDeal);
        }

        // IsBusy stays true until DeleteProductAction completes after adw fires.
        IsBusy = true;
        adw.Reset();
    }

    [RelayCommand]
    private void QuantityTapped()
    {
        // Each tap shows the adjuster and restarts the three-second countdown, pushing the hide
        // back by another three seconds.
        IsQuantityAdjusterVisible = true;
        _quantityTappedAction = () => IsQuantityAdjusterVisible = false;
        ResetTimer();
    }

    #endregion
    
    #region Methods

    /// <summary>
    /// Generated hook that runs when SelectedShoppingListDisplay changes. A null value yields the
    /// AddTo text with nothing after it.
    /// </summary>
    partial void OnSelectedShoppingListDisplayChanged(ShoppingListDisplay? value)
    {
        UserShoppingListText = $"{adu.GetString("AddTo")} {value?.Name}";
    }

    /// <summary>
    /// Stop then Start restarts the countdown from the full interval. The null checks cover calls
    /// made before InitializeInternal creates the timer.
    /// </summary>
    private void ResetTimer()
    {
        _quantityAdjusterTimer?.Stop();
        _quantityAdjusterTimer?.Start();
    }

    /// <summary>
    /// Runs the stored action through adv.RunOnMainThread. Nothing happens if no command has stored
    /// an action yet.
    /// </summary>
    private async void TimerOnElapsed()
    {
        if (_action is null) return;
        await adv.RunOnMainThread(_action);
    }
    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, so hiding the adjuster goes
    /// through adv.RunOnMainThread.
    /// </summary>
    private async void OnQuantityTimerElapsed(object? sender, ElapsedEventArgs elapsedEventArgs)
    {
        if(_quantityTappedAction is null) return;
        await adv.RunOnMainThread(_quantityTappedAction!);
    }

    #endregion
}
