/*
 * Lets the user pick one of the member's shopping lists, either to make it the active list or to
 * add one or several favorite products to it. The constructor sets the button and title text and
 * starts loading the lists, and InitializeInternal picks the mode from the navigation parameter
 * and may relabel the button. LoadDataAsync fills ShoppingLists and, outside favorites mode, marks
 * the active list. The select command then either sends the new products to the service or sets
 * the active list, notifies listeners through the messengers and navigates back.
 */
using System.Collections.ObjectModel;
using DrariNo.ViewModels.Lists.Support;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.ViewModels.Messages;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Device;
using DrariNo.Services.Data;

namespace DrariNo.ViewModels.ShoppingLists;

public partial class ChooseShoppingListViewModel : ListViewModelBase
{
    private readonly IShoppingListService _shoppingListService;
    private readonly ISettingsService _settingsService;
    private readonly ILocalizationService _localizationService;
    /// <summary>
    /// Taken from ApplicationSettings.ShoppingListName on every initialization.
    /// </summary>
    internal string? preSelected;
    private ProductDisplay? _selectedFavoritesItem;
    private List<ProductDisplay>? _multipleSelectedFavoriteItems;
    /// <summary>
    /// Set by either product parameter type; it switches the select command into add mode and makes
    /// the select button always enabled.
    /// </summary>
    private bool _isFromFavoriteList = false;

    public bool IsFromRecipeView{ get; private set; } = false; 

    public ObservableCollection<ShoppingListDisplay> ShoppingLists { get; } = new();

    [ObservableProperty]
    private ShoppingListDisplay? _selectedShoppingList;

    [ObservableProperty]
    private bool _isSelectListEnabled;

    [ObservableProperty]
    private string _selectList;

    [ObservableProperty]
    private bool _isLoading = false;

    public ChooseShoppingListViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService,
                                       IShoppingListService shoppingListService, ISettingsService settingsService, ILocalizationService localizationService
                                       ) : base(navigationService, configurationService, dynatraceService)
    {
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;
        _localizationService = localizationService;
        SelectList = _localizationService.GetString("SelectList");
        Title= _localizationService.GetString("ChooseAListTitle");
        // LoadData is async void, so the constructor returns before the lists arrive and any
        // exception surfaces outside the constructor.
        LoadData();
    }

    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        // The parameter's runtime type selects the mode: a single ProductDisplay or a
        // List<ProductDisplay> means adding favorites, and the recipe key string means choosing a
        // list for a recipe.
        if (parameter is ProductDisplay favoriteItem)
        {
            _selectedFavoritesItem = favoriteItem;
            _isFromFavoriteList = true;
            SelectList = _localizationService.GetString("AddToList");
        }

        if (parameter is List<ProductDisplay> multipleSelectedFavoriteItems)
        {
            _multipleSelectedFavoriteItems = multipleSelectedFavoriteItems;
            _isFromFavoriteList = true;
            SelectList = _localizationService.GetString("AddToList");
        }

        if (parameter is string paramText && paramText == NavigationKeys.ShoppingLists.RecipeAddToShoppingList)
        {
            IsFromRecipeView = true;
            SelectList = _localizationService.GetString("SelectList");
        }

        preSelected = ApplicationSettings.ShoppingListName;
    }

    private async void LoadData()
    {
        await LoadDataAsync();
    }

    private async Task LoadDataAsync()
    {
        IsLoading = true;

        // The collection is cleared before the fetch, so during a refresh the view shows no lists
        // until the service answers.
        ShoppingLists.Clear();
        var shoppingList = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);

        // A null or empty result leaves the collection empty and sends no analytics.
        if (shoppingList != null && shoppingList.Count > 0)
        {
            // Sorts by name in descending order, so a list named "Weekly" appears above "Party".
            var sortedResult = shoppingList.OrderByDescending(x => x.Name)
                                           .Select(x => new ShoppingListDisplay(x));

            ShoppingLists.AddRange(sortedResult);
            
            this.SendListScreenAnalytics(shoppingList.Count);

        }

        // In add mode no list is preselected, so the user has to choose a target.
        if (!_isFromFavoriteList) await SetSelectedList(ShoppingLists);
        
        IsLoading = false;
    }

    internal async Task SetSelectedList(ObservableCollection<ShoppingListDisplay> shoppingListDisplays)
    {
        ActiveShoppingList = await _shoppingListService.GetActiveShoppingList();
        if (ActiveShoppingList != null)
        {
            // Matches on the list Id; if the active list is not among the loaded lists, nothing is
            // marked.
            var selectedOption = shoppingListDisplays.FirstOrDefault(x => x.ShoppingList.Id == ActiveShoppingList.Id);
            if (selectedOption != null)
            {
                selectedOption.IsSelected = true;
            }
        }
    }
    ShoppingList? ActiveShoppingList { get; set; }

    [RelayCommand]
    private async Task SelectShoppingListAsync()
    {
        if (SelectedShoppingList != null)
        {
            IsLoading = true;
            if (_isFromFavoriteList)
            {
                if (_multipleSelectedFavoriteItems != null)
                {
                    List<Product> multiplefavoriteItems = new();
                    foreach (var favoriteItem in _multipleSelectedFavoriteItems)
                    {
                        // && binds tighter than ||, so an item counts as present if its
                        // ProductWDCode matches a product or its TagLine1 matches an ad hoc
                        // product, ignoring case; two null TagLine1 values compare equal and also
                        // count as present.
                        if (SelectedShoppingList.Products != null &&
                            SelectedShoppingList.Products.Any(x => x.ProductWDCode == favoriteItem.ProductWDCode) ||
                            (SelectedShoppingList.AdhocProducts != null && SelectedShoppingList.AdhocProducts.Any(x => x.TagLine1?.ToLower() == favoriteItem.Product.TagLine1?.ToLower())))
                        {
                            continue;
                        }
                        else
                        {
                            // Each item that is not yet in the list gets a new GUID as ProductId,
                            // written onto the favorite's own Product object before the batch is
                            // sent.
                            favoriteItem.Product.ProductId = Guid.NewGuid().ToString();
                            multiplefavoriteItems.Add(favoriteItem.Product);
                        }
                          
                    }

                    // If every selected item already exists, nothing is sent and the toast names
                    // the chosen list.
                    if (multiplefavoriteItems.Count > 0)
                    {                      

                        this.SendListMultiItemAddAnalytics();

                        var multipleAddResult = await _shoppingListService.AddMultipleProductsToShoppingListAsync(SelectedShoppingList.ShoppingList.Id.ToString(), multiplefavoriteItems);
                        if (multipleAddResult == true)
                        {
                            IsLoading = false;
                            // Notify the update page
                            StrongReferenceMessenger.Default.Send(new SelectShoppingListMessage(SelectedShoppingList));
                            await GoBack();
                        }
                        else
                        {
                            IsLoading = false;
                            ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemAddedFailedMessage"), 5); // Failed to add the item to the list
                        }
                    }
                    else
                    {
                        IsLoading = false;
                        ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ProductsExistMessage"), SelectedShoppingList.ShoppingList.Name), 5);
                    }
                }
                else if (_selectedFavoritesItem != null)
                {
                    bool _isNewProductAdded = true;
                    // Uses the same duplicate rule as the multiple-item path: a matching
                    // ProductWDCode among products, or a case-insensitive TagLine1 match among ad
                    // hoc products.
                    if (SelectedShoppingList.Products != null &&
                            SelectedShoppingList.Products.Any(x => x.ProductWDCode == _selectedFavoritesItem.ProductWDCode) ||
                            (SelectedShoppingList.AdhocProducts != null && SelectedShoppingList.AdhocProducts.Any(x => x.TagLine1?.ToLower() == _selectedFavoritesItem.Product.TagLine1?.ToLower())))
                    {
                        _isNewProductAdded = false;
                    }
                    if (_isNewProductAdded)
                    {

                        // The display collection gets the item before the service call and keeps
                        // it even if the update fails.
                        SelectedShoppingList.ProductList.Add(_selectedFavoritesItem);
                        _selectedFavoritesItem.Product.ProductId = Guid.NewGuid().ToString();
                        // Replaces Products with a one-item list, so the update carries only the
                        // newly added product.
                        SelectedShoppingList.ShoppingList.Products = new List<Product> { _selectedFavoritesItem.Product };
                        var addResult = await _shoppingListService.UpdateShoppingListAsync(SelectedShoppingList.ShoppingList);
                        if (addResult)
                        {
                            IsLoading = false;
                            // Notify the update page
                            StrongReferenceMessenger.Default.Send(new SelectShoppingListMessage(SelectedShoppingList));
                            await GoBack();
                        }
                        else
                        {
                            IsLoading = false;

                            ShowToast(ToastTypes.Failure, _localizationService.GetString("ItemAddedFailedMessage"), 5); // Failed to add the item to the list
                        }
                    }
                    else
                    {
                        IsLoading = false;
                        ShowToast(ToastTypes.Failure, string.Format(_localizationService.GetString("ProductsExistMessage"), SelectedShoppingList.ShoppingList.Name), 5);
                    }
                }
            }
            else
            {
                // Notify the main page
                _shoppingListService.SetActiveShoppingList(SelectedShoppingList.ShoppingList.Id);
                StrongReferenceMessenger.Default.Send(new SelectShoppingListMessage(SelectedShoppingList));

                // Only recipe navigation also sends ShoppingListChangedMessage, and it goes
                // through the weak messenger.
                if(IsFromRecipeView)
                    WeakReferenceMessenger.Default.Send(new ShoppingListChangedMessage());

                await GoBack();
            }
        }
    }

    [RelayCommand]
    private async Task ShowCreateDialogAsync()
    {
        // Opens the create-list dialog as a popup; this method does not reload the lists
        // afterwards.
        await ShowPopup(NavigationKeys.Lists.DialogCreateShoppingList, true);
    }

    [RelayCommand]
    private async Task RefreshAsync()
    {
        // The refreshing flag brackets the reload; if LoadDataAsync throws, StopIsRefreshing is
        // not reached.
        StartIsRefreshing();

        await LoadDataAsync();

        StopIsRefreshing();
    }

    partial void OnSelectedShoppingListChanged(ShoppingListDisplay? oldValue, ShoppingListDisplay? newValue)
    {
        if (!_isFromFavoriteList)
        {
            // In choose mode the button turns on only when a list was already selected and the new
            // choice differs from the active list; the first selection (oldValue null) and
            // re-choosing the active list keep it disabled.
            if (oldValue != null && (newValue?.ShoppingList.Id != ActiveShoppingList?.Id))
            {
                IsSelectListEnabled = true;
            }
            else
            {
                IsSelectListEnabled = false;
            }
        }
        else
        {
            // In add mode any list is a valid target, so any selection change enables the button.
            IsSelectListEnabled = true;
        }
    }
}
