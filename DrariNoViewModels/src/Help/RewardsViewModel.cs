/*
 * Drives the rewards help page: it sets a localized title and offers commands to show the rewards
 * tutorial popup, to open the terms and conditions in the in-app browser page, and to open one
 * group of rewards FAQs. The FAQ command forwards the tapped id as the navigation parameter, which
 * RewardsFaqViewModel reads as "1", "2" or "3".
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.More;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Help
{
    public partial class RewardsViewModel : ViewModelBase
    {
        private readonly ILocalizationService _localizationService;

        public RewardsViewModel(INavigationService navigationService,
                                IConfigurationService configurationService,
                                IDynatraceService dynatraceService,
                                ILocalizationService localizationService)
            : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            Title = localizationService.GetString("Rewards");
        }

        [RelayCommand]
        private async Task ShowTutorial()
        {
            await ShowPopup(NavigationKeys.Rewards.RewardsTutorial, true);
        }

        [RelayCommand]
        private async Task ShowTermsAndConditions()
        {

            // The URL comes from localization data, so it can differ per language; when it is
            // empty the command does nothing.
            string url = _localizationService.GetString("Legal_TermsAndConditionsUrl");

            if (!string.IsNullOrEmpty(url))
            {
                // The browser page receives both the URL and the title it should show.
                NativeBrowserParameters parameters = new NativeBrowserParameters(url, _localizationService.GetString("TermsAndConditions", "Terms & conditions"));

                await NavigateTo(NavigationKeys.More.NativeBrowser, parameters);
            }
        }

        [RelayCommand]
        private async Task ShowRewardFaq(string questionId)
        {
            // Passes the id unchanged; values other than "1", "2" or "3" open the FAQ page with no
            // entries.
            await NavigateTo(NavigationKeys.Help.RewardsFaq, questionId);
        }
    }
}
