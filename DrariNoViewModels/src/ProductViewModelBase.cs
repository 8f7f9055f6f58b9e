/*
 * Lets the user add products to the active shopping list, change their quantities, delete them,
 * and open product, bogo and note pages. Quantity and delete taps change local state at once and
 * queue one server call per product in _actions. The timer service's Elapsed handler later runs
 * that queue on the main thread. A separate three-second timer hides the quantity adjusters that
 * taps have shown. The selected list is set by LoadShoppingList or a SelectShoppingListMessage,
 * and UpdateProductsInShoppingList copies its product set onto the IsAddedInCurrentShoppingList
 * flag of each Products item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Collections;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;
using System.Collections.ObjectModel;
using System.Timers;
using Timer = System.Timers.Timer;

namespace DrariNo.ViewModels;

public abstract partial class ProductViewModelBase : ListViewModelBase
{

    protected readonly ISettingsService _settingsService;
    protected readonly IShoppingListService _shoppingListService;
    protected readonly ILocalizationService _localizationService;
    /// <summary>
    /// Its Elapsed event drives the flush of _actions. Each method that queues a call invokes Reset
    /// on it, and auto-reset is turned off in the constructor.
    /// </summary>
    private readonly ITimerService _timerService;
    protected readonly IDeviceService _deviceService;
    /// <summary>
    /// Pending server calls keyed by product WD code, so repeated taps on one product keep only the
    /// latest update or delete. Cleared when each flush starts.
    /// </summary>
    private readonly Dictionary<string, Action> _actions = new();
    /// <summary>
    /// Holds one hide action per tap, so duplicates are expected. Tapping one product twice queues
    /// two actions that set the same flag to false.
    /// </summary>
    private readonly List<Action> _quantityTappedActions = new();
    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why its handler locks
    /// the list and marshals each action through RunOnMainThread.
    /// </summary>
    private readonly Timer _quantityAdjusterTimer;

    /// <summary>
    /// This class never adds items here. UpdateProductsInShoppingList only refreshes the membership
    /// flag of whatever items are present.
    /// </summary>
    public ObservableCollection<ProductDisplay> Products { get; } = new();

    [ObservableProperty] 
    private ShoppingListDisplay _selectedShoppingListDisplay;

    [ObservableProperty]
    private string _totalProductsCount;

    public AsyncRelayCommand ChangeShoppingListCommand { get; }

    public AsyncRelayCommand<ProductDisplay> NavigateToProductDetailsCommand { get; }

    public AsyncRelayCommand<ProductDisplay> AddProductToShoppingListCommand { get; }

    public RelayCommand<ProductDisplay> DecreaseProductQuantityCommand { get; }

    public RelayCommand<ProductDisplay> IncreaseProductQuantityCommand { get; }

    public RelayCommand<ProductDisplay> DeleteProductFromShoppingListCommand { get; }

    public RelayCommand<ProductDisplay> QuantityTappedCommand { get; }
    public RelayCommand QuantityAdjustedCommand { get; }

    public AsyncRelayCommand<ProductDisplay> NavigateToAddNoteAsyncCommand { get; }

    protected ProductViewModelBase(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, 
        ISettingsService settingsService, IShoppingListService shoppingListService, ILocalizationService localizationService, ITimerService timerService, IDeviceService deviceService)
        : base(navigationService, configurationService, dynatraceService)
    {            
        _settingsService = settingsService;
        _shoppingListService = shoppingListService;
        _localizationService = localizationService;
        _timerService = timerService;
        _deviceService = deviceService;

        // Flushes queued quantity and delete calls on the main thread, one after another. The
        // queue is copied and cleared first, so items added during the awaits wait for the next
        // flush.
        _timerService.Elapsed += async () =>
        {
            // An empty queue returns without taking the lock.
            if (_actions is not { Keys.Count: > 0 })
                return;

            List<Action> pending;
            lock (_actions)
            {
                pending = _actions.Values.ToList();
                _actions.Clear();
            }

            foreach (var action in pending)
            {
                // The queued delegates are plain Actions that start async calls. Each one returns
                // at its first await, so the loop does not wait for the server calls to finish.
                await deviceService.RunOnMainThread(action);
            }
        };

        _timerService.SetAutoReset(false);

        // The interval is 3000 ms, so adjusters hide three seconds after the last tap or
        // adjustment, because ResetTimer restarts the interval each time.
        _quantityAdjusterTimer = new Timer(3000);
        _quantityAdjusterTimer.Elapsed += OnQuantityTimerElapsed;
        _quantityAdjusterTimer.AutoReset = false;

        // The strong messenger keeps this instance reachable until it is unregistered. A new
        // selection replaces the list and recomputes which displayed products are already in it.
        StrongReferenceMessenger.Default.Register<ProductViewModelBase, SelectShoppingListMessage>(this,
            (r, message) =>
            {
                SelectedShoppingListDisplay = message.Value;

                UpdateProductsInShoppingList();
            });

        // This instance also receives the message it sends itself from DeleteProductAction. In
        // that case RemoveAll matches nothing new, the flags are refreshed again, and this handler
        // shows the removal toast.
        WeakReferenceMessenger.Default.Register<ProductViewModelBase, ProductRemovedFromListMessage>(this,
            (r, message) =>
            {
                SelectedShoppingListDisplay?.ShoppingList?.Products?.RemoveAll(p =>
                    p.ProductWDCode == message.Value.Product.ProductWDCode);

                UpdateProductsInShoppingList();

                ShowToast(ToastTypes.Success, localizationService.GetString("ItemRemovedFromShoppingListSuccessToastMessage"), 5);
            });

        ChangeShoppingListCommand = new AsyncRelayCommand(ChangeShoppingListAsync);
        NavigateToProductDetailsCommand = new AsyncRelayCommand<ProductDisplay>(NavigateToProductDetailsAsync);
        AddProductToShoppingListCommand = new AsyncRelayCommand<ProductDisplay>(AddProductToShoppingListAsync);
        DecreaseProductQuantityCommand = new RelayCommand<ProductDisplay>(DecreaseProductQuantity);
        IncreaseProductQuantityCommand = new RelayCommand<ProductDisplay>(IncreaseProductQuantity);
        DeleteProductFromShoppingListCommand = new RelayCommand<ProductDisplay>(DeleteProductFromShoppingList);
        QuantityTappedCommand = new RelayCommand<ProductDisplay>(QuantityTapped);
        QuantityAdjustedCommand = new RelayCommand(QuantityAdjusted);
        NavigateToAddNoteAsyncCommand = new AsyncRelayCommand<ProductDisplay>(NavigateToAddNoteAsync);
    }

    protected async Task LoadShoppingList()
    {
        var selectedList = await _shoppingListService.GetActiveShoppingList();

        // A null active list leaves SelectedShoppingListDisplay null. The quantity and delete
        // commands then return early, and adding shows the failure toast.
        SelectedShoppingListDisplay = selectedList != null ? new ShoppingListDisplay(selectedList) : null;
    }

    private async void OnQuantityTimerElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
    {
        // Hide actions are taken out of the list before running, as in ListDetailViewModel, so each
        // tick hides only the adjusters tapped since the previous tick.
        List<Action> pending;
        lock (_quantityTappedActions)
        {
            pending = _quantityTappedActions.ToList();
            _quantityTappedActions.Clear();
        }

        // With no taps since the last tick, there is nothing to hide.
        if (pending.Count >= 1)
        {
            foreach (var action in pending)
            {
                await _deviceService.RunOnMainThread(action);
            }
        }
    }
    
    protected virtual async Task ChangeShoppingListAsync()
    {
        await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList);
    }

    protected async Task NavigateToProductDetailsAsync(ProductDisplay productDisplay)
    {
        if (CurrentTab == _localizationService.GetString("Tab_Ad"))
            FirebaseExtensions.SendWeeklyAdNavPfyAnalytics(this);

        await NavigateTo(NavigationKeys.ProductDetail.Landing, productDisplay);

        // The hook runs only after the navigation await completes. Its base version does nothing.
        ProductSelected(productDisplay.Product);
    }

    /// <summary>
    /// The toolkit generator drops the Async suffix here and exposes this method as
    /// NavigateToBogoDetailsCommand.
    /// </summary>
    [RelayCommand]
    protected async Task NavigateToBogoDetailsAsync(ProductDisplay productDisplay)
    {
        if (CurrentTab == _localizationService.GetString("Tab_Ad"))
            FirebaseExtensions.SendWeeklyAdNavBogoAnalytics(this);
        
        await NavigateTo(NavigationKeys.Ad.BogoDetail, productDisplay);
    }
    
    protected async Task AddProductToShoppingListAsync(ProductDisplay productDisplay)
    {
        // This returns before StartIsLoading, so the loading count stays balanced.
        if (productDisplay == null)
            return;

        try
        {
            StartIsLoading(1);

            // DeleteProductAction only calls the server when ProductId is non-null. A missing id
            // therefore gets a new Guid here.
            if (string.IsNullOrEmpty(productDisplay.Product.ProductId))
                productDisplay.Product.ProductId = Guid.NewGuid().ToString();

            // The creator and local time are stamped before the list check, so they are set even
            // when the add fails.
            productDisplay.Product.CreatedBy = _settingsService.JALVIRIOMemberId;
            productDisplay.Product.CreatedDate = DateTime.Now;

            var shoppingList = SelectedShoppingListDisplay?.ShoppingList;

            if (shoppingList != null)
            {
                var isSuccessful = await _shoppingListService.AddProductToShoppingList(productDisplay.Product, shoppingList.Id.ToString());

                if (isSuccessful)
                {
                    // Captured by the toast action so that tapping View several times navigates to
                    // the list only once.
                    var isActionInvoked = false;

                    // The local list is only updated after the server reports success.
                    SelectedShoppingListDisplay?.ShoppingList?.Products?.Add(productDisplay.Product);

                    ShowToast(
                        ToastTypes.Success,
                        _localizationService.GetString("ItemAddedToShoppingListSuccessToastMessage"),
                        _localizationService.GetString("ToastMessageView"),
                        async () =>
                        {
                            if (isActionInvoked)
                                return;

                            isActionInvoked = true;

                            await NavigateTo(NavigationKeys.Lists.ListDetail, shoppingList.Id);
                        },
                        5);

                    productDisplay.IsAddedInCurrentShoppingList = true;
                    
                    // The branch depends on the tab. On the Ad tab, productDisplay.IsAdhoc chooses
                    // bogo or picked-for-you analytics. On Rewards, an adhoc Product skips the
                    // Rewards branch and falls to SendListUpdateListAnalytics.
                    if (CurrentTab == _localizationService.GetString("Tab_Ad"))
                    {
                        if (productDisplay.IsAdhoc)
                            FirebaseExtensions.SendWeeklyAdBogoAddToListAnalytics(this);
                        else
                            FirebaseExtensions.SendWeeklyAdPfyAddToListAnalytics(this);
                    }
                    else if (CurrentTab == _localizationService.GetString("Tab_Rewards") && !productDisplay.Product.IsAdhoc)
                    {
                        FirebaseExtensions.SendRewardsPickedForYouAddToListAnalytics(this, productDisplay.Product.PrimaryUPC);
                    }
                    else if (CurrentTab == _localizationService.GetString("Tab_List"))
                    {
                        FirebaseExtensions.SendListGenericSearchAnalytics(this, productDisplay.Product);
                    }
                    else
                    {
                        FirebaseExtensions.SendListUpdateListAnalytics(this, shoppingList.Id.ToString(), shoppingList.Name);
                    }
                }
                else
                {
                    ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), _localizationService.GetString("UnknownError", "Unknown error")), 5);
                }
            }
            else
            {
                // The failure text is the same as for a rejected add, with "Unknown error" as the
                // fallback for the missing localized string.
                ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), _localizationService.GetString("UnknownError", "Unknown error")), 5);
            }
        }
        catch (Exception e)
        {
            // The exception message goes into the same failure template.
            ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ItemAddedToShoppingListFailedToastMessage"), e.Message), 5);
        }

        // This is reached after success, failure or a caught exception, which balances
        // StartIsLoading(1).
        StopIsLoading(1);
    }

    /// <summary>
    /// Handles Decrease Product Quantity 
    /// </summary>
    /// <param name="productDisplay">Product to update</param>
    protected virtual void DecreaseProductQuantity(ProductDisplay productDisplay)
    {
        if (productDisplay == null || SelectedShoppingListDisplay == null)
            return;

        // Quantity never goes below zero. At 0, nothing is queued and the timer is not reset.
        // Going from 1 to 0 queues an update with quantity 0, not a delete.
        if (productDisplay.Quantity > 0)
        {
            productDisplay.Quantity -= 1;
            // Both counts are decremented. UpdateProductAction sends the Product model's value.
            productDisplay.Product.Quantity -= 1;
            // The list id is fixed at tap time, so the later flush targets this list even if the
            // selection changes first.
            productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
            // Entries are keyed by WD code, so a newer entry replaces any pending update or delete
            // for the same product. The closure reads Product.Quantity when it runs. For example,
            // if quantity 2 is increased three times before a flush, one entry remains and it
            // sends 5.
            if (_actions != null)
                lock (_actions) _actions[productDisplay.ProductWDCode.ToString()] = () => UpdateProductAction(productDisplay);

            _timerService.Reset();
        }
    }

    /// <summary>
    /// Handles Increase Product Quantity 
    /// </summary>
    /// <param name="productDisplay">Product to update</param>
    protected virtual void IncreaseProductQuantity(ProductDisplay productDisplay)
    {
        if (productDisplay == null || SelectedShoppingListDisplay == null)
            return;

        // No upper bound is applied.
        productDisplay.Quantity += 1;
        productDisplay.Product.Quantity += 1;
        productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
        if (_actions != null)
            lock (_actions) _actions[productDisplay.ProductWDCode.ToString()] = () => UpdateProductAction(productDisplay);

        _timerService.Reset();
    }

    /// <summary>
    /// Handles Delete product action
    /// </summary>
    /// <param name="productDisplay">Product to delete</param>
    protected virtual void DeleteProductFromShoppingList(ProductDisplay productDisplay)
    {
        if (productDisplay == null || SelectedShoppingListDisplay == null)
            return;

        productDisplay.ShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id;
        // Loading starts when the flush runs and is balanced by the StopIsLoading in DeleteProductAction.
        if (_actions != null)
            lock (_actions) _actions[productDisplay.ProductWDCode.ToString()] = () =>
            {
                StartIsLoading(1);
                _ = DeleteProductAction(productDisplay);
            };
        
        // Analytics are sent at tap time, before the delete has run.
        FirebaseExtensions.SendListDeleteProductAnalytics(this, productDisplay?.Product?.PrimaryUPC);
        
        _timerService.Reset();
    }

    /// <summary>
    /// Handles the Quantity tapped action.
    /// </summary>
    /// <param name="productDisplay">Associated product</param>
    protected void QuantityTapped(ProductDisplay productDisplay)
    {
        if (productDisplay == null)
            return;

        productDisplay.IsQuantityAdjusterVisible = true;
        // A new hide action is added on every tap; the timer's tick runs and removes them.
        lock (_quantityTappedActions)
            _quantityTappedActions.Add(() => productDisplay.IsQuantityAdjusterVisible = false);

        // Restarts the shared window. Every adjuster tapped since the last tick hides together,
        // three seconds after the latest tap.
        ResetTimer();
    }

    /// <summary>
    /// An adjustment keeps visible adjusters open by restarting the three-second window.
    /// </summary>
    protected void QuantityAdjusted()
    {
        ResetTimer();
    }

    /// <summary>
    /// An empty hook for subclasses, called after navigating to product details.
    /// </summary>
    protected virtual void ProductSelected(Models.Lists.Product product)
    {
    }
    
    /// <summary>
    /// Updates our cart screens so that we they products shows accurately
    /// </summary>
    protected void UpdateProductsInShoppingList()
    {
        foreach (var item in Products)
        {
            // A product counts as added when any list product shares its WD code. It is false when
            // there is no selected list or the list has no products.
            item.IsAddedInCurrentShoppingList = SelectedShoppingListDisplay?.ShoppingList.Products?.Any(p => p.ProductWDCode == item.ProductWDCode) ?? false;
        }
    }

    /// <summary>
    /// Updates the product if changes were detected to sync with the API
    /// </summary>
    /// <param name="productDisplay">Associated product</param>
    private async Task UpdateProductAction(ProductDisplay productDisplay)
    {
        // Loading starts here and is stopped after the call and analytics finish, or when they
        // throw.
        StartIsLoading(1);

        try
        {
            // Sends the list id recorded at tap time and the product's quantity as it stands when
            // the flush runs.
            var result = await _shoppingListService.UpdateProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product);

            FirebaseExtensions.SendListProductQuantityUpdateAnalytics(this, productDisplay.Product);

            // A false result is only reflected by the missing console line.
            if (result)
                Console.WriteLine($"Product updated: {productDisplay.ProductName} Quantity {productDisplay.Product.Quantity}");
        }
        finally
        {
            StopIsLoading(1);
        }
    }

    /// <summary>
    /// Calls the API to remove the product from the shopping list
    /// </summary>
    /// <param name="productDisplay">Associated product</param>
    protected virtual async Task<bool> DeleteProductAction(ProductDisplay productDisplay)
    {
        // A null ProductId yields false without calling the service. The product then stays in the
        // local list.
        var result = productDisplay.Product.ProductId != null
            && await _shoppingListService.DeleteProductAsync(productDisplay.ShoppingListId.ToString(), productDisplay.Product.ProductId);
        
        if (result)
        {
            // Clearing the id makes a repeated delete short-circuit. A later add assigns a new
            // Guid.
            productDisplay.Product.ProductId = null;
            SelectedShoppingListDisplay?.ShoppingList?.Products?.RemoveAll(p => p.ProductWDCode == productDisplay.Product.ProductWDCode);

            // Other views learn of the removal from this message. This instance's own handler also
            // runs and shows the toast.
            WeakReferenceMessenger.Default.Send(new ProductRemovedFromListMessage(productDisplay));

            UpdateProductsInShoppingList();
        }
        
        // Balances the StartIsLoading(1) in the queued delete lambda, for both true and false
        // results.
        StopIsLoading(1);

        return result;
    }
    
    private void ResetTimer()
    {
        // Stop then Start makes the interval count from zero again.
        _quantityAdjusterTimer.Stop();
        _quantityAdjusterTimer.Start();
    }

    private async Task NavigateToAddNoteAsync(ProductDisplay productDisplay)
    {
        // The display object is passed as the navigation parameter for the note dialog.
        await NavigateTo(NavigationKeys.Dialogs.AddNote, productDisplay);
    }
}
