/*
 * Onboarding dialog that asks the user to pick a home store. It builds its button label from
 * localized pieces, then closes itself and opens store selection. Separately, it can chain into
 * the e-receipts dialog while the tutorial flag is still set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Dialogs.Onboarding;

public partial class FindYourStoreDialogViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;

    [ObservableProperty]
    private string _selectMyStoreLabel;

    public FindYourStoreDialogViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        // The three strings are joined with no separator, so any spacing must come from the
        // localized values.
        SelectMyStoreLabel = _localizationService.GetString("SelectMy") + _localizationService.GetString("Brand") + _localizationService.GetString("Store");
    }

    [RelayCommand]
    private async Task SelectMyBrandStore()
    {
        await HidePopupAndSuppressUpdate();

        await NavigateTo(NavigationKeys.Store.SelectStore, _localizationService.GetString("FindYourStore"));
    }

    /// <summary>
    /// EnableReceiptsDialogViewModel clears the flag as soon as it appears, so this shows that
    /// dialog only until it has been seen once.
    /// </summary>
    public async void DisplayEReceiptLaunch()
    {
        // Launch Choose Buying Options screen after previous HidePopupAndSuppressUpdate is done.
        if (ApplicationSettings.DisplayEReceiptTutorial)
            await ShowPopup(NavigationKeys.Dialogs.EnableReceiptsDialog, suppressReload: true);
    }
}
