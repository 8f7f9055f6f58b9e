/*
 * Backs a profile screen. The constructor copies email, first name and phone from settings, builds
 * a localized greeting and title, and starts loading the wallet balance unless the banner
 * service's IsFenreLia flag is set. Each time the page appears, version and update-status text is
 * filled in when configuration turns debug info on. Commands open related pages or start a
 * password change. Logout runs analytics, identity logout, local order cleanup, a logged-out
 * broadcast and onboarding, in that order.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Messages;
using DrariNo.Services.Api.AppStatus;
using DrariNo.Services.Api.Shared;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace DrariNo.ViewModels.More;

public partial class MyProfileViewModel : ViewModelBase
{
    private readonly ILocalizationService _localizationService;
    private readonly IIdentityService _identityService;
    private readonly ISettingsService _settingsService;
    private readonly IWalletService _walletService;
    protected readonly IFlybuyService _flybuyService;
    private readonly IAppStatusService _appStatusService;
    private readonly IConfigurationService _configurationService;

    [ObservableProperty]
    private string _totalPoints;

    [ObservableProperty]
    private string _pointsAvailable;

    [ObservableProperty]
    private string _firstName;

    [ObservableProperty]
    private string _greeting;

    [ObservableProperty]
    private string _emailId;

    [ObservableProperty]
    private string _phoneNumber;

    [ObservableProperty]
    private string _appBuildNumber;

    [ObservableProperty]
    private bool _showDebugInfo;

    [ObservableProperty]
    private string _appVersionInfo;

    [ObservableProperty]
    private string _appUpdateAction;

    [ObservableProperty]
    private string _appUpdateDebugMessage;

    public MyProfileViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IIdentityService identityService,
        IDeviceService deviceService,
        ISettingsService settingsService,
        IWalletService walletService,
        IBannerService bannerService,
        IFlybuyService flybuyService,
        IAppStatusService appStatusService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _identityService = identityService;
        _settingsService = settingsService;
        _walletService = walletService;
        _flybuyService = flybuyService;
        _appStatusService = appStatusService;
        _configurationService = configurationService;

        EmailId = _settingsService.Email;
        FirstName = _settingsService.FirstName;
        PhoneNumber = _settingsService.Phone;
        // The localized format string gets FirstName as its {0} argument, so FirstName has to be
        // assigned before this line.
        Greeting = string.Format(_localizationService.GetString("UserProfileGreeting", "Greeting"), FirstName);
        Title = _localizationService.GetString("MyProfile", "More Features");
        AppBuildNumber = deviceService.AppBuildNumber;
        AppVersionInfo = string.Empty;
        AppUpdateAction = string.Empty;

        //Retrieve wallet balance info so the user can see their total points
        if (!bannerService.IsFenreLia)
        {
            // The returned task is not awaited here, so construction finishes first and
            // TotalPoints and PointsAvailable hold no value until the balance call completes.
            GetWalletPointDetails();
        }
    }

    protected override async void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // Runs on every appearance, so a changed debug setting or update status is picked up the
        // next time the page is shown.
        SetDebugText();
    }

    [RelayCommand]
    private async Task LogoutAsync()
    {
        FirebaseExtensions.SendProfileLogoutAnalytics(this);
        await _identityService.LogoutAsync();
        // Cleanup runs before the message is sent, so anything handling UserLoggedOutMessage
        // already sees the cleared Flybuy state and settings.
        ClearOrderDetails();
        WeakReferenceMessenger.Default.Send(new UserLoggedOutMessage());
        BeginOnboarding();
    }

    [RelayCommand]
    private async Task GoToUpdateProfile()
    {
        await NavigateTo(NavigationKeys.More.UpdateProfileInfo);
    }

    [RelayCommand]
    private async Task GoToPointHistory()
    {
        FirebaseExtensions.SendProfilePointsHistoryAnalytics(this);
        await NavigateTo(NavigationKeys.More.PointsHistory);
    }

    [RelayCommand]
    private async Task GoToChangePassword()
    {
        // Does nothing while the base class reports IsBusy.
        if (IsBusy)
            return;

        await _identityService.ChangePasswordAsync().ConfigureAwait(false);
    }

    [RelayCommand]
    private async Task GoToManageAccount()
    {
        await NavigateTo(NavigationKeys.More.ManageAccount);
    }

    internal async Task GetWalletPointDetails()
    {
        int usableBalance = await _walletService.GetWalletBalance();
        // The "N0" format with the invariant culture gives comma group separators and no decimals
        // whatever the device locale, e.g. 12345 becomes "12,345".
        TotalPoints = usableBalance.ToString("N0", CultureInfo.InvariantCulture);
        // The localized suffix is appended directly with no separator added, so any spacing must
        // come from the resource string.
        PointsAvailable = TotalPoints + _localizationService.GetString("PointsAvailable", "");
    }

    private void ClearOrderDetails()
    {
        _flybuyService.Logout();
        // These static settings outlive this view model, so they are reset here so a later sign-in
        // does not start with the previous car-edit flag or redemption code.
        ApplicationSettings.EditCarInfoChanges = false;
        ApplicationSettings.RedemptionCode = "";
    }

    private async void SetDebugText()
    {
        ShowDebugInfo = _configurationService.General.ShowDebugInfo;

        if (ShowDebugInfo)
        {
            var result = await _appStatusService.GetUpdateStatus();
            // The localized format receives installed, minimum and latest version as {0}, {1} and
            // {2}.
            AppVersionInfo = string.Format(
                _localizationService.GetString("AppUpdateDebugInfo", ""),
                result.InstalledVersion, result.MinimumVersion, result.LatestVersion);

            AppUpdateAction = string.Format(
                _localizationService.GetString("AppUpdateDebugAction", ""),
                Enum.GetName(typeof(AvailableUpdate), result.AvailableUpdate));

            // This line is plain text with the service's raw debug message and is not localized.
            AppUpdateDebugMessage = "Result: " + result.DebugMessage;
        }
    }
}
