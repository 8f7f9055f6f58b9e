/*
 * Dialog for renaming a shopping list. The ListName setter recomputes IsSaveEnabled with a regex
 * on every edit. The rename command rejects a name the service reports as taken. Otherwise it
 * sends an update built from the original list, with the new name and empty product collections.
 * On success it updates the local list, shows a toast, broadcasts ShoppingListUpdatedMessage and
 * closes. A failed update or an exception shows a failure toast and closes the dialog.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Messages;
using System.Text.RegularExpressions;

namespace DrariNo.ViewModels.Dialogs;

public partial class RenameShoppingListDialogViewModel : ViewModelBase
{
    private readonly IShoppingListService _shoppingListService;
    private readonly ILocalizationService _localize;
    [ObservableProperty]
    private ShoppingList _shoppingList;
    [ObservableProperty]
    private bool _isSaveEnabled;
    private string _listName;

    public RenameShoppingListDialogViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IShoppingListService shoppingListService,
        ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
    {
        _shoppingListService = shoppingListService;
        _localize = localizationService;
    }

    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);
        if (parameter is not ShoppingList selectedList) return;
        ShoppingList = selectedList;
        // Setting the property, not the field, makes IsSaveEnabled get computed for the starting
        // name too.
        ListName = ShoppingList.Name;
    }

    public string ListName
    {
        get => _listName;
        set
        {
            // After the value is stored, a non-null name recomputes IsSaveEnabled, while null
            // leaves it unchanged. Save is enabled only when the name has a character other than a
            // comma, whitespace or plus: "Weekly" enables it, while "", "  " and ",+ " disable it.
            SetProperty(ref _listName, value);

            // Check for empty, invalid chars, trimming excluded
            if (_listName is not null)
                IsSaveEnabled = !EnabledListName().IsMatch(_listName);
        }
    }

    [RelayCommand]
    private async Task RenameShoppingListAsync()
    {
        WeakReferenceMessenger.Default.Send(new CloseKeyboardMessage());

        try
        {
            // A null name skips the lookup and also fails the next branch, so the command ends
            // with no toast and no service call.
            bool isExist = ListName != null && await _shoppingListService.DoesListNameExist(ListName);

            if (isExist)
            {
                ShowToast(ToastTypes.Failure, _localize.GetString("ShoppingListNameExists"), 5);
                return;
            }
            else if (ShoppingList is not null && ListName != null)
            {
                var shoppingListRenameRequest = new ShoppingList
                {
                    Id = ShoppingList.Id,
                    Name = ListName,
                    Products = [],
                    AdhocProducts = [],
                    CreatedDate = ShoppingList.CreatedDate,
                    UpdatedDate = DateTime.UtcNow,
                    CreatedBy = ShoppingList.CreatedBy,
                    CustomerId = null,
                    IsDelete = false,
                    IsShoppingListSelected = false
                };

                var result = await _shoppingListService.UpdateShoppingListAsync(shoppingListRenameRequest);
                if (result)
                {
                    // Analytics runs before the local name is overwritten, so ShoppingList.Name
                    // still holds the old name here.
                    FirebaseExtensions.SendListRenameListAnalytics(this, ShoppingList.Id.ToString(), ListName, ShoppingList.Name);    //Analytics
                    ShoppingList.Name = ListName;
                    ShowToast(ToastTypes.Success, _localize.GetString("ShoppingListRenameSuccessToastMessage"), 5);
                    WeakReferenceMessenger.Default.Send(new ShoppingListUpdatedMessage());
                    await HidePopup();
                }
                else
                {
                    ShowToast(ToastTypes.Failure, _localize.GetString("ShoppingListRenameFailedToastMessage"), 5);
                    await HidePopup();
                }
            }
        }
        catch (Exception ex)
        {
            // The exception text is added after the localized message shown to the user.
            ShowToast(ToastTypes.Failure, $"{_localize.GetString("ShoppingListRenameFailedToastMessage")} {ex.Message}", 5);
            await HidePopup();

            // Log exception
            ex.TrackError();
        }
    }

    [RelayCommand]
    private void ClearListName()
    {
        ListName = string.Empty;
    }

    /// <summary>
    /// Inside the character class '+' is literal, so the pattern matches only strings made wholly
    /// of commas, whitespace and plus signs, including the empty string.
    /// </summary>
    [GeneratedRegex("^[,\\s+]*$")]
    private static partial Regex EnabledListName();
}
