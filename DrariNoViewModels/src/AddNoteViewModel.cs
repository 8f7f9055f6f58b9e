/*
 * Edits the note on one shopping-list product shown in a popup. InitializeInternal takes the
 * ProductDisplay passed in, remembers its starting note and copies it into the bound ProductNote.
 * SaveNoteAsync then writes ProductNote onto the product, sends the product to the shopping-list
 * service, and picks a success toast by comparing the saved note with that remembered starting
 * value. A failed save puts the old note back, shows a failure toast and leaves the popup open.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.ViewModels.Messages;

namespace DrariNo.ViewModels;
public partial class AddNoteViewModel : ProductViewModelBase
{
    [ObservableProperty]
    private ProductDisplay _currentProductDisplay;

    [ObservableProperty]
    private string _productNote;
    /// <summary>
    /// Note as it was when the popup opened, with null turned into an empty string; SaveNoteAsync
    /// compares against it to choose the toast.
    /// </summary>
    private string initialNoteValue;

    public AddNoteViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        IShoppingListService shoppingListService,
        ISettingsService settingsService,
        IDeviceService deviceService,
        ILocalizationService localizationService,
        ITimerService timerService) :
        base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService)
    {
    }

    protected override async void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);
        // Any other parameter, including null, leaves nothing to edit, so the popup is hidden.
        if (parameter is ProductDisplay productDisplay)
        {
            CurrentProductDisplay = productDisplay;
            initialNoteValue = productDisplay.Notes ?? "";
            ProductNote = initialNoteValue;
        }
        else
            await HidePopup();
    }


    [RelayCommand]
    async Task SaveNoteAsync(ProductDisplay productDisplay)
    {
        if (productDisplay == null) return;

        // Kept so the product's note can be restored if the service reports failure.
        var tempNoteValue = productDisplay.Notes;
        productDisplay.Notes = ProductNote;
        StartIsLoading();
        // Dismiss keyboard before potentially long-running save operation
        WeakReferenceMessenger.Default.Send(new CloseKeyboardMessage());

        // Use product's ID or fallback to active list if product doesn't have one
        var shoppingListId = productDisplay.ShoppingListId != Guid.Empty ? productDisplay.ShoppingListId : _settingsService.ActiveShoppingListId ?? Guid.Empty;
        // If the product has no list id and no active list is set, Guid.Empty is sent as the list
        // id.
        var success = await ShoppingListService.UpdateProductAsync(shoppingListId.ToString(), productDisplay.Product);
        this.SendListProductAddNoteAnalytics(productDisplay.Product);
        StopIsLoading();

        if (!success)
        {
            productDisplay.Notes = tempNoteValue;
            ShowToast(ToastTypes.Failure, LocalizationService.GetString("NoteFailure"), 5);
            return;
        }

        // Toast choice, traced: an empty starting note saved as "milk" gives NewlyAddedNote;
        // "milk" changed to "oat milk" gives UpdatedNote; "milk" cleared gives NoteRemoved; an
        // unchanged note, or empty to empty, gives no toast and goes back at once.
        var toastMessage = string.Empty;
        if (string.IsNullOrEmpty(initialNoteValue))
        {
            if (!string.IsNullOrEmpty(productDisplay.Notes))
            {
                toastMessage = LocalizationService.GetString("NewlyAddedNote");
            }
        }
        else if (initialNoteValue != productDisplay.Notes)
            toastMessage = string.IsNullOrEmpty(productDisplay.Notes) ? LocalizationService.GetString("NoteRemoved") : LocalizationService.GetString("UpdatedNote");

        if (!string.IsNullOrEmpty(toastMessage))
        {
            ShowToast(ToastTypes.Success, toastMessage, 5);
            // Holds the popup open for three seconds so the success toast is seen before
            // navigating back.
            await Task.Delay(3000);
        }

        await GoBack();
    }


}
