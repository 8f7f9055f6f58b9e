/*
 * Dialog shown when no store has been chosen. It fills its header and description with the
 * localized brand name. Its button closes the dialog, logs a store-search analytics event and
 * opens store selection with a localized title.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Dialogs;

public partial class SelectFavoriteStoreViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;

    internal string _brand;
    [ObservableProperty]
    private string _storeNotSelectedHeader;
    [ObservableProperty]
    private string _storeNotSelectedDescription;

    public SelectFavoriteStoreViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _brand = _localizationService.GetString("Brand");
        // Each localized text is used as a format string, with the brand as its only argument.
        StoreNotSelectedHeader = string.Format(_localizationService.GetString("StoreNotSelected"), _brand);
        StoreNotSelectedDescription = string.Format(_localizationService.GetString("StoreLocationShoppingList"), _brand);
    }

    [RelayCommand]
    public async Task GoToStoreSelectorAsync()
    {
        // The dialog closes first; the analytics call and the navigation run only after HidePopup
        // completes.
        await HidePopup();
        FirebaseExtensions.SendStoreSearchAnalytics(this);
        await NavigateTo(NavigationKeys.Store.SelectStore, _localizationService.GetString("FindYourStore"));
    }
}
