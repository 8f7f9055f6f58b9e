/*
 * Shows an optional-update popup for a store URL passed at initialization, with a localized
 * message that includes the brand string. Cancel hides the popup and then calls BeginApp; the
 * update command opens the store and leaves the popup in place. Without a usable URL the popup
 * hides itself during initialization.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Dialogs;

public partial class RecommendUpdateApplicationViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;

    public RecommendUpdateApplicationViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        this._storeUrl = string.Empty;
        this._updateMessage = string.Empty;
    }

    protected override async void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is string value)
        {
            StoreUrl = value;
            UpdateMessage = string.Format(_localizationService.GetString("AppUpdateSuggested"), _localizationService.GetString("Brand"));
        }

        // Also true for a non-string parameter, since StoreUrl keeps its empty initial value;
        // BeginApp is not called on this path.
        if (string.IsNullOrWhiteSpace(StoreUrl))
            await HidePopup();
    }

    #region Data Bound Properties

    [ObservableProperty]
    string _storeUrl;

    [ObservableProperty]
    string _updateMessage;

    #endregion

    #region Commands

    [RelayCommand]
    private async Task CancelAsync()
    {
        await HidePopup();
        await BeginApp();
    }

    [RelayCommand]
    private async Task UpdateApplicationAsync()
    {
        await NavigateToUrl(StoreUrl);
        // With the default non-concurrent async command, this delay blocks the command from
        // running again for three seconds.
        await Task.Delay(3000);
    }

    #endregion
}
