/*
 * Extends StoreSelectorViewModel to list the weekly ad flyers. The list is fetched once the base
 * initialization has run, and the commands open a chosen flyer or the help page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Ads;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Store;
using System.Diagnostics;

namespace DrariNo.ViewModels.Ad;

public partial class AdListViewModel : StoreSelectorViewModel
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly IFlippService _flippService;

    [ObservableProperty]
    private List<WeeklyAdFlyerItem> _allWeeklyAdFlyers;

    public AdListViewModel(
        INavigationService navigationService, 
        IConfigurationService configurationService, 
        IDynatraceService dynatraceService,
        ILocalizationService localizationService, 
        IFlippService flippService,
        IDeviceService deviceService,
        ISettingsService settingsService) : base(navigationService, configurationService, dynatraceService, localizationService, deviceService, settingsService)
    {
        _flippService = flippService;
        // Starts as an empty list so that bindings have a non-null value before the fetch
        // completes.
        _allWeeklyAdFlyers = new List<WeeklyAdFlyerItem>();
    }

    /// <summary>
    /// Base initialization runs first and the fetch comes after it; because the method is async
    /// void, the caller does not wait for the flyers.
    /// </summary>
    protected override async void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);
        await GetWeeklyAdsAsync();
    }

    /// <summary>
    /// A failure is tracked and not rethrown, which leaves the current list in place. A null
    /// response becomes an empty list. The response is assigned directly, without being copied.
    /// </summary>
    private async Task GetWeeklyAdsAsync()
    {
        try
        {
            var response = await _flippService.GetWeeklyAdFlyerListAsync();
            AllWeeklyAdFlyers = response ?? new List<WeeklyAdFlyerItem>();
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    #region commands

    /// <summary>
    /// The chosen flyer is passed as the navigation parameter for the selected-ad page.
    /// </summary>
    [RelayCommand]
    private async Task SelectAdFlyer(WeeklyAdFlyerItem flyer)
    {
        await NavigateTo(NavigationKeys.Ad.Selected, flyer);
    }

    [RelayCommand]
    private async Task HelpAsync()
    {
        await NavigateTo(NavigationKeys.Help.Landing);
    }

    #endregion
}
