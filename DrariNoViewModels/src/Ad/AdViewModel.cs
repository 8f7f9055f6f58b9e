/*
 * Shows the coupons of one weekly ad flyer handed in when the page is initialized.
 * InitializeInternal stores the flyer and loads its coupons through the injected service into
 * SelectedWeeklyAdFlyers. GoToAdDetail later searches that collection by id to open a deal, while
 * TabChanged only sends analytics.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Ads;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Store;

namespace DrariNo.ViewModels.Ad
{
    public partial class AdViewModel : StoreSelectorViewModel
    {
        private readonly IFlippService adl;

        [ObservableProperty]
        private ObservableCollection<WeeklyAdCouponItem>? _selectedWeeklyAdFlyers;

        [ObservableProperty]
        private WeeklyAdFlyerItem _flyer;

        public AdViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, IFlippService flippService, ILocalizationService localizationService, IDeviceService deviceService, ISettingsService settingsService) : base(navigationService, configurationService, dynatraceService, localizationService, deviceService, settingsService) => adl = flippService;

        /// <summary>
        /// Runs as async void, so a caller cannot await the coupon load; failures inside
        /// GetWeeklyAdsAsync are caught and tracked there.
        /// </summary>
        protected override async void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);

            // Any parameter that is not a WeeklyAdFlyerItem leaves Flyer unset and loads no
            // coupons.
            if (parameter is WeeklyAdFlyerItem flyer)
            {
                Flyer = flyer;
                await GetWeeklyAdsAsync(Flyer);
            }
        }

        private async Task GetWeeklyAdsAsync(WeeklyAdFlyerItem flyer)
        {
            try
            {
                // Only these four flyer types load coupons; for any other type
                // SelectedWeeklyAdFlyers keeps its previous value, which may be null.
                if (flyer.FlyerType == "weeklyad" || flyer.FlyerType == "weeklycircular" || flyer.FlyerType == "weekly" || flyer.FlyerType == "liquorstore")
                {
                    // A null service result becomes an empty list, so the collection is always
                    // replaced and never left null once this branch runs.
                    var weeklyAdCoupons = await adl.GetWeeklyAdCoupons(Convert.ToInt64(flyer.Id)) ?? new List<WeeklyAdCouponItem>();

                    SelectedWeeklyAdFlyers = new ObservableCollection<WeeklyAdCouponItem>(weeklyAdCoupons);
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }

        /// <summary>
        /// Index 0 sends flyer-view analytics and index 1 sends list-view analytics; any other
        /// index does nothing.
        /// </summary>
        public void TabChanged(int index)
        {
            switch (index)
            {
                case 0:
                    this.SendWeeklyAdFlyerViewAnalytics();
                    break;
                case 1:
                    this.SendWeeklyAdListViewAnalytics();
                    break;
            }
        }

        [RelayCommand]
        private async Task GoToAdDetail(long couponId)
        {
            // Does not navigate if coupons were never loaded or the id is not in the loaded set.
            var coupon = SelectedWeeklyAdFlyers?.FirstOrDefault(c => c.Id == couponId);
            if (coupon != null) await NavigateTo(NavigationKeys.Ad.DealDetail, coupon);
        }

        [RelayCommand]
        private async Task HelpAsync()
        {
            await NavigateTo(NavigationKeys.Help.Landing);
        }
    }
}
