/*
 * Shows stores on a map and lets the user find them by device location or by a city/zip search.
 * When the page appears, it registers for UpdateMapPinsMessage, gets the device position, has the
 * view model load nearby stores, and adds pins for them. Messages sent later go to UpdateMapPins,
 * which either adds pins or recentres the map. Search input reaches the view model through
 * HandleSuggestionAndKeyBoard. Each handler reports exceptions to Crashes.TrackError instead of
 * letting them escape.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Devices.Sensors;
using DrariNo.Controls;
using DrariNo.Models.Store;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Store;
using DrariNo.ViewModels.Store.Support;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DrariNo.Views.Store;

public partial class SelectStoreView : ViewBase
{
    public SelectStoreView()
    {
        InitializeComponent();

        #region iOS Specific

        // On iOS the root grid gets a fixed background colour and the header gets a 20-unit top
        // margin.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            griSelectStoreView.BackgroundColor = Color.FromArgb("#c8102e");
            griSelectStoreheader.Margin = new Thickness(0, 20, 0, 0);
        }

        #endregion iOS Specific

        // The view model comes from the Ioc container; later methods reach it through an `is`
        // pattern, so a null result makes them do nothing.
        ViewModel = Ioc.Default.GetService<SelectStoreViewModel>();
    }

    /// <summary>
    /// Adds the store pins to the map or moves the map to its default location.
    /// </summary>
    /// <param name="updatePins"></param>
    private void UpdateMapPins(bool updatePins)
    {
        try
        {
            if (ViewModel is SelectStoreViewModel selViewModel)
            {
                // The message value chooses the action: true adds pins using only the store
                // abbreviation and no coordinates, false just moves the map to its default
                // location.
                if (updatePins)
                {
					mapStoreLocatorSection?.AddPins(selViewModel, selViewModel.StoreAbbreviation);
                }
                else
                {
                    mapStoreLocatorSection?.UpdateMapDefaultLocation(selViewModel);
                }
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    /// <summary>
    /// This is async void, so nothing can catch its exceptions; the try block below keeps them from
    /// escaping.
    /// </summary>
    protected async override void OnAppearing()
    {
        base.OnAppearing();

        try
        {
            // RefreshStoreDetailsPage is also checked in OnDisappearing. When the flag is set,
            // both this setup and the matching teardown are skipped.
            if (ViewModel is SelectStoreViewModel viewModel && !viewModel.RefreshStoreDetailsPage)
			{
                // StrongReferenceMessenger throws if the same recipient registers twice for one
                // message type, so repeated appearances check first.
                if (!StrongReferenceMessenger.Default.IsRegistered<UpdateMapPinsMessage>(this))
                {
                    // The strong messenger keeps this page alive until the Unregister call in
                    // OnDisappearing.
                    StrongReferenceMessenger.Default.Register<UpdateMapPinsMessage>(this, (r, m) => UpdateMapPins(m.Value));
                }

                Location? mylocation = await MyPositionAsync();
				if (mylocation != null)
                {
                    // The store list is cleared before the location lookup, so it is filled again
                    // for the current position.
                    viewModel.StoreLocatorList?.Clear();
                    await viewModel.LocatorLatLonAsync(mylocation.Latitude, mylocation.Longitude);
                    mapStoreLocatorSection?.AddPins(viewModel, viewModel.StoreAbbreviation, mylocation.Latitude, mylocation.Longitude);
                }
                else
                {
                    // With no location, the flag is set on the view model so the map view button
                    // is used instead.
                    viewModel.SelectStoreMapViewButton = true;
                }
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        if (ViewModel is SelectStoreViewModel viewModel && !viewModel.RefreshStoreDetailsPage)
		{
			mapStoreLocatorSection?.DisposePinStream();
			StrongReferenceMessenger.Default.Unregister<UpdateMapPinsMessage>(this);
        }
    }

    private async void SearchResults_SelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        try
        {
            // If e is null, the count comparison is false, so nothing runs.
            if (e?.CurrentSelection.Count > 0)
            {
                // This direct cast throws if the selected item is not a CityZipListItem; the catch
                // below records that.
                var suggestionItem = (CityZipListItem)e.CurrentSelection[0];

                if (suggestionItem?.CityStateSuggestions != null)
                {
                    await HandleSuggestionAndKeyBoard(suggestionItem.CityStateSuggestions);
                }
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    /// <summary>
    /// Searching on Enter key press
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void SearchBar_SearchButtonPressed(object? sender, EventArgs e)
    {
        try
        {
            if (sender is SearchBar search)
                await HandleSuggestionAndKeyBoard(search.Text);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    /// <summary>
    /// The order matters: run the suggestion command first, then hide the keyboard if it is
    /// showing, then clear the search text.
    /// </summary>
    private async Task HandleSuggestionAndKeyBoard(string searchText)
    {
        try
        {
            if (ViewModel is SelectStoreViewModel viewModel)
                await viewModel.AutoSuggestionSelectedCommand.ExecuteAsync(searchText);

            if (searchBar.IsSoftInputShowing())
                await searchBar.HideSoftInputAsync(CancellationToken.None);

            searchBar.UpdateText(string.Empty);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    /// <summary>
    /// Fetching device Current Location
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void LocationButton_Tapped(object sender, TappedEventArgs e)
    {
        try
        {
            if (ViewModel is SelectStoreViewModel viewModel)
            {
                // Unlike OnAppearing, the store list is not cleared here before loading.
                Location? mylocation = await MyPositionAsync();
                if (mylocation != null)
                {
                    await viewModel.LocatorLatLonAsync(mylocation.Latitude, mylocation.Longitude);
                    mapStoreLocatorSection?.AddPins(viewModel, viewModel.StoreAbbreviation, mylocation.Latitude, mylocation.Longitude);
                }
            }
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }

    private static async Task<Location?> MyPositionAsync()
    {
        try
        {
            // Requests medium accuracy with a 10-second timeout.
            var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(10));
            var cts = new CancellationTokenSource();
            var location = await Geolocation.GetLocationAsync(request, cts.Token);

            if (location != null)
            {
                return location;
            }
        }
        catch (PermissionException pEx)
        {
            // A permission failure shows an alert built from the localized Alert, LocationError
            // and Ok strings, then records the error.
            ILocalizationService? localizationService = Ioc.Default.GetService<ILocalizationService>();
            await Application.Current.MainPage.DisplayAlert(localizationService?.GetString("Alert", ""), localizationService?.GetString("LocationError", ""), localizationService?.GetString("Ok", ""));
            Crashes.TrackError(pEx);
        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
        // Null means no position was found or an error occurred; callers treat it as "no
        // location".
        return null;
    }
}
