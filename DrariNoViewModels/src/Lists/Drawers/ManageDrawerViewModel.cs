/*
 * Drives a popup drawer with actions for one shopping list. InitializeInternal stores the
 * ManageDrawerParameters instance and copies its values into observable properties. Each time the
 * drawer appears, it loads the total list count to decide whether delete is allowed. Rename and
 * delete close the drawer and then open a dialog for the current list. Share builds a text of the
 * grouped products. Check-all and uncheck-all write their choice back into the stored parameters
 * object, so any code holding that same instance can read it after the popup closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels.Lists.Drawers;

public partial class ManageDrawerViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;

    private readonly ISettingsService _settingsService;

    private readonly IShareService _shareService;

    private readonly IShoppingListService _shoppingListService;

    /// <summary>
    /// CheckAll and UncheckAll write into this instance, not into the IsCheckAll and IsUncheckAll
    /// properties.
    /// </summary>
    private ManageDrawerParameters? _manageDrawerParameters;

    [ObservableProperty] private bool _isCheckAll;

    [ObservableProperty] private bool _isUncheckAll;

    [ObservableProperty] private int _listCount = 0;

    [ObservableProperty] private bool _isDeleteEnabled = true;

    [ObservableProperty] private Dictionary<string, ProductDisplay[]>? _products;

    [ObservableProperty] private ShoppingListDisplay _shoppingListDisplay;

    #region Constructor

    public ManageDrawerViewModel(INavigationService navigationService, IConfigurationService configurationService,
        ISettingsService settingsService, IDynatraceService dynatraceService, IShareService shareService,
        ILocalizationService localizationService, IShoppingListService shoppingListService)
        : base(navigationService, configurationService, dynatraceService)
    {
        // Gives the property a value backed by an empty list until SetProperties replaces it with
        // the one from the parameters.
        ShoppingListDisplay = new ShoppingListDisplay(new Models.Lists.ShoppingList());

        _localizationService = localizationService;
        _settingsService = settingsService;
        _shareService = shareService;
        _shoppingListService = shoppingListService;
    }

    #endregion

    #region Public Methods

    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);
        // Any parameter that is null or of another type leaves the view model's state unchanged.
        var parameters = parameter as ManageDrawerParameters;

        if (parameters != null)
        {
            _manageDrawerParameters = parameters;
            SetProperties();
        }
    }

    protected override async void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // The count is reloaded on every appearance, so the delete state follows the current
        // number of lists.
        await LoadListCount();
    }

    protected async Task ShareListAsync(ShoppingListDisplay? list)
    {
        // With no product list, or no product groups, nothing is shared and no analytics are sent.
        if (list?.ProductList == null || Products == null || Products.Count == 0)
        {
            return;
        }

        // Flattens each key's products into key and product pairs, then regroups them by key. For
        // example, {"A": [p1, p2], "B": [p3]} becomes group A with p1 and p2 and group B with p3.
        // A key with an empty array produces no group.
        var groupedData = Products
            .SelectMany(pg => pg.Value.Select(p => new { pg.Key, Product = p }))
            .GroupBy(x => x.Key, x => x.Product).ToList();

        var brand = _localizationService.GetString("Brand", "");
        var listText = this.GenerateListText(
            list,
            groupedData,
            _settingsService.FirstName,
            brand);

        // The title is the list name, a space, then the localized ListShareTitle format with the
        // brand as its argument.
        var shareTitle = list.Name + " " + string.Format(_localizationService.GetString("ListShareTitle", ""), brand);

        await _shareService.ShareText(shareTitle, listText);

        // Analytics are recorded only after the share call has completed.
        this.SendListShareShoppingListAnalytics();
    }

    #endregion

    #region Public Methods

    public async Task LoadListCount()
    {
        ListCount = await _shoppingListService.GetShoppingListCount();
        // One list gives false, so a user's last remaining list cannot be deleted from this
        // drawer.
        IsDeleteEnabled = ListCount > 1;
    }

    #endregion

    #region Private Methods

    private void SetProperties()
    {
        if (_manageDrawerParameters == null)
        {
            return;
        }

        ShoppingListDisplay = _manageDrawerParameters.ShoppingListDisplay;
        IsCheckAll = _manageDrawerParameters.IsCheckAll;
        IsUncheckAll = _manageDrawerParameters.IsUncheckAll;
        Products = _manageDrawerParameters.Products;
    }

    #endregion

    #region Commands

    [RelayCommand]
    private async Task NavigateToListDetailView()
    {
        // Passes the list id, or null when there is no current list.
        await NavigateTo(NavigationKeys.Lists.ListDetail, ShoppingListDisplay?.ShoppingList.Id);
    }

    [RelayCommand]
    private async Task ShareListAsync()
    {
        await ShareListAsync(ShoppingListDisplay);
    }

    [RelayCommand]
    private async Task DeleteListAsync()
    {
        // The event is sent before the dialog opens, whatever the user then chooses in it.
        this.SendListDeleteCheckedAnalytics();

        // The drawer is hidden first, then the confirmation dialog opens with the underlying
        // ShoppingList model.
        await HidePopup();

        await ShowPopup(NavigationKeys.Lists.DialogDeleteShoppingList, ShoppingListDisplay?.ShoppingList);
    }

    [RelayCommand]
    private async Task RenameListAsync()
    {
        await HidePopup();

        await ShowPopup(NavigationKeys.Lists.DialogRenameShoppingList, ShoppingListDisplay?.ShoppingList);
    }

    [RelayCommand]
    private async Task CheckAll()
    {
        // The two flags are set as opposites. Only the parameters object changes; the observable
        // properties keep their earlier values.
        if (_manageDrawerParameters != null)
        {
            _manageDrawerParameters.IsCheckAll = true;
            _manageDrawerParameters.IsUncheckAll = false;
        }

        await HidePopup();
    }

    [RelayCommand]
    private async Task UncheckAll()
    {
        if (_manageDrawerParameters != null)
        {
            _manageDrawerParameters.IsCheckAll = false;
            _manageDrawerParameters.IsUncheckAll = true;
        }

        // Unlike CheckAll, this command also sends an analytics event.
        this.SendListUncheckAllAnalytics();
        await HidePopup();
    }

    #endregion
}
