/*
 * Receives a receipt's products and target list as a navigation parameter, preselects every
 * product, and keeps a checked count that drives the add button's text. It resolves the list to
 * add to from the service's active shopping list. Choosing another list opens a chooser screen,
 * and the result comes back through a SelectShoppingListMessage. On add, it reloads the member's
 * lists and splits the checked products: codes already on the list are updated with quantity plus
 * one, and the rest are added with quantity one. A success or failure toast follows.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Lists;
using DrariNo.Models.More.Receipt;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.More;

public partial class EReceiptAddToShoppingListViewModel : ListViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IShoppingListService _shoppingListService;
    private readonly ISettingsService _settingsService;

    [ObservableProperty]
    private string _receiptDetails;

    [ObservableProperty]
    private string _selectedShoppingListName;

    [ObservableProperty]
    private string _selectedShoppingListId;

    [ObservableProperty]
    private bool _showProductList;

    [ObservableProperty]
    public string _addToListButtonCopy;

    [ObservableProperty]
    public string _dateStamp;

    [ObservableProperty]
    private bool _isCheckBox;

    [ObservableProperty] private ShoppingListDisplay? _selectedShoppingListDisplay;

    /// <summary>
    /// List whose Products decide between add and update, and whose Id is used to open the list
    /// detail; replaced by the fresh copy from GetUpdatedShoppingList when its id matches.
    /// </summary>
    internal ShoppingList SelectedShoppingList;
    /// <summary>
    /// Filled by appending the parameter's receipts, so repeated initialization accumulates
    /// entries.
    /// </summary>
    internal readonly List<Receipt> ReceiptsItemList;

    public EReceiptAddToShoppingListViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService) : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _shoppingListService = shoppingListService;
        _settingsService = settingsService;
        _receiptDetails = string.Empty;
        _selectedShoppingListName = string.Empty;
        _selectedShoppingListId = string.Empty;
        _addToListButtonCopy = string.Empty;
        _dateStamp = string.Empty;
        ShoppingListNames = [];
        SelectedShoppingList = new ShoppingList();
        ProductList = [];
        ReceiptsItemList = [];
    }

    public List<ShoppingList> ShoppingListNames { get; }

    public ObservableCollection<ProductDisplay>? ProductList { get; set; }

    private int checkedCount;

    public int CheckedCount
    {
        get
        {
            return checkedCount;
        }
        set
        {
            SetProperty(ref checkedCount, value);
            // Singular text for exactly one item, otherwise a format string with the count, e.g. 3
            // checked gives AddCountItemsText formatted with 3; a count of 0 also uses the plural
            // form.
            AddToListButtonCopy = checkedCount == 1 ? _localizationService.GetString("EReceiptAddItemToList") : string.Format(_localizationService.GetString("AddCountItemsText"), checkedCount);
        }
    }

    /// <summary>
    /// Declared async void as an override, so exceptions from SetInitialValueAsync are not observed
    /// by the caller; a parameter of any other type sends the user back.
    /// </summary>
    protected override async void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is EReceiptAddToShoppingList parameters)
        {
            await SetInitialValueAsync(parameters);
        }
        else
        {
            await GoBack();
        }
    }

    /// <summary>
    /// Should run once per instance: the messenger throws if the same recipient is registered twice
    /// for the same message type.
    /// </summary>
    internal async Task SetInitialValueAsync(EReceiptAddToShoppingList parameters)
    {
        ProductList!.Clear();
        ShowProductList = true;
        ReceiptsItemList.AddRange(parameters.ReceiptsItemList);
        ProductList!.AddRange(parameters.ProductDisplays);

        foreach (var item in ProductList!)
        {
            item.IsCheckBoxSelected = true;
        }

        // Every item was just selected, so this equals ProductList.Count and sets the button text
        // before the list name is resolved.
        CheckedCount = ProductList.Count(x => x.IsCheckBoxSelected);

        // Must come before the next line: it writes the resolved label and id into
        // parameters.ShoppingList, which then becomes SelectedShoppingList.
        await GetSelectedShoppingListNameAsync(parameters);
        SelectedShoppingList = parameters.ShoppingList;
        DateStamp = parameters.DateStamp;

        // Register for shopping list selection
        StrongReferenceMessenger.Default.Register<EReceiptAddToShoppingListViewModel, SelectShoppingListMessage>(this, (r, message) =>
        {
            // The chooser screen's pick arrives here and replaces the display list before
            // UpdateShoppingList copies its name and id.
            SelectedShoppingListDisplay = message.Value;
            UpdateShoppingList();
        });
    }

    internal async Task GetSelectedShoppingListNameAsync(EReceiptAddToShoppingList parameters)
    {
        // The list shown comes from the service's active list; the parameter's list only gates
        // this branch and supplies a fallback id.
        if (parameters?.ShoppingList != null)
        {
            // Get the active shopping list
            var activeList = await _shoppingListService.GetActiveShoppingList();
            if (activeList != null)
            {
                SelectedShoppingListDisplay = new ShoppingListDisplay(activeList);
                var ListName = SelectedShoppingListDisplay?.ShoppingList?.Name ?? string.Empty;
                var listId = SelectedShoppingListDisplay?.ShoppingList?.Id.ToString() ?? string.Empty;

                // Label is the localized AddToText prefix, a space, then the name, e.g. prefix P
                // and name Groceries give "P Groceries"; a blank name gives an empty label.
                SelectedShoppingListName = !string.IsNullOrWhiteSpace(ListName) ? _localizationService.GetString("AddToText") + " " + ListName : string.Empty;

                // The parameter's id is used only when the display list or its id yields an empty
                // or whitespace string.
                SelectedShoppingListId = !string.IsNullOrWhiteSpace(listId) ? listId : parameters.ShoppingList.Id.ToString();
            }
            else
            {
                ClearSelectedShoppingList();
            }

            // Update the ShoppingList object with the selected values
            parameters.ShoppingList.Name = SelectedShoppingListName;
            parameters.ShoppingList.Id = Guid.TryParse(SelectedShoppingListId, out var guid) ? guid : Guid.Empty;
        }
        else
        {
            ClearSelectedShoppingList();
        }
    }
    private void ClearSelectedShoppingList()
    {
        SelectedShoppingListDisplay = null;
        SelectedShoppingListName = string.Empty;
        SelectedShoppingListId = string.Empty;
    }

    internal void UpdateShoppingList()
    {
        if (SelectedShoppingListDisplay is not null)
        {
            // Plain name and id are stored into ApplicationSettings before the name is prefixed
            // for display, so settings keep the bare name.
            SelectedShoppingListName = SelectedShoppingListDisplay.ShoppingList.Name;
            SelectedShoppingListId = SelectedShoppingListDisplay.ShoppingList.Id.ToString();
            //update application settings
            ApplicationSettings.ShoppingListName = SelectedShoppingListName;
            ApplicationSettings.ShoppingListId = SelectedShoppingListId;
            //update selected view label text
            SelectedShoppingListName = _localizationService.GetString("AddToText") + " " + SelectedShoppingListName;

            //update the shoppinglist object
            SelectedShoppingList.Name = SelectedShoppingListName;
            // The id string was produced from a Guid just above, so Parse round-trips it.
            SelectedShoppingList.Id = Guid.Parse(SelectedShoppingListId);
        }
    }

    [RelayCommand]
    public Task Generic(object param)
    {
        string stringparam = Convert.ToString(param);
        // "check" selects all, "uncheck" clears all, and any other value only recounts below.
        switch (stringparam)
        {
            case "check":
                foreach (var item in ProductList!)
                {
                    item.IsCheckBoxSelected = true;
                }
                CheckedCount = ProductList.Count(x => x.IsCheckBoxSelected);
                IsCheckBox = false;
                break;
            case "uncheck":
                foreach (var item in ProductList!)
                {
                    item.IsCheckBoxSelected = false;
                }
                break;
            default:
                break;
        }

        // Analytics is sent on every call, whatever the parameter.
        FirebaseExtensions.SendReceiptDetailAddToListAnalytics(this);
        CheckedCount = ProductList!.Count(x => x.IsCheckBoxSelected);
        // IsCheckBox is true only while some items are unchecked, e.g. 3 of 5 gives true and 5 of
        // 5 gives false; an empty list gives false.
        IsCheckBox = !(CheckedCount == ProductList.Count);
        return Task.CompletedTask;
    }

    [RelayCommand]
    public async Task ChangeShoppingList()
    {
        // Refreshes the display list from the active list so the chooser starts from current
        // state.
        var selectedList = await _shoppingListService.GetActiveShoppingList();
        if (selectedList is not null)
            SelectedShoppingListDisplay = new ShoppingListDisplay(selectedList);
        else
            SelectedShoppingListDisplay = null;

        var shoppingList = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);
        // With no lists returned, nothing navigates and the selection stays as refreshed above.
        if (shoppingList is not null)
        {
            SelectList parameters = new(shoppingList);
            await NavigateTo(NavigationKeys.ShoppingLists.ChooseShoppingList, parameters);
        }
    }

    [RelayCommand]
    private void UpdateThisItem(ProductDisplay productDisplay)
    {
        if (productDisplay != null)
        {
            // Treats IsCheckBoxSelected as the state after the toggle: a selected item adds one,
            // otherwise one is subtracted, which also updates the button text.
            CheckedCount += productDisplay.IsCheckBoxSelected ? 1 : -1;
            IsCheckBox = !(CheckedCount == ProductList!.Count);
        }

    }

    [RelayCommand]
    public async Task AddToShoppingList()
    {
        // Paired with StopIsLoading(1) at the end of this method.
        StartIsLoading(1);
        var errorTriggered = false;
        var result = false;
        var toAdd = new List<Product>();
        var toUpdate = new List<Product>();
        if (ProductList != null)
        {
            var filteredProducts = ProductList.Where(x => x.IsCheckBoxSelected == true).ToList();
            // Reloads the list before classifying so existing codes and quantities match the
            // server.
            await GetUpdatedShoppingList();

            List<int>? existingProductIDs = SelectedShoppingList?.Products?.Select(x => x.ProductWDCode).ToList();
            SelectedProduct(toAdd, toUpdate, filteredProducts, existingProductIDs ?? []);
        }
        if (toAdd.Count > 0)
        {
            // result keeps only the latest call's outcome, while errorTriggered accumulates a
            // failure from either call.
            result = await _shoppingListService.AddMultipleProductsToShoppingListAsync(SelectedShoppingListId.ToString(), toAdd) ?? false;
            errorTriggered = !result;
        }

        if (toUpdate.Count > 0)
        {
            // Update runs even if the add call failed; its result overwrites the add result.
            result = await _shoppingListService.UpdateMultipleProductsToShoppingListAsync(SelectedShoppingListId.ToString(), toUpdate) ?? false;
            errorTriggered = errorTriggered || !result;
        }

        // With nothing checked both lists are empty, errorTriggered stays false, and the success
        // toast with the multiple-items text is shown.
        await ShowTostMessage(result, errorTriggered, toAdd, toUpdate);

        StopIsLoading(1);
    }

    /// <summary>
    /// Matches selected products to the list by ProductWDCode and fills toAdd or toUpdate; relies
    /// on SelectedShoppingList.Products holding every code in existingProductIDs.
    /// </summary>
    internal void SelectedProduct(List<Product> toAdd, List<Product> toUpdate, List<ProductDisplay> SelectedProducts, List<int> existingProductIDs)
    {
        foreach (var x in SelectedProducts)
        {

            var pr = x.Product.Clone();

            if (existingProductIDs.Contains(x.ProductWDCode))
            {
                // Uses the first list entry with that code, e.g. a stored quantity of 2 is sent as
                // 3 with the stored ProductId.
                var prTemp = SelectedShoppingList.Products!.Where(o => o.ProductWDCode == x.ProductWDCode).First();

                pr.ProductId = prTemp.ProductId;
                pr.Quantity = prTemp.Quantity + 1;
                toUpdate.Add(pr);
            }
            else
            {
                // New entries get a fresh GUID string as ProductId and start at quantity 1.
                pr.ProductId = Guid.NewGuid().ToString();
                pr.Quantity = 1;
                toAdd.Add(pr);
            }

            // Every outgoing product, new or updated, gets the current time, the member id and an
            // unchecked state.
            pr.CreatedDate = DateTime.Now;
            pr.CreatedBy = _settingsService.JALVIRIOMemberId;
            pr.IsChecked = false;
        }
    }

    internal async Task ShowTostMessage(bool? result, bool errorTriggered, List<Product> toAdd, List<Product> toUpdate)
    {
        // Reloads only when the last call succeeded and at least one product was sent, so
        // GoToListDetail navigates to the current list.
        if ((result.HasValue && result.HasValue && result.Value && toUpdate.Count > 0) ||
            (result.HasValue && result.HasValue && result.Value && toAdd.Count > 0))
        {
            var itemCount = toUpdate.Count + toAdd.Count;

            await GetUpdatedShoppingList();
        }

        if (!errorTriggered)
        {
            // Singular text only when exactly one product was sent in total.
            var message = (toAdd.Count + toUpdate.Count) == 1 ? _localizationService.GetString("RecipeIngredientsAddSingleItemToList") : _localizationService.GetString("RecipeIngredientsAddMultipleToListText");

            // The toast's action opens the selected list's detail; both toasts use a duration
            // argument of 5.
            ShowToast(ToastTypes.Success, message, _localizationService.GetString("ToastMessageView"), GoToListDetail, 5);
        }
        else
        {
            ShowToast(ToastTypes.Failure, _localizationService.GetString("RecipeIngredientsAddToListFailed"), 5);
        }
    }

    /// <summary>
    /// Fetches the lists of the member in settings; the selected list is then looked up by
    /// SelectedShoppingListId.
    /// </summary>
    private async Task GetUpdatedShoppingList()
    {
        var shoppingLists = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);
        // A SelectedShoppingListId that is not a GUID string matches no list. If no list matches,
        // the previous SelectedShoppingList is kept.
        var currentList = Guid.TryParse(SelectedShoppingListId, out var selectedId) ? shoppingLists?.FirstOrDefault(x => x.Id == selectedId) : null;
        
        if (currentList is not null)
        {
            SelectedShoppingList = currentList;
        }
    }

    /// <summary>
    /// Declared async void so it can be passed to ShowToast as a plain callback; it navigates with
    /// SelectedShoppingList.Id.
    /// </summary>
    internal async void GoToListDetail()
    {
        await NavigateTo(NavigationKeys.Lists.ListDetail, SelectedShoppingList.Id);
    }

}
