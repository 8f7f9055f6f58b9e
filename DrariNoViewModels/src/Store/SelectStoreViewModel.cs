/*
 * Drives a store-finder screen. Typed text becomes suggestions in FilteredLocations. A picked
 * suggestion is sorted into a ZIP code, a '#'-prefixed store code or a "city, state" pair, and the
 * matching lookup fills StoreLocatorList; coordinate searches come in through LocatorLatLonAsync.
 * Each loader clears StoreLocatorList, wraps each result with an empty-heart icon, rewrites its
 * hours text through SetStoreHours and raises IsLoading until a finally block resets it. Choosing
 * a favorite copies the store into ApplicationSettings, saves its code through the settings and
 * store services, and navigates back.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Identity.Client;
using DrariNo.ViewModels.Store.Support;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Store;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.Services.Store;

namespace DrariNo.ViewModels.Store;

public partial class SelectStoreViewModel :  ViewModelBase
{
    /// <summary>
    /// Sent with every autocomplete request; read once from configuration.
    /// </summary>
    private readonly string _googlePlacesApiKey;
    /// <summary>
    /// Localized "Brand" text that every loader puts in front of a store's type description to
    /// build BannerStoreType.
    /// </summary>
    private readonly string _bannerName;
    /// <summary>
    /// Image file names for the favorite heart: each newly loaded row starts with _emptyHeart, and
    /// FavoriteStore switches the chosen row to _favoriteHeart.
    /// </summary>
    private readonly string _emptyHeart;
    private readonly string _favoriteHeart;
    
    private readonly IGoogleApiService _googleApiService;
    private readonly IConfigurationService _configurationService;
    private readonly ILocalizationService _localizationService;
    private readonly IStoreService _storeService;
    private readonly ICustomerService _customerService;
    private readonly ISettingsService _settingsService;
    private readonly IDeviceService _deviceService;
    
    /// <summary>
    /// Rows under the search box, rebuilt by AutoTextChange and emptied as soon as a suggestion is
    /// picked.
    /// </summary>
    public ObservableCollection<Models.Store.CityZipListItem> FilteredLocations { get; } = new();
    /// <summary>
    /// Stores from the latest search. Each loader clears it before its request, so an empty or
    /// failed search leaves no stale rows.
    /// </summary>
    public ObservableCollection<StoreLocatorDisplayList> StoreLocatorList { get; } = new();

    /// <summary>
    /// Flipped by EnableMapListView and forced to true on iOS during a coordinate search.
    /// </summary>
    [ObservableProperty] private bool _selectStoreMapViewButton = false;
    [ObservableProperty] private bool _isLoading = false;

    public SelectStoreViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService, 
        IShoppingListService shoppingListService, 
        IGoogleApiService googleApiService,
        ILocalizationService localizationService,
        IStoreService storeService,
        ICustomerService customerService,
        ISettingsService settingsService,
        IDeviceService deviceService) : base(navigationService, configurationService, dynatraceService)
    {
        _configurationService = configurationService;
        _googlePlacesApiKey = _configurationService.General.GoogleAPIKey;
        StoreAbbreviation = _configurationService.General.StoreAbbreviation;
        _googleApiService = googleApiService;
        _storeService = storeService;
        _customerService = customerService;
        _settingsService = settingsService;
        _deviceService = deviceService;
        _localizationService = localizationService;
        RefreshStoreDetailsPage = false;
        _bannerName = _localizationService.GetString("Brand");
        FilteredLocations= [];
        StoreLocatorList = [];
        _emptyHeart = "icon_empty_heart.png";
        _favoriteHeart = "icon_heart_fill.png";
    }

    /// <summary>
    /// A string parameter becomes the page title; any other parameter type leaves Title as it was.
    /// </summary>
    protected override void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        if (parameter is string title)
            Title = title;
    }
    
    public string StoreAbbreviation { get; }
    
    /// <summary>
    /// Set to true before opening a store's map pin popup or details page, and to false when the
    /// page is closed through CloseSelectStorePage.
    /// </summary>
    public bool RefreshStoreDetailsPage { get; private set; }

    /// <summary>
    /// Empty, whitespace or too-short input clears the suggestions. Text starting with '#' is
    /// offered back as the only suggestion, with no web request. Otherwise Google Places
    /// suggestions replace the list. If none come back and the text is all digits, for example
    /// "6010", the text itself is offered. If none come back and the text has other characters, the
    /// previous list stays as it was. Exceptions are tracked and written to the console, never
    /// rethrown.
    /// </summary>
    [RelayCommand]
    public async Task AutoTextChange(string searchParameter)
    {
        try
        {
            if (!string.IsNullOrEmpty(searchParameter))
            {
                var searchText = searchParameter;
                if (!string.IsNullOrWhiteSpace(searchText) &&
                    searchText.Length >= _configurationService.General.MinimumSearchText)
                {
                    if (searchText.StartsWith('#'))
                    {
                        FilteredLocations?.Clear();
                        var cityZip = new Models.Store.CityZipListItem
                        {
                            CityStateSuggestions = searchParameter
                        };
                        FilteredLocations?.Add(cityZip);
                    }
                    else
                    {
                        var googlePlaceAutoCompleteResult =
                            await _googleApiService.GetSuggestions(searchText, _googlePlacesApiKey);
                        if (googlePlaceAutoCompleteResult != null &&
                            googlePlaceAutoCompleteResult.AutoCompletePlaces != null &&
                            googlePlaceAutoCompleteResult.AutoCompletePlaces.Count > 0)
                        {
                            // The list is cleared only once suggestions have arrived, so the old
                            // rows stay visible while the request is awaited.
                            FilteredLocations?.Clear();
                            foreach (var Item in googlePlaceAutoCompleteResult.AutoCompletePlaces)
                            {
                                var cityZip = new Models.Store.CityZipListItem
                                {
                                    CityStateSuggestions = Item.Description
                                };
                                FilteredLocations?.Add(cityZip);
                            }
                        }
                        else
                        {
                            if (ValidDigit().IsMatch(searchParameter))
                            {
                                FilteredLocations?.Clear();
                                var cityZip = new Models.Store.CityZipListItem
                                {
                                    CityStateSuggestions = searchParameter
                                };
                                FilteredLocations?.Add(cityZip);
                            }
                        }
                    }
                }
                else
                {
                    FilteredLocations?.Clear();
                }
            }
            else
            {
                FilteredLocations?.Clear();
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        }
    }

    /// <summary>
    /// Sorts the picked text and sends it to one loader. Five numeric characters go to
    /// LoadZipcodeData. '#' plus four characters go to LoadStoreCodeData. Other numeric or '#'
    /// lengths show an invalid ZIP or store-code toast. Anything else is parsed as "city, state".
    /// Every rejection also clears the store list and sends UpdateMapPinsMessage(false).
    /// </summary>
    [RelayCommand]
    private async Task AutoSuggestionSelected(string selectedItem)
    {
        try
        {
            // A null selectedItem throws here and ends in the catch block, so nothing is cleared
            // or loaded.
            var selectedText = selectedItem.ToString();
            FilteredLocations.Clear();

            // IsNumeric also accepts '.', so "1.2" is treated as numeric and falls into the
            // invalid-ZIP branch; an empty string is numeric with length 0 and goes there too.
            if (IsNumeric(selectedText) && selectedText.Length == 5)
            {
                await LoadZipcodeData(selectedText);
            }
            else if (selectedText.StartsWith('#') && selectedText.Length == 5)
            {
                // Strips every character that is not an ASCII letter or digit, then leading zeros:
                // "#0042" becomes "0042" and then "42", which is sent as the store ID.
                var storeNumber = StoreCodeRegex().Replace(selectedText, string.Empty).TrimStart('0');
                await LoadStoreCodeData(storeNumber);
            }
            else if (IsNumeric(selectedText) && selectedText.Length < 5 || IsNumeric(selectedText) && selectedText.Length > 5)
            {
                StoreLocatorList.Clear();
                StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(false));
                ShowToast(ToastTypes.Failure, _localizationService.GetString("InvalidZipCode"));
            }
            else if (selectedText.StartsWith('#') && selectedText.Length < 5 || selectedText.StartsWith('#') && selectedText.Length > 5)
            {
                StoreLocatorList.Clear();
                StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(false));
                ShowToast(ToastTypes.Failure, _localizationService.GetString("InvalidStoreCode"));
            }
            else
            {
                // A trailing comma is trimmed before the split, and the second part must be two
                // characters once spaces are removed. "Austin, TX, USA" gives "Austin" and " TX",
                // and the state keeps its leading space. "Austin" alone or "Austin, Texas" gets
                // the invalid city/state toast.
                var cityStateText = selectedText.TrimEnd(',');
                var location = cityStateText.Split(',');

                if (location.Length >= 2 && location[1].Replace(" ", string.Empty).Length == 2)
                {
                    await LoadCityStateData(location[0], location[1]);
                }
                else
                {
                    StoreLocatorList.Clear();
                    StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(false));
                    ShowToast(ToastTypes.Failure, _localizationService.GetString("InvalidCityState"));
                }
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        }
    }
    
    [RelayCommand]
    private void EnableMapListView()
    {
        SelectStoreMapViewButton = !SelectStoreMapViewButton;
    }
    
    /// <summary>
    /// Convert.ToInt16 throws on text that is not a number in the Int16 range. SingleOrDefault
    /// hands null to the popup when no row matches and throws when more than one does. Nothing here
    /// catches either case.
    /// </summary>
    [RelayCommand]
    public async Task DisplayStoreMapPinAsync(string storeNumber)
    {
         RefreshStoreDetailsPage = true;
         await ShowPopup(NavigationKeys.Store.StoreMapPin, StoreLocatorList.SingleOrDefault(X => X.StoreLocatorDisplayItem?.StoreCode == Convert.ToInt16(storeNumber)), true);
    }
    
    /// <summary>
    /// Makes the tapped store the user's store. It fills the row's heart, shows a success toast and
    /// copies the store's fields into ApplicationSettings, storing null or empty text as
    /// string.Empty. It then saves the store code as UserStoreId, sends it through UpdateStore and
    /// goes back. A null row or null StoreLocatorDisplayItem skips all of that but still goes back.
    /// </summary>
    [RelayCommand]
    public async Task FavoriteStore(StoreLocatorDisplayList storeLocatorDisplayListItem)
    {
        try
        {
            IsLoading = true;

            if (storeLocatorDisplayListItem?.StoreLocatorDisplayItem != null)
            {
                storeLocatorDisplayListItem.FavoriteIcon = _favoriteHeart;
                ShowToast(ToastTypes.Success, _localizationService.GetString("StoreSelected"));
                
                ApplicationSettings.WD_StoreOpenDate = storeLocatorDisplayListItem.StoreLocatorDisplayItem.StoreOpenDate;
                
                // Address and Location fields are copied only when those objects exist; otherwise
                // the earlier settings values stay.
                if (storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address != null)
                {
                    ApplicationSettings.WD_Zip = string.IsNullOrEmpty(storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.ZipCode)
                        ? string.Empty
                        : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.ZipCode;
                    ApplicationSettings.WD_Address = string.IsNullOrEmpty(storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.AddressLine2)
                        ? string.Empty
                        : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.AddressLine2;
                    ApplicationSettings.WD_ShoppingCenterAddress =
                        string.IsNullOrEmpty(storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.AddressLine1)
                            ? string.Empty
                            : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.AddressLine1;
                    ApplicationSettings.WD_City = string.IsNullOrEmpty(storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.City)
                        ? string.Empty
                        : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.City;
                    ApplicationSettings.WD_State = string.IsNullOrEmpty(storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.State)
                        ? string.Empty
                        : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Address.State;
                }
        
                if (storeLocatorDisplayListItem.StoreLocatorDisplayItem?.Location != null)
                {
                    // Missing coordinates are stored as 0.0.
                    ApplicationSettings.WD_Latitude = storeLocatorDisplayListItem.StoreLocatorDisplayItem.Location.Latitude ?? 0.0;
                    ApplicationSettings.WD_Longitude = storeLocatorDisplayListItem.StoreLocatorDisplayItem.Location.Longitude ?? 0.0;
                    ApplicationSettings.WD_LocationTypeDescription = string.IsNullOrEmpty(storeLocatorDisplayListItem.StoreLocatorDisplayItem.Location.StoreTypeDescription)
                        ? string.Empty
                        : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Location.StoreTypeDescription;
                }

                ApplicationSettings.WD_DepartmentList = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.DepartmentList)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.DepartmentList;
                ApplicationSettings.FlyerID = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.WeeklyAds)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.WeeklyAds;
                ApplicationSettings.WD_StorePhone = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.Phone)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Phone;
                ApplicationSettings.UserChainID = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.Chain_ID)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.Chain_ID;
                ApplicationSettings.WD_Description = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.StoreInformation)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.StoreInformation;
                ApplicationSettings.WD_Name = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.StoreName)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.StoreName;
                ApplicationSettings.WD_StoreBannerDescription = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.StoreBannerTypeDescription)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.StoreBannerTypeDescription;
                // The value saved here is the text SetStoreHours wrote during the load, not the
                // raw hours from the service.
                ApplicationSettings.WD_WorkingHours = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.WorkingHours)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.WorkingHours;
                ApplicationSettings.ParentStoreID = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.ParentStore)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.ParentStore;
                ApplicationSettings.ChildStore = storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.ChildStore.ToString() ?? string.Empty;
                ApplicationSettings.ChildPhone = string.IsNullOrEmpty(storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.ChildPhone)
                    ? string.Empty
                    : storeLocatorDisplayListItem.StoreLocatorDisplayItem.ChildPhone;
                // StoreCode is nullable, and ToString on an empty nullable returns string.Empty,
                // so a store without a code is saved as an empty id.
                _settingsService.UserStoreId = storeLocatorDisplayListItem?.StoreLocatorDisplayItem?.StoreCode.ToString() ?? string.Empty;

                if (_settingsService.UserStoreId != null)
                {
                    // The update result is discarded. Only a thrown exception changes the flow,
                    // because it jumps to the catch and skips GoBack.
                    _ = await _storeService.UpdateStore(_settingsService.UserStoreId);
                }
            }
            

            await GoBack();
        }
        catch (Exception ex)
        {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Passes the store code as text to the details page; a null row passes a null parameter.
    /// </summary>
    [RelayCommand]
    public async Task DisplayStoreDetails(StoreLocatorDisplayList storeLocatorDisplayitem)
    {
        RefreshStoreDetailsPage = true;
        await NavigateTo(NavigationKeys.Store.StoreDetails, storeLocatorDisplayitem?.StoreLocatorDisplayItem?.StoreCode.ToString());
    }

    [RelayCommand]
    public async Task CloseSelectStorePage()
    {
        RefreshStoreDetailsPage=false;
        await GoBack();
    } 
    
    /// <summary>
    /// Coordinate search that none of the commands call. On iOS it switches to the map view before
    /// and after the request. After a successful load it sends UpdateMapPinsMessage(true) only on
    /// iOS. The numeric arguments after the coordinates match those of the ZIP and city/state
    /// searches.
    /// </summary>
    public async Task LocatorLatLonAsync(double latitude, double longitude)
    {
        try
        {
            IsLoading = true;
            
            if (_deviceService.GetDeviceType() == DeviceTypes.Ios) SelectStoreMapViewButton = true;

            this.SendFindStoreByLocationAnalytics();

            StoreLocatorList.Clear();
            
            var result = await _storeService.StoreLocatorLatLonAsync(latitude, longitude, 25, 0, 25, 20);

            if (result != null && result.StoreLocatorDisplays != null && result.StoreLocatorDisplays.Count >0)
            {
                foreach (var storeItem in result.StoreLocatorDisplays)
                {
                    // Brand text, a space, then the store type: a store with no Location gets just
                    // the brand followed by a trailing space.
                    storeItem.BannerStoreType = _bannerName + ' ' + storeItem?.Location?.StoreTypeDescription;
                    StoreLocatorList.Add(new StoreLocatorDisplayList
                    {
                        StoreLocatorDisplayItem = storeItem,
                        FavoriteIcon = _emptyHeart
                    });
                }

                // Runs after the list is filled, so each row's hours text is rewritten once per
                // load.
                SetStoreHours(StoreLocatorList);

                if (_deviceService.GetDeviceType() == DeviceTypes.Ios) StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true)); 
            }
            else if (result != null && !string.IsNullOrEmpty(result.ErrorCode = "10011"))
            {
                StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true));   
                ShowToast(ToastTypes.Failure, _localizationService.GetString("ThereAreNo") + _localizationService.GetString("Brand") + _localizationService.GetString("NoStores"));
            }

            if (_deviceService.GetDeviceType() == DeviceTypes.Ios) SelectStoreMapViewButton = true;
        }
        catch (Exception ex)
        {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        }
        finally
        {
            IsLoading = false;
        }
    }
    
    /// <summary>
    /// ZIP search reached from AutoSuggestionSelected. Unlike the coordinate search, a successful
    /// load sends UpdateMapPinsMessage(true) on every device type.
    /// </summary>
    public async Task LoadZipcodeData(string zipCode)
    {
        try
        {
            IsLoading = true;

            StoreLocatorList.Clear();
            this.SendFindStoreManualAnalytics();
            var result = await _storeService.StoreLocatorZipAsync(zipCode, 25, 0, 25, 20);
            
            if (result != null && result.StoreLocatorDisplays != null && result.StoreLocatorDisplays.Count > 0)
            {
                foreach (var storeItem in result.StoreLocatorDisplays)
                {
                    storeItem.BannerStoreType = _bannerName + ' ' + storeItem?.Location?.StoreTypeDescription;
                    StoreLocatorList.Add(new StoreLocatorDisplayList
                    {
                        StoreLocatorDisplayItem = storeItem,
                        FavoriteIcon = _emptyHeart
                    }); 
                }

                SetStoreHours(StoreLocatorList);
                
                // Sent only after every row has been added and its hours rewritten, so a receiver
                // reading the list sees the finished rows.
                StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true));        
            }
            else if (result != null && !string.IsNullOrEmpty(result.ErrorCode = "10011"))
            {
               StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true));   
               ShowToast(ToastTypes.Failure, _localizationService.GetString("ThereAreNo") + _localizationService.GetString("Brand") + _localizationService.GetString("NoStores"));
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        }
        finally
        {
            IsLoading = false;
        }
    }
    
    /// <summary>
    /// Looks up a single store through the customer service rather than the store locator. A result
    /// counts only when its StoreCode has a value. Otherwise it sends UpdateMapPinsMessage(false)
    /// and shows the "no store code" toast.
    /// </summary>
    public async Task LoadStoreCodeData(string storeCode)
    {
        try
        {
            IsLoading = true;

            StoreLocatorList.Clear();
            
            // Builds the request from the device's application id and the configured app version,
            // with an empty TransactionID and IsChildStore set to false.
            var storeRequest = new Models.Customers.StoreRequest
            {
                Appcode = _deviceService.ApplicationId,
                TransactionID = string.Empty,
                AppVer = _configurationService.General.AppVer,
                StoreID = storeCode,
                IsChildStore = false
            };
            var result = await _customerService.GetStoreAsync(storeRequest);
            
            if (result != null && result.StoreCode.HasValue)
            {
                result.BannerStoreType = _bannerName + ' ' + result?.Location?.StoreTypeDescription;
                
                // The single result is wrapped like a locator row, so the list, hours text and
                // favorite flow treat it the same as a search hit.
                StoreLocatorList.Add(new StoreLocatorDisplayList
                {
                    StoreLocatorDisplayItem = result,
                    FavoriteIcon = _emptyHeart
                });
                
                SetStoreHours(StoreLocatorList);
                
                StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true));        
            }
            else
            {
               StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(false));   
               ShowToast(ToastTypes.Failure, _localizationService.GetString("NoStoreCode"));
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// City and state arrive as AutoSuggestionSelected split them, so the state can still carry a
    /// leading space.
    /// </summary>
    public async Task LoadCityStateData(string city, string state)
    {
        try
        { 
            IsLoading = true;

            StoreLocatorList.Clear();
            // Records the same manual-search analytics event as the ZIP search, before the request
            // is sent.
            this.SendFindStoreManualAnalytics();
            
            var result = await _storeService.StoreLocatorCityStateAsync(city, state, 25, 0, 25, 20);
            
            if (result != null && result.StoreLocatorDisplays != null && result.StoreLocatorDisplays.Count > 0)
            {
                foreach (var storeItem in result.StoreLocatorDisplays)
                {
                    storeItem.BannerStoreType = _bannerName + ' ' + storeItem?.Location?.StoreTypeDescription;
                    StoreLocatorList.Add(new StoreLocatorDisplayList
                    {
                        StoreLocatorDisplayItem = storeItem,
                        FavoriteIcon = _emptyHeart
                    }); 
                }

                SetStoreHours(StoreLocatorList);       
                
                StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true));     
            }
            else if (result != null && !string.IsNullOrEmpty(result.ErrorCode = "10011"))
            {
               StrongReferenceMessenger.Default.Send(new UpdateMapPinsMessage(true));   
               ShowToast(ToastTypes.Failure, _localizationService.GetString("ThereAreNo") + _localizationService.GetString("Brand") + _localizationService.GetString("NoStores"));
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
            Console.WriteLine(ex.Message);
        }
        finally
        {
            IsLoading = false;
        }
    }
    
    /// <summary>
    /// Matches strings made only of digits; in .NET, \d also matches digits from other scripts.
    /// </summary>
    [GeneratedRegex(@"^\d+$")]
    private static partial Regex ValidDigit();

    /// <summary>
    /// Matches runs of characters that are not ASCII letters or digits; replacing them with an
    /// empty string removes them.
    /// </summary>
    [GeneratedRegex(@"[^0-9a-zA-Z0]+")]
    private static partial Regex StoreCodeRegex();

    /// <summary>
    /// Counts digits and '.' as numeric. An empty string returns true because the loop never runs.
    /// </summary>
    private static bool IsNumeric(string s)
    {
        foreach (var c in s)
        {
            if (!char.IsDigit(c) && c != '.')
            {
                return false;
            }
        }

        return true;
    }
    
    /// <summary>
    /// Overwrites each row's WorkingHours with the text returned by the base GetStoreHours for the
    /// "OpenTodayFrom" resource. Rows without a StoreLocatorDisplayItem are skipped.
    /// </summary>
    private void SetStoreHours(ObservableCollection<StoreLocatorDisplayList> storeList)
    {
        foreach (var storeLocatorDisplayList in storeList)
        {
            if (storeLocatorDisplayList?.StoreLocatorDisplayItem != null)
                storeLocatorDisplayList.StoreLocatorDisplayItem.WorkingHours = GetStoreHours(_localizationService, "OpenTodayFrom", storeLocatorDisplayList.StoreLocatorDisplayItem.WorkingHours);
        }
    }
}
