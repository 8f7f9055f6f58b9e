/*
 * Backs the legal links page. The constructor sets a localized page title. Four relay commands
 * each read a localized URL and, when it is not null or empty, navigate to the NativeBrowser route
 * with that URL and a localized title. The commands share only the localization service and depend
 * neither on each other nor on call order.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.ViewModels.More
{
    public partial class LegalViewModel : ViewModelBase
    {
        /// <summary>
        /// Supplies the page title, every link URL and every browser title; it is assigned once in
        /// the constructor.
        /// </summary>
        readonly ILocalizationService _localizationService;

        public LegalViewModel(
            INavigationService navigationService,
            IConfigurationService configurationService,
            IDynatraceService dynatraceService,
            ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
        {
            _localizationService = localizationService;
            Title = _localizationService.GetString("MoreLegalTitle");
        }

        /// <summary>
        /// The toolkit generates GoToTermsAndConditionsCommand from this method, dropping the Async
        /// suffix; the view binds to that generated command rather than to the method.
        /// </summary>
        [RelayCommand]
        internal async Task GoToTermsAndConditionsAsync()
        {
            var url = _localizationService.GetString("Legal_TermsAndConditionsUrl");
            // A null or empty URL string makes the command return without navigating, so a link
            // with no localized URL does nothing. The other three commands follow the same pattern
            // with their own URL and title keys.
            if (!string.IsNullOrEmpty(url))
            {
                var parameters = new NativeBrowserParameters(url: url, title: _localizationService.GetString("TermsAndConditions", "Terms & conditions"));
                await NavigateTo(NavigationKeys.More.NativeBrowser, parameters);
            }
        }

        [RelayCommand]
        internal async Task GoToTermsOfUseAsync()
        {
            var url = _localizationService.GetString("Legal_TermsOfUseUrl");
            if (!string.IsNullOrEmpty(url))
            {
                var parameters = new NativeBrowserParameters(url: url, title: _localizationService.GetString("TermsOfUse", "Terms of use"));
                await NavigateTo(NavigationKeys.More.NativeBrowser, parameters);
            }
        }

        [RelayCommand]
        internal async Task GoToPrivacyPolicyAsync()
        {
            var url = _localizationService.GetString("Legal_PrivacyPolicyUrl");
            if (!string.IsNullOrEmpty(url))
            {
                var parameters = new NativeBrowserParameters(url: url, title: _localizationService.GetString("PrivacyPolicy", "Privacy policy"));
                await NavigateTo(NavigationKeys.More.NativeBrowser, parameters);
            }
        }

        [RelayCommand]
        internal async Task GoToCouponPolicyAsync()
        {
            var url = _localizationService.GetString("Legal_CouponPolicyUrl");
            if (!string.IsNullOrEmpty(url))
            {
                var parameters = new NativeBrowserParameters(url: url, title: _localizationService.GetString("CouponPolicy", "Coupon policy"));
                await NavigateTo(NavigationKeys.More.NativeBrowser, parameters);
            }
        }
    }
}
