/*
 * Confirms and performs deletion of one shopping list passed in at initialization. Initialization
 * stores the list and formats the confirmation text; the delete command hides the popup, deletes
 * through the service, then navigates back whatever the outcome. After a successful delete, the
 * first list returned for the member becomes active, and ShoppingListDeletedMessage is sent only
 * if that step succeeds. Failures end in a toast and are not rethrown to the command.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Messages;
using DrariNo.Models.Lists;

namespace DrariNo.ViewModels.Dialogs;

public partial class DeleteShoppingListConfirmViewModel : ListViewModelBase
{
    #region Private Members

    private readonly ISettingsService _settingsService;
    private readonly ILocalizationService _localizationService;
    private readonly IShoppingListService _shoppingListService;

    /// <summary>
    /// Null until InitializeInternal receives a ShoppingList; while null, the delete command only
    /// hides the popup and goes back.
    /// </summary>
    private ShoppingList? _selectedList;

    #endregion

    #region Constructors

    public DeleteShoppingListConfirmViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ISettingsService settingsService,
        ILocalizationService localizationService,
        IShoppingListService shoppingListService)
        : base(navigationService, configurationService, dynatraceService)
    {
        this._settingsService = settingsService;
        this._localizationService = localizationService;
        this._shoppingListService = shoppingListService;
        this._deleteListConfirmationText = string.Empty;
    }

    #endregion

    #region Protected Members

    protected override void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        // Any other parameter leaves the list null and the confirmation text empty.
        if (parameter is not ShoppingList shoppingList)
            return;

        _selectedList = shoppingList;
        this.DeleteListConfirmationText = string.Format(_localizationService.GetString("ListDeleteConfirmation"), _selectedList?.Name);
    }   

    #endregion

    #region Data Bound Properties

    [ObservableProperty]
    string _deleteListConfirmationText;

    #endregion

    #region Commands

    [RelayCommand]
    public async Task DeleteList()
    {
        // The popup is hidden before the service call, so any failure toast appears after it has
        // closed.
        await HidePopup();
        if (_selectedList != null)
            await DeleteShoppingListAsync(_selectedList);

        await GoBack();
    }

    #endregion

    private async Task DeleteShoppingListAsync(ShoppingList shoppingList)
    {
        try
        {
            bool? deleteResult = await _shoppingListService.DeleteShoppingList(shoppingList);
            // A null or false result both count as failure.
            if (deleteResult is true)
            {
                this.SendListDeleteListAnalytics(shoppingList.Id.ToString());

                var resetResult = await ResetActiveShoppingList();
                // When no lists remain for the member, the reset returns false, so the
                // change-failed toast appears and no deleted message is sent even though the
                // delete succeeded.
                if (resetResult == true)
                {
                    WeakReferenceMessenger.Default.Send(new ShoppingListDeletedMessage());
                }
                else
                {
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("ShoppingListChangeAfterDeleteFailMessage"), 5);
                }
            }
            else
            {
                ShowToast(ToastTypes.Failure, _localizationService.GetString("ShoppingListDeleteFailedToastMessage"), 5);
            }
        }
        catch (Exception ex)
        {
            ExceptionHandlingExtensions.TrackError(ex);
            ShowToast(ToastTypes.Failure, _localizationService.GetString("ShoppingListDeleteFailedToastMessage"), 5);
        }
    }

    private async Task<bool> ResetActiveShoppingList()
    {
        try
        {
            // Whichever list the service returns first becomes the active one.
            var shoppingLists = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);
            var firstShoppingList = shoppingLists?.FirstOrDefault();
            if (firstShoppingList != null)
            {
                _shoppingListService.SetActiveShoppingList(firstShoppingList.Id);
                return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            ExceptionHandlingExtensions.TrackError(ex);
            return false;
        }
    }
}
