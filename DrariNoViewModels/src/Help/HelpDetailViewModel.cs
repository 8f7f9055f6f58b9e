/*
 * Backs the help landing page: it sets a localized title and exposes commands that route a tapped
 * help topic to its page or popup, and that open the phone dialer with a localized support number.
 * The RelayCommand attribute generates a command property from each method, which the view binds
 * to. Help topics arrive as plain strings such as "Rewards", "WeeklyAd" or "ShoppingList".
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.Help
{
    public partial class HelpDetailViewModel : ViewModelBase
    {
        private readonly ILocalizationService _localizationService;
        private readonly IDeviceService _deviceService;

        /// <summary>
        /// ObservableProperty generates a public RewardsTermsAndConditionsURL property that raises
        /// change notifications when set.
        /// </summary>
        [ObservableProperty] public string _rewardsTermsAndConditionsURL = string.Empty;

        public HelpDetailViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService, IDeviceService deviceService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            _deviceService = deviceService;

            Title = _localizationService.GetString("MoreLandingNeedHelp");
        }

        public string RewardsTermsUrl { get; set; }

        [RelayCommand]
        public async Task HelpAction(string action)
        {
            switch (action)
            {
                case "Rewards":
                    FirebaseExtensions.SendHelpOpenAnalytics(this, "rewards help");
                    await NavigateTo(NavigationKeys.Help.Rewards);
                    break;
                case "WeeklyAd":
                    await NavigateTo(NavigationKeys.Help.Digital);
                    break;
                case "ShoppingList":
                    // The shopping list topic opens the list tutorial as a popup instead of
                    // navigating to a page.
                    await ShowPopup(NavigationKeys.Lists.ListTutorial, true);
                    break;
            }
        }

        [RelayCommand]
        private void PhoneHelpNumber()
        {
            string phoneHelpNumber = _localizationService.GetString("HelpContactPhoneNumber");

            if (!string.IsNullOrEmpty(phoneHelpNumber))
            {
                _deviceService.OpenDialer(phoneHelpNumber);
            }

            FirebaseExtensions.SendHelpCallNowAnalytics(this);
        }
    }
}
