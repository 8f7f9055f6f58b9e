/*
 * Shows a required-update popup for a store URL passed at initialization, with a message built
 * from two localized strings. The popup hides itself when no usable URL arrives. The update
 * command opens the URL and leaves the popup in place.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Dialogs;

public partial class ForceUpdateApplicationViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;

    public ForceUpdateApplicationViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService)
        : base(navigationService, configurationService, dynatraceService)
    {
        this._localizationService = localizationService;
        this._storeUrl = string.Empty;
        this._updateMessage = string.Empty;
    }

    #region Protected Members

    protected override async void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is string value)
        {
            StoreUrl = value;
            UpdateMessage = string.Format(_localizationService.GetString("AppUpdateRequired"), _localizationService.GetString("Brand"));
        }

        // Also covers a non-string parameter, which leaves StoreUrl at its empty initial value.
        if (string.IsNullOrWhiteSpace(StoreUrl))
            await HidePopup();
    }

    #endregion

    #region Data Bound Properties

    [ObservableProperty]
    string _storeUrl;

    [ObservableProperty]
    string _updateMessage;

    #endregion

    #region Commands

    [RelayCommand]
    async Task UpdateApplication()
    {
        await NavigateToUrl(StoreUrl);
        // Async relay commands block re-execution while running by default, so this delay keeps
        // the command unavailable for three seconds after navigation.
        await Task.Delay(3000);
    }

    #endregion
}
