/*
 * Asks the user to confirm leaving the app for an external URL. A string parameter sets the URL
 * and a localized body formatted with it; Go opens the URL and Cancel only hides the popup.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Dialogs;

public partial class LeavingAppDialogViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;

    public LeavingAppDialogViewModel(INavigationService navigationService, IConfigurationService configurationService,
        IDynatraceService dynatraceService, ILocalizationService localizationService)
        : base(navigationService, configurationService, dynatraceService)
    {
        this._localizationService = localizationService;

        this._url = string.Empty;
        this._body = string.Empty;
    }

    #region Protected Members

    protected override void InitializeInternal(object? parameter)
    {
        base.InitializeInternal(parameter);

        // A null or non-string parameter leaves Url and Body empty, so Go would pass an empty
        // string to NavigateToUrl.
        if (parameter is null)
            return;

        if (parameter is string value)
        {
            Url = value;
            Body = string.Format(_localizationService.GetString("LeavingAppBody"), Url);
        }
    }

    #endregion

    #region Data Bound Properties

    [ObservableProperty]
    string _url;

    [ObservableProperty]
    string _body;

    #endregion

    #region Commands

    [RelayCommand]
    private async Task CancelAsync()
    {
        await HidePopup();
    }

    [RelayCommand]
    private async Task GoAsync()
    {
        // Unlike Cancel, this does not hide the popup.
        await NavigateToUrl(this.Url);
    }

    #endregion
}
