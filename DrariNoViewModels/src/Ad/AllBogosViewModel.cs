/*
 * Lists every buy-one-get-one deal from the current weekly flyers. The constructor sets the title
 * and starts LoadData, which loads the shopping list, runs GetFlipAsync and then copies _allBogos
 * into Products with a result count.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Api.Ads;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Misc;

namespace DrariNo.ViewModels.Ad
{
    public partial class AllBogosViewModel : AdViewModelBase
    {
        private readonly ILocalizationService _localizationService;

        public AllBogosViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, IShoppingListService shoppingListService, ISettingsService settingsService,
                                 ILocalizationService localizationService, IDeviceService deviceService, ITimerService timerService, IFlippService flippService) : 
            base(navigationService, configurationService, dynatraceService, settingsService, shoppingListService, localizationService, timerService, deviceService, flippService)
        {
            _localizationService = localizationService;
            Title = _localizationService.GetString("Bogos", "");
            // Starts loading without waiting for it, since LoadData is async void; the view model
            // is returned before the data arrives.
            LoadData();
        }

        private async void LoadData()
        {
            StartIsLoading(1);
            try
            {
                // Loads the shopping list before GetFlipAsync runs, so LoadBogoAsync can mark
                // deals that are already in the list.
                await LoadShoppingList();

                await GetFlipAsync();

                // The count is taken from _allBogos, so it matches the items copied into Products
                // just below.
                TotalProductsCount = $"{_allBogos.Count} results";
                Products.Clear();
                Products.AddRange(_allBogos);
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
            finally
            {
                // Always runs, so the loading state started above is cleared even when loading
                // fails.
                StopIsLoading(1);
            }
        }

        [RelayCommand]
        private async Task HelpAsync()
        {
            await NavigateTo(NavigationKeys.Help.Landing);
        }
    }
}
