/*
 * Drives a popup for naming and creating a shopping list. Each change to ListName reruns a regex
 * that decides whether creation is enabled. The create command checks for a duplicate name, builds
 * and saves the list, makes it active, announces it by message and closes the popup. Whether
 * closing also navigates back depends on the parameter given at initialization.
 */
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
using System.Text.RegularExpressions;

namespace DrariNo.ViewModels.Dialogs;

public partial class CreateShoppingListViewModel : ViewModelBase
{
    #region Constructors

    private readonly IShoppingListService _shoppingListService;
    private readonly ILocalizationService _localizationService;
    private readonly ISettingsService _settingsService;

    public CreateShoppingListViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IShoppingListService shoppingListService,
        ILocalizationService localizationService,
        ISettingsService settingsService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _shoppingListService = shoppingListService;
        _localizationService = localizationService;
        _settingsService = settingsService;        
        listName = string.Empty;
    }

    #endregion

    #region Protected Members

    protected override void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        // Only a bool parameter changes the flag; null or any other type keeps false, so the popup
        // just hides after success.
        if (parameter is bool shouldNavigateBack)
        {
            _shouldNavigateBack = shouldNavigateBack;
        }
    }

    #endregion

    #region Data Bound Properties

    /// <summary>
    /// Matches strings made only of commas, whitespace and plus signs, including the empty string.
    /// </summary>
    [GeneratedRegex("^[,\\s+]*$")]
    private static partial Regex EnabledListName();

    private bool _shouldNavigateBack = false;

    [ObservableProperty]
    private bool _isCreateEnabled;
    private string listName;
    /// <summary>
    /// Written by hand instead of generated so that every assignment also recomputes
    /// IsCreateEnabled.
    /// </summary>
    public string ListName
    {
        get => listName;
        set
        {
            _ = SetProperty(ref listName, value);
            // Runs even when SetProperty reports no change. Example: "Milk" does not match, so
            // creation is enabled; "" or " ,+ " matches, so it is disabled.
            IsCreateEnabled = !EnabledListName().IsMatch(listName);
        }
    }

    #endregion

    #region Commands

    [RelayCommand]
    public async Task CreateShoppingListAsync()
    {
        WeakReferenceMessenger.Default.Send(new CloseKeyboardMessage());

        try
        {
            // A duplicate name shows a toast and returns without hiding the popup, so the name can
            // be edited.
            if (await _shoppingListService.DoesListNameExist(ListName))
            {
                ShowToast(ToastTypes.Failure, _localizationService.GetString("ShoppingListNameExists"), 5);
                return;
            }

            ShoppingList? newShoppingList = CreateNewShoppingList(ListName);
            if (newShoppingList is not null)
            {
                // `is true` treats both false and null from the service as failure.
                if (await _shoppingListService.CreateShoppingList(newShoppingList) is true)
                {
                    _shoppingListService.SetActiveShoppingList(newShoppingList.Id);
                    // Sent on the strong messenger, so only recipients registered with
                    // StrongReferenceMessenger.Default receive it, unlike the keyboard message.
                    _ = StrongReferenceMessenger.Default.Send(new SelectShoppingListMessage(new ShoppingListDisplay(newShoppingList)));

                    ShowToast(ToastTypes.Success, _localizationService.GetString("ShoppingListCreateSuccessToastMessage"), 5);
                    this.SendListAddListAnalytics(newShoppingList);
                    if (_shouldNavigateBack)
                        await HidePopupAndNavigateBack();
                    else
                        await HidePopup();

                }
                else
                {
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("ShoppingListCreateFailedToastMessage"), 5);
                    await HidePopup();
                }
            }
        }
        catch (Exception ex)
        {
            // The exception text is appended to the localized label, and the popup closes as on
            // the failure path.
            string failedLabel = _localizationService.GetString("ItemAddedToShoppingListFailedToastMessage");
            ShowToast(ToastTypes.Failure, $"{failedLabel} {ex.Message}", 5);
            await HidePopup();
        }
    }

    [RelayCommand]
    internal void ClearListName()
    {
        ListName = string.Empty;
    }

    #endregion
    /// <summary>
    /// Each call yields a fresh Guid and UTC timestamp with empty product lists; the name is stored
    /// untrimmed.
    /// </summary>
    internal ShoppingList CreateNewShoppingList(string shoppingListName)
    {
        return new ShoppingList
        {
            Id = Guid.NewGuid(),
            Name = shoppingListName,
            CreatedBy = _settingsService.JALVIRIOMemberId,
            CreatedDate = DateTime.UtcNow,
            Products = new List<Product>(),
            AdhocProducts = new List<Product>()
        };
    }
}
