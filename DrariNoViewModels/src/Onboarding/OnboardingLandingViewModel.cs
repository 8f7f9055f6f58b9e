/*
 * Runs the onboarding landing page: a four-tile carousel that advances on a timer, and a
 * get-started command that signs the user in. The constructor builds the tiles from configured
 * image names and localized text, but only when onboarding configuration exists. The timer runs
 * only between appearing and disappearing. Login is guarded by IsBusy and, when online, gets a
 * token from the identity service, loads the customer, marks the user logged in and then checks
 * the app version, which either starts the app or shows an update dialog. Failures are mapped to
 * configured messages, tracked and reported as failed sign-ins.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Identity.Client;
using DrariNo.Models.Onboarding;
using DrariNo.Services.Api.AppStatus;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Configuration.Models;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Helpers;
using Customer = DrariNo.Models.Customers.Customer;
using IIdentityService = DrariNo.Services.Azure.IIdentityService;
using DrariNo.Models.Messages;
using DrariNo.ViewModels.Lists;
using CommunityToolkit.Mvvm.Messaging;

namespace DrariNo.ViewModels.Onboarding;

public partial class OnboardingLandingViewModel : AuthenticatableViewModel
{
    private readonly IConnectivityService _connectivityService;
    private readonly IIdentityService _identityService;
    private readonly IFlybuyService _flybuyService;
    private readonly IDeviceService _deviceService;
    private readonly IAppStatusService _appStatusService;
    /// <summary>
    /// Id of the running carousel timer. It is null when no timer is active, so disappearing stops
    /// only a timer that was started.
    /// </summary>
    private Guid? _timerIndex;

    public ObservableCollection<OnboardingCarouselItem> CarouselItems { get; } = [];

    [ObservableProperty]
    private int _carouselIndex = 0;

    public OnboardingLandingViewModel(INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService,
        IConnectivityService connectivityService,
        IIdentityService identityService,
        IFlybuyService flybuyService,
        IDeviceService deviceService,
        ISettingsService settingsService,
        ICustomerService customerService,
        IAppStatusService appStatusService) : base(navigationService, configurationService, dynatraceService, customerService, settingsService, deviceService, localizationService)
    {
        _connectivityService = connectivityService;
        _identityService = identityService;
        _flybuyService = flybuyService;
        _deviceService = deviceService;
        _appStatusService = appStatusService;

        var onboardingConfiguration = configurationService.Onboarding;

        if (onboardingConfiguration != null)
        {
            // At least four names are needed because the tiles take indexes 0 to 3 in order; fewer
            // names make the constructor throw an out-of-range exception, and extra names are not
            // used.
            var carouselFiles = this.GetCarouselImageFileNames(configurationService);

            CarouselItems.Add(new OnboardingCarouselItem(carouselFiles[0], _localizationService.GetString("OnboardingTile1Title"), _localizationService.GetString("OnboardingTile1Body")));
            CarouselItems.Add(new OnboardingCarouselItem(carouselFiles[1], _localizationService.GetString("OnboardingTile2Title"), _localizationService.GetString("OnboardingTile2Body")));
            CarouselItems.Add(new OnboardingCarouselItem(carouselFiles[2], _localizationService.GetString("OnboardingTile3Title"), _localizationService.GetString("OnboardingTile3Body")));
            CarouselItems.Add(new OnboardingCarouselItem(carouselFiles[3], _localizationService.GetString("OnboardingTile4Title"), _localizationService.GetString("OnboardingTile4Body")));
        }
    }

    private List<string> GetCarouselImageFileNames(IConfigurationService configurationService)
    {
        // A screen width of 1080, for example, gives "?Width=1080" appended to https image
        // addresses.
        var widthParameter = "?Width=" + _deviceService.ScreenWidth;

        var onboardingConfiguration = configurationService.Onboarding;
        var carouselFileNames = new List<string>();

        foreach (var carouselImage in onboardingConfiguration.CarouselImage)
        {
            var carouselFileName = carouselImage.StartsWith("https://") ? carouselImage + widthParameter : carouselImage;

            carouselFileNames.Add(carouselFileName);
        }

        return carouselFileNames;
    }

    protected override void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // Advances the carousel every five seconds while the page is shown.
        _timerIndex = _deviceService.StartTimer(TimeSpan.FromSeconds(5), Timer_OnTick);
    }

    /// <summary>
    /// Performs actions when the view model is no longer being displayed.
    /// </summary>
    protected override void OnDisappearingInternal()
    {
        base.OnDisappearingInternal();

        if (_timerIndex.HasValue)
        {
            _deviceService.StopTimer(_timerIndex.Value);
            _timerIndex = null;
        }
    }

    private void Timer_OnTick()
    {
        if (CarouselItems.Any())
        {
            // Wraps back to the first tile: with four items, index 3 becomes (3 + 1) % 4 = 0.
            CarouselIndex = (CarouselIndex + 1) % CarouselItems.Count;
        }
    }

    [RelayCommand]
    private async Task Login()
    {
        // Ignores taps while a login is already running; the finally block clears IsBusy on every
        // exit.
        if (IsBusy) return;
        IsBusy = true;

        // This action stays open until the finally block leaves it, so it covers the whole
        // attempt, including failures.
        IRootAction userAction = DynatraceService.EnterAction("DT_CustAction_GetStartedButton");

        try
        {
            // When offline nothing is attempted and no sign-in analytics are sent.
            if (_connectivityService.IsConnected)
            {
                if (!string.IsNullOrEmpty(ApplicationSettings.UserMemberNumber))
                {
                    DynatraceService.IdentifyUser(ApplicationSettings.UserMemberNumber);
                }

                var token = await _identityService.LoginAsync();

                // A null, empty or whitespace token counts as not authorized. The customer is then
                // not loaded, but the failed sign-in is still reported below.
                var isAuthorized = !string.IsNullOrWhiteSpace(token);

                if (isAuthorized)
                {
                    if (!string.IsNullOrEmpty(ApplicationSettings.UserMemberNumber))
                    {
                        DynatraceService.IdentifyUser(ApplicationSettings.UserMemberNumber);
                    }

                    IRootAction myUserAction = DynatraceService.EnterAction("DT_CustAction_LoginSuccessful");

                    var loadedCustomer = await GetCustomerAsync(_settingsService.JALVIRIOMemberId);
                    // Only a successful customer load marks the user as logged in and runs the
                    // version check; otherwise Login ends on this page.
                    if (loadedCustomer)
                    {
                        ApplicationSettings.LoggedInUser = true;
                        await ValidateAppVersion();
                    }
                }

                TrackSignInUsage(isAuthorized);
            }
        }
        catch (MsalClientException ex)
        {
            // The authentication_canceled code gets its own message; every other client error uses
            // the general error message.
            if (ex.ErrorCode == "authentication_canceled")
            {
                // Onboarding configuration may be null, giving a null message, which
                // HandleException then leaves out of the properties.
                HandleException(ex, ConfigurationService.Onboarding?.AuthenticationCanceledMessage, false);
            }
            else
            {
                HandleException(ex, ConfigurationService.Onboarding?.AuthenticationErrorMessage, false);
            }
        }
        catch (MsalServiceException ex)
        {
            // The access_denied code gets its own message; every other service error uses the
            // general error message.
            if (ex.ErrorCode == "access_denied")
            {
                HandleException(ex, ConfigurationService.Onboarding?.AuthenticationDeniedMessage, false);
            }
            else
            {
                HandleException(ex, ConfigurationService.Onboarding?.AuthenticationErrorMessage, false);
            }
        }
        catch (Exception ex)
        {
            HandleException(ex, ConfigurationService.Onboarding?.AuthenticationErrorMessage, false);
        }
        finally
        {
            userAction.LeaveAction();
            IsBusy = false;
        }
    }

    /// <summary>
    /// Tracks the error with the isAuthenticated flag and any non-empty message, then sends sign-in
    /// analytics with the same flag. Every caller here passes false.
    /// </summary>
    private static void HandleException(Exception ex, string message, bool isAuthenticated)
    {
        var analyticsProperties = new Dictionary<string, string>
        {
            {"isAuthenticated", isAuthenticated.ToString()}
        };

        if (!string.IsNullOrEmpty(message))
        {
            analyticsProperties.Add("Message", message);
        }

        ex.TrackError(analyticsProperties);

        TrackSignInUsage(isAuthenticated);
    }

    private static void TrackSignInUsage(bool result)
    {
        FirebaseExtensions.SendSignInAnalytics(result);
    }

    private async Task ValidateAppVersion()
    {
        var result = await _appStatusService.GetUpdateStatus();

        // Only None announces the login and starts the app. Suggested and Required show a dialog
        // with the store URL instead, and a value these cases do not list does nothing.
        switch (result.AvailableUpdate)
        {
            case AvailableUpdate.None:
                WeakReferenceMessenger.Default.Send(new UserLoggedInMessage());
                await this.BeginApp();
                break;
            case AvailableUpdate.Suggested:
                await this.ShowPopup(NavigationKeys.Dialogs.RecommendUpdateApplication, result.StoreUrl);
                break;
            case AvailableUpdate.Required:
                await this.ShowPopup(NavigationKeys.Dialogs.ForceUpdateApplication, result.StoreUrl);
                break;
        }
    }
}
