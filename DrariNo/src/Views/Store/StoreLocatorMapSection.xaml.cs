/*
 * Shows stores as pins on a map and centers the map on a location. The constructor and
 * UpdateMapDefaultLocation center on the default position from ApplicationSettings. AddPins clears
 * the map and loads three banner-specific pin images from embedded resources into fields. It then
 * adds one pin per usable store and centers the map. The view model passed to AddPins or
 * UpdateMapDefaultLocation is kept so that a pin click can pass the pin's store code back to it.
 * DisposePinStream releases the image streams opened by AddPins.
 */
using Maui.GoogleMaps;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using DrariNo.Models.Store;
using DrariNo.Services;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Store;
using System.Reflection;

namespace DrariNo.Views.Store;

public partial class StoreLocatorMapSection : ContentView
{
    /// <summary>
    /// Holds an image stream opened in AddPins; it stays open until DisposePinStream runs.
    /// </summary>
    private Stream _groceryStorePin;
    private Stream _liquorStorePin;
    private Stream _openStorePin;
    /// <summary>
    /// Set by AddPins and UpdateMapDefaultLocation; the pin-click handler does nothing while this
    /// is null.
    /// </summary>
    private SelectStoreViewModel _storeLocatorViewModel;

    public StoreLocatorMapSection()
	{
		InitializeComponent();
        // The returned task is not awaited, so the region below uses whatever default coordinates
        // are set at that moment.
        _ = ApplicationSettings.UpdateMapDefaultLocationAsync();
        mapStoreLocator.MoveToRegion(MapSpan.FromCenterAndRadius(
                                new Position(ApplicationSettings.MapDefault_Latitude, ApplicationSettings.MapDefault_Longitude), Distance.FromMiles(10)));
    }

    /// <summary>
    /// A latitude and longitude of 0 both mean "no location given". For example, calling with (0,
    /// 0) when the first store is at (43.6, -79.4) centers the map on that store.
    /// </summary>
    public void AddPins(SelectStoreViewModel selectStoreViewModel, string banner, double latitude = 0, double longitude = 0)
    {
        _storeLocatorViewModel = selectStoreViewModel;

        // Clear the existing pins in the map
        if (mapStoreLocator.Pins != null && mapStoreLocator.Pins.Count > 0)
            mapStoreLocator.Pins.Clear();

        // Set the Banner image as per user's selection
        var assembly = typeof(App).GetTypeInfo().Assembly;
        // create stream
        _groceryStorePin = assembly?.GetManifestResourceStream("DrariNo.Resources.EmbeddedImages." + banner + "_grocery_storepin.png");
        // The resource name is built from the banner. For example, banner "x" gives
        // "DrariNo.Resources.EmbeddedImages.x_liquor_storepin.png"; a missing resource yields a
        // null stream.
        _liquorStorePin = assembly?.GetManifestResourceStream("DrariNo.Resources.EmbeddedImages." + banner + "_liquor_storepin.png");
        _openStorePin = assembly?.GetManifestResourceStream("DrariNo.Resources.EmbeddedImages." + banner + "_open_storepin.png");

        // Create a new pin for every setore
        double openDate;

        foreach (var storeLoc in _storeLocatorViewModel.StoreLocatorList)
        {
            // Stores without a location, coordinates or name are skipped, and these checks keep
            // the double casts below from failing on null.
            if (storeLoc != null && storeLoc.StoreLocatorDisplayItem != null && storeLoc.StoreLocatorDisplayItem.Location != null
                                 && storeLoc.StoreLocatorDisplayItem.Location.Latitude != null
                                 && storeLoc.StoreLocatorDisplayItem.Location.Longitude != null 
                                 && storeLoc.StoreLocatorDisplayItem.StoreName!=null)
            {
                // The store code goes into Tag so that the click handler can hand it to the view
                // model.
                var storePin = new Pin
                {
                    Position = new Position((double)storeLoc.StoreLocatorDisplayItem.Location.Latitude,
                                            (double)storeLoc.StoreLocatorDisplayItem.Location.Longitude),
                    Type = PinType.Place,
                    Label = storeLoc.StoreLocatorDisplayItem.StoreName,
                    Tag = storeLoc.StoreLocatorDisplayItem.StoreCode
                };
                if (storeLoc.StoreLocatorDisplayItem != null)
                {
                    // For stores that are 14 days from opening, they will have icons that indicate the store is "opening soon"
                    openDate = (storeLoc.StoreLocatorDisplayItem.StoreOpenDate - DateTime.Now.ToUniversalTime()).TotalDays;
                    // openDate is the number of days from now (UTC) to the opening date. A value
                    // of 5.5 selects the opening-soon icon, while stores already open (negative
                    // values) or 14 or more days away fall through to the other icons.
                    if (openDate < 14 && openDate > 0)
                    {
                        // The resource name is passed along with the stream as the bitmap's
                        // identifier.
                        storePin.Icon = BitmapDescriptorFactory.FromStream(_openStorePin, "DrariNo.Resources.EmbeddedImages."+ banner + "_open_storepin.png");
                    }
                    else if (string.IsNullOrEmpty(storeLoc.StoreLocatorDisplayItem.ChildStore.ToString()))
                    {
                        // An empty ChildStore string selects the grocery icon, and any other value
                        // selects the liquor icon.
                        storePin.Icon = BitmapDescriptorFactory.FromStream(_groceryStorePin, "DrariNo.Resources.EmbeddedImages."+ banner + "_grocery_storepin.png");
                    }
                    else
                    {
                        storePin.Icon = BitmapDescriptorFactory.FromStream(_liquorStorePin, "DrariNo.Resources.EmbeddedImages." + banner + "_liquor_storepin.png");
                    }
                }
                // Add pin to map
                mapStoreLocator?.Pins?.Add(storePin);
            }
        }

        // No StoreList cordinates were found, use the Zipcode or current location
        if ((_storeLocatorViewModel.StoreLocatorList != null) && (_storeLocatorViewModel.StoreLocatorList.Count == 0))
        {
            // Only an empty list goes to the default location. A list whose stores were all
            // skipped above still continues to the centering below.
            mapStoreLocator?.MoveToRegion(MapSpan.FromCenterAndRadius(
                                new Position(ApplicationSettings.MapDefault_Latitude, ApplicationSettings.MapDefault_Longitude), Distance.FromMiles(10)));
            return;
        }

        // Center map based on selected ZipCode location
        var mapLocation = new Position(latitude, longitude);

        // The given coordinates win unless both are zero; in that case the first store's
        // coordinates are used if it has them, otherwise the center stays at (0, 0).
        if (_storeLocatorViewModel is not null && _storeLocatorViewModel.StoreLocatorList?.Count > 0)
        {
            var storeLoc = _storeLocatorViewModel.StoreLocatorList[0];
            if (storeLoc is not null && storeLoc.StoreLocatorDisplayItem is not null && storeLoc.StoreLocatorDisplayItem.Location is not null
                                    && storeLoc.StoreLocatorDisplayItem.Location.Latitude != null
                                    && storeLoc.StoreLocatorDisplayItem.Location.Longitude != null && latitude == 0 && longitude == 0)
            {
                mapLocation = new Position((double)storeLoc.StoreLocatorDisplayItem.Location.Latitude,
                                            (double)storeLoc.StoreLocatorDisplayItem.Location.Longitude);
            }
        }

        // Every recentering in this view uses the same 10-mile radius.
        mapStoreLocator?.MoveToRegion(MapSpan.FromCenterAndRadius(
                                mapLocation, Distance.FromMiles(10)));
    }

    /// <summary>
    /// Clears pins and recenters on the default location; the image streams are left open.
    /// </summary>
    public void UpdateMapDefaultLocation(SelectStoreViewModel selectStoreViewModel)
    {
        _storeLocatorViewModel = selectStoreViewModel;

        // Clear the existing pins in the map
        if (mapStoreLocator.Pins != null && mapStoreLocator.Pins.Count > 0)
            mapStoreLocator.Pins.Clear();

        _ = ApplicationSettings.UpdateMapDefaultLocationAsync();

        mapStoreLocator?.MoveToRegion(MapSpan.FromCenterAndRadius(
                                new Position(ApplicationSettings.MapDefault_Latitude, ApplicationSettings.MapDefault_Longitude), Distance.FromMiles(10)));
    }

    public void DisposePinStream()
    {
        // If any step throws, the exception is reported and the streams after it are not released.
        // The fields keep their references afterward.
        try { 
            if (_groceryStorePin != null)
            {
                _groceryStorePin.Flush();
                _groceryStorePin.Close();
                _groceryStorePin.Dispose();
            }

            if (_liquorStorePin != null)
            {
                _liquorStorePin.Flush();
                _liquorStorePin.Close();
                _liquorStorePin.Dispose();
            }

            if (_openStorePin != null)
            {
                _openStorePin.Flush();
                _openStorePin.Close();
                _openStorePin.Dispose();
            }

        }
        catch (Exception ex)
        {
            Crashes.TrackError(ex);
        }
       
    }

    private async void MapStoreLocator_PinClicked(object sender, PinClickedEventArgs e)
    {
        if (e.Pin is not null && _storeLocatorViewModel is not null)
        {
            // The handler is async void, so an exception thrown here is not caught by this view.
            await _storeLocatorViewModel.DisplayStoreMapPinAsync(e.Pin?.Tag.ToString());
        }
    }    
}
