/*
 * Backs a "More" landing screen whose bound properties are generated by CommunityToolkit from the
 * annotated fields. The constructor sets the localized title, the app version text and the
 * device's current notification state. UpdateInternal refreshes that notification state and
 * restarts a hidden tap counter on the version text, which opens a diagnostics popup. The
 * remaining relay commands each navigate to one key, sending analytics first for profile and
 * receipts.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.More;

public partial class MoreLandingViewModel : ViewModelBase
{
    #region Global Fields

    readonly ILocalizationService _localizationService;
    readonly ICustomerService _customerService;
    readonly ISettingsService _settingsService;
    readonly IDeviceService _deviceService;
    #endregion


    [ObservableProperty]
    private string _appVersion;
    /// <summary>
    /// Counts taps on the version text since the last update; only the fifth tap opens diagnostics.
    /// </summary>
    private int _appVersionClicks = 0;
    [ObservableProperty]
    private bool _arePushNotificationsEnabled = false;

    public MoreLandingViewModel(INavigationService navigationService,
                                IConfigurationService configurationService,
                                IDynatraceService dynatraceService,
                                ILocalizationService localizationService,
                                ICustomerService customerService,
                                ISettingsService settingsService,
                                IDeviceService deviceService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _customerService = customerService;
        _settingsService = settingsService;
        _deviceService = deviceService;
        Title = _localizationService.GetString("MoreLandingTitle", "More Features");
        AppVersion = deviceService.AppVersionFormatted;
        // Read at construction so the bound toggle reflects the device state before any update
        // runs.
        CheckPushEnabled();
    }

    protected override void UpdateInternal()
    {
        base.UpdateInternal();
        // Re-read because the user may have changed notification permission in device settings,
        // which PushNotificationOn opens.
        CheckPushEnabled();
        // Restarts the count so a later visit needs five fresh taps.
        _appVersionClicks = 0;
    }

    public void CheckPushEnabled()
    {
        ArePushNotificationsEnabled = _deviceService.AreDeviceNotificationsEnabled;
    }

    
    #region container item tapped commands
    [RelayCommand]
    async Task ShowDiagnosticPopup()
    {
        _appVersionClicks++;
        // Equality rather than >= means taps 1–4 and 6 onward do nothing; for example, seven taps
        // open the popup once, on the fifth.
        if (_appVersionClicks == 5)
            await ShowPopup(NavigationKeys.More.Diagnostics, true);
    }

    [RelayCommand]
    async Task NavigateToDetailsPage()
    {
        await NavigateTo(NavigationKeys.Help.Landing);
    }

    [RelayCommand]
    async Task GoToMyProfile()
    {
        FirebaseExtensions.SendNavProfileAnalytics(this);
        await NavigateTo(NavigationKeys.More.MyProfile);
    }

    [RelayCommand]
    async Task GoToMyPreferences()
    {
        await NavigateTo(NavigationKeys.More.MyPreference);
    }

    [RelayCommand]
    void PushNotificationOn()
    {
        // Does not update ArePushNotificationsEnabled; the new state is picked up by
        // CheckPushEnabled on the next update.
        _deviceService.OpenSettings();
    }

    [RelayCommand]
    async Task GoToLegal()
    {
        await NavigateTo(NavigationKeys.More.Legal);
    }

    [RelayCommand]
    async Task GoToMyReceipts()
    {
        FirebaseExtensions.SendMoreReceiptsAnalytics(this);
        await NavigateTo(NavigationKeys.More.MyReceipts);
    }

    [RelayCommand]
    async Task NavigateToRecipePage()
    {
        await NavigateTo(NavigationKeys.Recipes.Landing);
    }

    [RelayCommand]
    async Task NavigateNotificationPage()
    {
        await NavigateTo(NavigationKeys.Notifications.Home);
    }
    #endregion

}
