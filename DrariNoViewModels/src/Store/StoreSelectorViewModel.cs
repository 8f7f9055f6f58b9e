/*
 * Builds the store-details panel of the store selector from the ApplicationSettings store values
 * and exposes commands that open the dialer, open maps or navigate to ad and store-picker pages.
 * LoadStoreDetails fills the observable text properties, and it runs when the view model is
 * initialized and again before each toggle of the panel. ShowStoreDetails is the shared visibility
 * flag: GoToWeeklyAds and ToggleStoreDetailsVisibility flip it, and it is cleared when the page
 * disappears or when no store id is saved.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Store;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Extensions;
using System.Text;

namespace DrariNo.ViewModels.Store
{
    public partial class StoreSelectorViewModel : ViewModelBase
    {
        #region Fields

        private readonly ILocalizationService _localizationService;
        private readonly IDeviceService _deviceService;
        private readonly ISettingsService _settingsService;

        #endregion

        #region Fields
        /// <summary>
        /// Each [ObservableProperty] field generates a public property (StreetAddress1,
        /// StoreAddressLine and so on) that raises change notifications for binding.
        /// </summary>
        [ObservableProperty]
        private string _streetAddress1;

        [ObservableProperty]
        private string _storeAddressLine;

        [ObservableProperty]
        private string _workingHours;

        [ObservableProperty]
        private string _storeDepartments;

        [ObservableProperty]
        private bool _showStoreDetails;

        [ObservableProperty]
        private string _storeTitle;
        #endregion

        #region Constructors
        public StoreSelectorViewModel(INavigationService navigationService,
                                      IConfigurationService configurationService,
                                      IDynatraceService dynatraceService,
                                      ILocalizationService localizationService,
                                      IDeviceService deviceService,
                                      ISettingsService settingsService) : base(navigationService,
                                                                               configurationService,
                                                                               dynatraceService)
        {
            _localizationService = localizationService;
            _deviceService = deviceService;
            _settingsService = settingsService;
        }
        #endregion

        #region Methods
        protected override void InitializeInternal(object parameter)
        {
            base.InitializeInternal(parameter);
            LoadStoreDetails();
        }

        /// <summary>
        /// Collapses the panel so it starts hidden when the page is shown again.
        /// </summary>
        protected override void OnDisappearingInternal()
        {
            ShowStoreDetails = false;
        }

        protected void LoadStoreDetails()
        {
            // With an empty WD_Address nothing is assigned, so the properties keep any earlier
            // values.
            if (!string.IsNullOrEmpty(ApplicationSettings.WD_Address))
            {
                // Keeps only list entries that exactly equal the localized TapRoom, Floral or
                // Alcohol strings, in list order, so an entry with a space left over after a comma
                // does not match.
                var departments = Array.FindAll(ApplicationSettings.WD_DepartmentList.Split(','), value => (value == _localizationService.GetString("TapRoom") 
                                                                                                         || value == _localizationService.GetString("Floral") 
                                                                                                         || value == _localizationService.GetString("Alcohol"))).ToList();
                string addr = ApplicationSettings.WD_ShoppingCenterAddress;
                // When the shopping-center address is empty or "LIQUOR", the street part of
                // WD_Address is used: the title-cased text after the first space, so "12 main st"
                // gives "Main St". With no space, IndexOf gives -1, the slice starts at 0, and the
                // whole address is kept.
                StreetAddress1 = (string.IsNullOrEmpty(addr) || addr.Equals("LIQUOR", StringComparison.CurrentCultureIgnoreCase) ? (ApplicationSettings.WD_Address.ToTitleCase()[(ApplicationSettings.WD_Address.IndexOf(' ') + 1)..]) : addr.ToTitleCase());
                StoreDepartments = _localizationService.GetString("AlsoAvailable") + string.Join(_localizationService.GetString("Comma"), departments);
                StoreAddressLine = ApplicationSettings.WD_Address.ToTitleCase() + _localizationService.GetString("PoundSign") + _settingsService.UserStoreId;
                // Hours that already contain the localized OpenTodayFrom text have it swapped for
                // OpenToday; any other format goes through GetStoreHours.
                if (ApplicationSettings.WD_WorkingHours.Contains(_localizationService.GetString("OpenTodayFrom")))
                    WorkingHours = ApplicationSettings.WD_WorkingHours.Replace(_localizationService.GetString("OpenTodayFrom"), _localizationService.GetString("OpenToday"));
                else
                    WorkingHours = GetStoreHours(_localizationService, "OpenToday", ApplicationSettings.WD_WorkingHours);

                // Reads StreetAddress1, so it must stay after that assignment.
                StoreTitle = $"{_localizationService.GetString("Brand")} {_localizationService.GetString("PointsHistoryPageAt")} {StreetAddress1}";
            }
        }

        [RelayCommand]
        public async Task GoToWeeklyAds(bool isWeeklyAd)
        {
            if (!isWeeklyAd)
            {
                await NavigateTo(NavigationKeys.Ad.All);
            }
            else
            {
                ShowStoreDetails = !ShowStoreDetails;
            }
        }

        [RelayCommand]
        private void CallStore()
        {
            _deviceService.OpenDialer(ApplicationSettings.WD_StorePhone);
        }

        [RelayCommand]
        private void OpenMap()
        {
            _deviceService.OpenNavigation(ApplicationSettings.WD_Latitude, ApplicationSettings.WD_Longitude, ApplicationSettings.WD_Address);
        }

        [RelayCommand]
        internal async Task GoToStoreSelectorAsync()
        {
            await NavigateTo(NavigationKeys.Store.SelectStore, _localizationService.GetString("FindYourStore"));
        }

        [RelayCommand]
        async Task ToggleStoreDetailsVisibility()
        {
            // Reloads the details first so that the panel shows the current settings.
            LoadStoreDetails();
            ShowStoreDetails = !ShowStoreDetails;

            // Without a saved store id, the panel is forced hidden and the select-favorite-store
            // dialog is shown.
            if (string.IsNullOrEmpty(_settingsService.UserStoreId))
            {
                ShowStoreDetails = false;
                await ShowPopup(NavigationKeys.Dialogs.SelectFavoriteStore, true);
            }
        }

        #endregion
    }
}
