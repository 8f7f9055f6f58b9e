/*
 * A view model for a preferences page that covers four areas: the user's store card, e-receipt
 * opt-in toggles, a list of shopping interests, and email subscription checkboxes. All of them
 * read from ApplicationSettings, the settings service and localized strings, and changes are saved
 * through the customer service. The constructor fills every area once. The store card is rebuilt
 * each time the page appears. Interests and email choices follow a pattern of editing a local
 * list, comparing it against the last loaded or saved state to enable Save, then sending one
 * dictionary of API field names to booleans.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Models.Customers;
using DrariNo.Models.Store;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Extensions;

namespace DrariNo.ViewModels.More;

public partial class MyPreferencesViewModel : ViewModelBase
{
    /// <summary>
    /// Holds the source interest items built from the server response. The bound MyInterests
    /// collection is refilled from this list after each toggle.
    /// </summary>
    private List<MyInterests> myInterestsData = [];
    /// <summary>
    /// Interests the user has toggled since the last successful save. Toggling an item twice
    /// removes it again, so an empty list means there is nothing to save.
    /// </summary>
    internal List<MyInterests> SelectedMyInterestsData { get; set; } = [];
    /// <summary>
    /// The email choices as currently edited. The bound EmailPreferenceItems collection is refilled
    /// from these same objects.
    /// </summary>
    internal List<EmailPreferences> emailPreferenceData = [];
    /// <summary>
    /// The baseline for change detection: new EmailPreferences objects made from
    /// emailPreferenceData after each load and each successful save.
    /// </summary>
    internal List<EmailPreferences> presentEmailPreference = [];

    private readonly ILocalizationService _localizationService;
    private readonly ISettingsService _settingsService;
    private readonly ICustomerService _customerService;
    private readonly IConfigurationService _configurationService;
    /// <summary>
    /// The localized "Brand" string, used in the header, the no-store message, the select-store
    /// button text and the street address line.
    /// </summary>
    internal string _brand = string.Empty;

    public ObservableCollection<MyInterests> MyInterests { get; } = [];
    public ObservableCollection<EmailPreferences> EmailPreferenceItems { get; } = [];

    [ObservableProperty]
    public string _seeStoreDetailsPageHeader = string.Empty;

    [ObservableProperty]
    public string _changeMyStoreButtonText = string.Empty;

    [ObservableProperty]
    public string _noStoreTextMessage = string.Empty;

    [ObservableProperty]
    public bool _isSeeStoreDetailsVisible = false;

    [ObservableProperty]
    public bool _isNoStoreVisible = false;

    [ObservableProperty]
    public string _address = string.Empty;

    [ObservableProperty]
    public string _storeId = string.Empty;

    [ObservableProperty]
    public string _streetAddress = string.Empty;

    [ObservableProperty]
    public string _city = string.Empty;

    [ObservableProperty]
    public string _workingHours = string.Empty;

    [ObservableProperty]
    public string _changeStore = string.Empty;

    [ObservableProperty]
    public bool _goPaperlessToggle = false;

    [ObservableProperty]
    public bool _receiptsByEmailToggle = false;

    [ObservableProperty]
    private bool _enableSave = false;

    [ObservableProperty]
    public bool _setAllEmailPreference;

    [ObservableProperty]
    public bool _setNoEmailPreference;

    [ObservableProperty]
    public bool _enablePreferenceSave;

    public MyPreferencesViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ILocalizationService localizationService,
        ISettingsService settingsService, ICustomerService customerService)
        : base(navigationService, configurationService, dynatraceService)
    {
        _localizationService = localizationService;
        _settingsService = settingsService;
        _customerService = customerService;
        _configurationService = configurationService;
        // The brand is read before SetInit because SetInit and UpdateStoreDetails use it in
        // several strings.
        _brand = _localizationService.GetString("Brand");
        ChangeMyStoreButtonText = _localizationService.GetString("ChangeMyStoreButton");

        SetInit();
    }

    private void SetInit()
    {
        Title = _localizationService.GetString("MyPreferences");
        // "My" and the brand are joined with no separator, so any space must come from the
        // localized strings themselves.
        SeeStoreDetailsPageHeader = _localizationService.GetString("My") + _brand;
        // The localized NoStoreText is a format string whose {0} receives the brand.
        NoStoreTextMessage = string.Format(_localizationService.GetString("NoStoreText"), _brand);
        EReceiptPaperless();
        UpdateStoreDetails();
        // This async method is started here without being awaited, so the interest and email lists
        // fill in whenever the service call completes.
        GetCustomerPreference();
    }

    protected override void OnAppearingInternal()
    {
        base.OnAppearingInternal();
        // The store card is rebuilt on each appearing, so store values written to
        // ApplicationSettings while the page was away show up when it returns.
        UpdateStoreDetails();
    }

    [RelayCommand]
    public async Task SetToggle()
    {
        // Both settings are saved first so they can be restored if the server call does not
        // succeed.
        bool previousEmailOptIn = ApplicationSettings.EReceiptEmailOptInStatus;
        bool previousPaperLessOptIn = ApplicationSettings.EReceiptPaperLessOptInStatus;
        ApplicationSettings.EReceiptEmailOptInStatus = ReceiptsByEmailToggle;
        ApplicationSettings.EReceiptPaperLessOptInStatus = GoPaperlessToggle;

        // The request is built from the toggle properties, not from the settings written above.
        var eReceiptPreference = await UpsertEreceiptEnrollment();
        // Only a non-null response whose Status equals "success", ignoring case, counts as
        // success. A null response or a null status takes the failure branch.
        if (eReceiptPreference != null && eReceiptPreference.Status != null && eReceiptPreference.Status.Equals("success", StringComparison.CurrentCultureIgnoreCase))
        {
            EReceiptPaperless();
        }
        else
        {
            // On failure the settings and toggles are set back to their previous values, and a toast shows for 5.
            ShowToast(ToastTypes.Failure, "Sorry, something went wrong and we were unable to process this request. Please try again.", 5);
            ApplicationSettings.EReceiptEmailOptInStatus = previousEmailOptIn;
            ApplicationSettings.EReceiptPaperLessOptInStatus = previousPaperLessOptIn;
            GoPaperlessToggle = previousPaperLessOptIn;
            ReceiptsByEmailToggle = previousEmailOptIn;
        }

        // Analytics are sent on both paths, so after a failure they report the restored toggle
        // values.
        FirebaseExtensions.SendPreferencesEReceiptsAnalytics(this, ReceiptsByEmailToggle);
        FirebaseExtensions.SendPreferencesGoPaperlessAnalytics(this, GoPaperlessToggle);
    }

    internal async Task<CustomerEnrollment?> UpsertEreceiptEnrollment()
    {
        // The member id comes from the settings service, and both flags come from the current
        // toggles.
        EreceiptCustomerPreference SaveEreceiptDetails = new()
        {
            MemberId = _settingsService.JALVIRIOMemberId,
            PaperLessOptInStatus = GoPaperlessToggle,
            EmailOptInStatus = ReceiptsByEmailToggle,
        };
        return await _customerService.UpsertEreceiptEnrollment(SaveEreceiptDetails);
    }

    /// <summary>
    /// Copies the saved opt-in settings into the bound toggles. This runs at startup and after a
    /// successful upsert.
    /// </summary>
    internal void EReceiptPaperless()
    {
        GoPaperlessToggle = ApplicationSettings.EReceiptPaperLessOptInStatus;
        ReceiptsByEmailToggle = ApplicationSettings.EReceiptEmailOptInStatus;
    }

    [RelayCommand]
    public async Task GoToMyStore()
    {
        await NavigateTo(NavigationKeys.Store.SelectStore, _localizationService.GetString("FindYourStore"));
    }

    [RelayCommand]
    public async Task GoToMyStoreDetails(StoreLocatorDisplay storeLocatorDisplayitem)
    {
        // Navigates by the stored UserStoreId and does not use the command parameter.
        await NavigateTo(NavigationKeys.Store.StoreDetails, _settingsService.UserStoreId);
    }

    [RelayCommand]
    public async Task SaveMyInterest()
    {
        FirebaseExtensions.SendProfileSaveMyInterestsAnalytics(this);
        IsBusy = true;

        // When nothing is pending, no request is sent and only IsBusy is set and cleared.
        if (SelectedMyInterestsData?.Count > 0)
        {
            Dictionary<string, object> saveCustomerPreferenceRequests = new()
            {
                { "memberId", _settingsService.JALVIRIOMemberId },
                { "banner", _configurationService.General.PreferencesBannerCode },
            };

            // Distinct removes repeated references. Dictionary.Add throws if two entries share an
            // InterestAPIDataName or use "memberId" or "banner", so each API name must appear
            // once.
            foreach (MyInterests selectedInterest in SelectedMyInterestsData.Distinct())
            {
                // Each entry sends the item's current selected state, so an item toggled on and
                // then off is never in this list.
                saveCustomerPreferenceRequests.Add(selectedInterest.InterestAPIDataName, selectedInterest.IsInterestItemSelected);
            }

            var saveCustomerPreference = await _customerService.SaveCustomerPreference(saveCustomerPreferenceRequests);
            // A non-null Status is treated as saved, whatever its value. Otherwise the pending
            // list and EnableSave are kept, so the user can try again.
            if (saveCustomerPreference?.Status != null)
            {
                SelectedMyInterestsData.Clear();
                EnableSave = false;
            }
        }

        IsBusy = false;
    }

    [RelayCommand]
    public void SelectMyInterest(MyInterests message)
    {
        if (MyInterests != null && myInterestsData != null)
        {
            // List.Remove returns false when the item is absent, which makes this a toggle: the
            // first tap adds the item and the second tap removes it. The null-conditional means
            // nothing happens if the list is null.
            if (SelectedMyInterestsData?.Remove(message) == false)
            {
                SelectedMyInterestsData?.Add(message);
            }

            // The source item is matched by display name. Its flag is set to the opposite of the
            // tapped item's flag.
            var item = myInterestsData.FirstOrDefault(X => X.InterestName == message.InterestName);
            if (item != null)
                item.IsInterestItemSelected = !message.IsInterestItemSelected;

            // Clearing and re-adding the same objects makes the bound list redraw with the updated
            // flags.
            MyInterests.Clear();
            MyInterests.AddRange(myInterestsData);

            // For example, if the user taps Organic, taps Pets, then taps Organic again, the list
            // holds only Pets, so Save stays enabled.
            if (SelectedMyInterestsData?.Count > 0) EnableSave = true; else EnableSave = false;
        }
    }

    private void UpdateStoreDetails()
    {
        // The store card needs both a saved address and a UserStoreId. If either is empty, the
        // card is hidden and the no-store message and select-store button text are shown instead.
        if (!string.IsNullOrEmpty(ApplicationSettings.WD_Address) && !string.IsNullOrEmpty(_settingsService.UserStoreId))
        {
            ChangeMyStoreButtonText = _localizationService.GetString("ChangeMyStoreButton");
            IsSeeStoreDetailsVisible = true;
            IsNoStoreVisible = false;
            SetStreetAddress();
            // Address is title-cased for display. StreetAddress, set just above, uses the raw
            // WD_Address in its fallback branch.
            Address = ApplicationSettings.WD_Address.ToTitleCase();
            StoreId = _localizationService.GetString("PoundSign") + _settingsService.UserStoreId;
            ChangeStore = _localizationService.GetString("ChangeText");
            // The city line is built from localized separators, for example City + "," + State +
            // "." + Zip, depending on what the Comma and Dot strings contain.
            City = ApplicationSettings.WD_City + _localizationService.GetString("Comma") + ApplicationSettings.WD_State + _localizationService.GetString("Dot") + ApplicationSettings.WD_Zip;
            SetStoresWorkingHours();
        }
        else
        {
            ChangeMyStoreButtonText = string.Format(_localizationService.GetString("SelectMyStore"), _brand);
            IsSeeStoreDetailsVisible = false;
            IsNoStoreVisible = true;
        }
    }

    internal void SetStreetAddress()
    {
        // A shopping-center value is used unless it is empty or equals "LIQUOR" in any case. In
        // those cases the street address is used instead.
        if (!string.IsNullOrEmpty(ApplicationSettings.WD_ShoppingCenterAddress) && !ApplicationSettings.WD_ShoppingCenterAddress.Equals("LIQUOR", StringComparison.OrdinalIgnoreCase))
        {
            StreetAddress = _brand + " " + _localizationService.GetString("PointsHistoryPageAt") + " " + ApplicationSettings.WD_ShoppingCenterAddress;
        }
        else
        {
            StreetAddress = ApplicationSettings.WD_Address;
            // Everything up to and including the first space is removed, so "123 Main St" becomes
            // "Main St". With no space, IndexOf gives -1, the start becomes 0, and the whole
            // address is kept.
            StreetAddress = _brand + " " + _localizationService.GetString("PointsHistoryPageAt") + " " + StreetAddress.Substring(StreetAddress.IndexOf(' ') + 1, StreetAddress.Length - (StreetAddress.IndexOf(' ') + 1));
        }
    }

    internal void SetStoresWorkingHours()
    {
        // When no hours are stored, WorkingHours keeps whatever value it had before.
        if (ApplicationSettings.WD_WorkingHours != null)
        {
            WorkingHours = string.Empty;
            var workarray = (ApplicationSettings.WD_WorkingHours).Split(',');

            // DayOfWeek.ToString gives the English enum names, such as "Friday", whatever the
            // device culture. These are the names the helpers compare against.
            string today = DateTime.Now.DayOfWeek.ToString();
            WorkingHours = string.Empty;

            // Each helper appends only the part for today, so WorkingHours ends up holding one
            // day's hours. For "MON - FRI:7AM-10PM,SAT:8AM-9PM,SUN:9AM-8PM" on a Tuesday, it is
            // "7AM-10PM".
            if (workarray.Length >= 1 && workarray[0] != null)
            {
                SetMonToFridayStoreWorkHours(workarray, today);
            }

            if (workarray.Length >= 2 && workarray[1] != null)
            {
                SetSaturdayStoreWorkingHours(workarray, today);
            }

            if (workarray.Length >= 3 && workarray[2] != null)
            {
                SetSundayStoreWorkingHours(workarray, today);
            }
        }
    }
    /// <summary>
    /// Sunday is at index 2 in the "MON - FRI:" layout and at index 3 in the "MON - THU:" layout,
    /// where a string with no Sunday entry gives none.
    /// </summary>
    internal string SetSundayStoreWorkingHours(string[] workarray, string today)
    {
        string value;
        // A first entry containing "MON - THU:" means Friday has its own entry at index 1, which
        // shifts Sunday to index 3.
        if (workarray[0].Contains("MON - THU:"))
        {
            value = workarray.Length >= 4 ? workarray[3].Replace("SUN:", string.Empty) : string.Empty;
            if (today == "Sunday") WorkingHours += value;
        }
        else
        {
            value = workarray[2].Replace("SUN:", string.Empty);
            if (today == "Sunday") WorkingHours += value;
        }

        return value;
    }

    /// <summary>
    /// Saturday is at index 1 in the "MON - FRI:" layout and at index 2 in the "MON - THU:" layout,
    /// where a string with no Saturday entry gives none.
    /// For the example string above on a Saturday, this appends " 8AM-9PM", including the leading
    /// space.
    /// </summary>
    internal string SetSaturdayStoreWorkingHours(string[] workarray, string today)
    {
        string value;
        // In the "MON - THU:" layout, index 1 holds Friday, so Saturday is read from index 2 when
        // it exists.
        if (workarray[0].Contains("MON - THU:"))
        {
            value = workarray.Length >= 3 ? workarray[2].Replace("SAT:", string.Empty) : string.Empty;
            if (today == "Saturday") WorkingHours += value;
        }
        else
        {
            value = workarray[1].Replace("SAT:", string.Empty);
            if (today == "Saturday") WorkingHours += value;
        }

        return value;
    }

    internal string SetMonToFridayStoreWorkHours(string[] workarray, string today)
    {
        string value;
        if (workarray[0].Contains("MON - THU:"))
        {
            // Only the prefix is removed, so any space after the colon stays in the value.
            value = workarray[0].Replace("MON - THU:", string.Empty);
            if (today != "Saturday" && today != "Sunday" && today != "Friday") WorkingHours += value;
            // On a Friday in this layout, the Friday entry is appended instead of the
            // Monday-to-Thursday hours. For example, ",FRI:7AM-11PM" adds "7AM-11PM".
            if (today == "Friday" && workarray.Length >= 2 && workarray[1] != null) WorkingHours += workarray[1].Replace("FRI:", string.Empty);
        }
        else
        {
            value = workarray[0].Replace("MON - FRI:", string.Empty);
            // In this layout, every weekday from Monday to Friday shows the first entry. The value
            // is returned whatever the day, though SetStoresWorkingHours does not use it.
            if (today != "Saturday" && today != "Sunday") WorkingHours += value;
        }

        return value;
    }

    internal async Task GetCustomerPreference()
    {
        MyInterests.Clear();
        EmailPreferenceItems.Clear();
        bool customerEmailOptInStatus = true;
        var getMyPreference = await _customerService.GetCustomerPreference();
        // If the service returns nothing or has no CustomerPreference, both bound lists stay empty
        // and emailPreferenceData keeps its earlier contents.
        if (getMyPreference != null && getMyPreference.CustomerPreference != null)
        {
            // Each item pairs a localized label with the server flag and the field name used as a
            // key when the interests are saved.
            myInterestsData = new List<MyInterests>(13)
            {
                new MyInterests() { InterestName = _localizationService.GetString("DairyFreeItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestDairyFree, InterestAPIDataName = "interestDairyFree" },
                new MyInterests() { InterestName = _localizationService.GetString("GlutenFreeItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestGlutenFree, InterestAPIDataName = "interestGlutenFree" },
                new MyInterests() { InterestName = _localizationService.GetString("GrillingFreeItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestGrilling, InterestAPIDataName = "interestGrilling" },
                new MyInterests() { InterestName = _localizationService.GetString("GroceryDeliveryItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestGroceryDelivery, InterestAPIDataName = "interestGroceryDelivery" },
                new MyInterests() { InterestName = _localizationService.GetString("HappyHourItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestHappyHour, InterestAPIDataName = "interestHappyHour" },
                new MyInterests() { InterestName = _localizationService.GetString("KidsAndBabyItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestKidsBaby, InterestAPIDataName = "interestKidsBaby" },
                new MyInterests() { InterestName = _localizationService.GetString("LowCarbItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestLowCarb, InterestAPIDataName = "interestLowCarb" },
                new MyInterests() { InterestName = _localizationService.GetString("OrganicItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestOrganic, InterestAPIDataName = "interestOrganic" },
                new MyInterests() { InterestName = _localizationService.GetString("PetsItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestPets, InterestAPIDataName = "interestPets" },
                new MyInterests() { InterestName = _localizationService.GetString("RecipesItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestRecipes, InterestAPIDataName = "interestRecipes" },
                new MyInterests() { InterestName = _localizationService.GetString("SavingsItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestSavings, InterestAPIDataName = "interestSavings" },
                new MyInterests() { InterestName = _localizationService.GetString("VeganItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestVegan, InterestAPIDataName = "interestVegan" },
                new MyInterests() { InterestName = _localizationService.GetString("VegetarianItem"), IsInterestItemSelected = getMyPreference.CustomerPreference.InterestVegetarian, InterestAPIDataName = "interestVegetarian" },
            };
            MyInterests.AddRange(myInterestsData);

            emailPreferenceData = new List<EmailPreferences>(4)
            {
                new EmailPreferences() { EmailPreferenceName = _localizationService.GetString("EmailPreferenceWeeklyAds"), IsEmailPreferenceSelected = getMyPreference.CustomerPreference.EmailWeeklyAds && customerEmailOptInStatus, EmailPreferenceAPIDataName = "emailWeeklyAds" },
                new EmailPreferences() { EmailPreferenceName = _localizationService.GetString("EmailPreferenceWeekendSale"), IsEmailPreferenceSelected = getMyPreference.CustomerPreference.EmailWeekendSale && customerEmailOptInStatus, EmailPreferenceAPIDataName = "emailWeekendSale" },
                new EmailPreferences() { EmailPreferenceName = _localizationService.GetString("EmailPreferenceemailSurveys"), IsEmailPreferenceSelected = getMyPreference.CustomerPreference.EmailSurveys && customerEmailOptInStatus, EmailPreferenceAPIDataName = "emailSurveys" },
                new EmailPreferences() { EmailPreferenceName = _localizationService.GetString("EmailPreferenceemailBirthdays"), IsEmailPreferenceSelected = getMyPreference.CustomerPreference.EmailBirthdays && customerEmailOptInStatus, EmailPreferenceAPIDataName = "emailBirthdays" },
            };

            EmailPreferenceItems.AddRange(emailPreferenceData);
        }

        // The baseline is taken after loading, so EmailPreferenceCheck reports no change until the
        // user edits something.
        presentEmailPreference = new List<EmailPreferences>(emailPreferenceData.Select(x => new EmailPreferences(x)));
        int checkedCount = EmailPreferenceItems.Count(x => x.IsEmailPreferenceSelected);
        // With four items and two checked, both flags are false. With an empty list, the count of
        // 0 equals the length of 0, so both flags are true.
        SetAllEmailPreference = checkedCount == EmailPreferenceItems.Count;
        SetNoEmailPreference = checkedCount == 0;
    }

    [RelayCommand]
    public void SelectAllEmailPreference()
    {
        // The bound checkbox has already set SetAllEmailPreference before this command runs. Items
        // are changed only when it is now true.
        if (SetAllEmailPreference)
        {
            SetAllEmailPreference = true;
            SetNoEmailPreference = false;
            foreach (var item in emailPreferenceData)
            {
                item.IsEmailPreferenceSelected = true;
            }
        }

        // Change detection runs against the baseline after the items are updated and before the
        // list is redrawn.
        EnablePreferenceSave = EmailPreferenceCheck();
        RefillEmailPreferences();
        int checkedCount = EmailPreferenceItems.Count(x => x.IsEmailPreferenceSelected);
        // The flag is recomputed from the items. If the user unchecks "all" while all four items
        // are still checked, it becomes true again.
        SetAllEmailPreference = checkedCount == EmailPreferenceItems.Count;
    }

    internal bool EmailPreferenceCheck()
    {
        // Returns true when any baseline item has no current item with the same name and the same
        // checked state. For example, checking Surveys, which was unchecked at load, returns true,
        // and unchecking it again returns false.
        return presentEmailPreference.Any(item => !emailPreferenceData.Any(x => x.EmailPreferenceName == item.EmailPreferenceName && x.IsEmailPreferenceSelected == item.IsEmailPreferenceSelected));
    }

    // Refilling the list clears its rows, whose boxes then raise CheckedChanged: not a change of the user's.
    private bool _refillingEmailPreferences;

    private void RefillEmailPreferences()
    {
        // The flag is set around the refill so that CheckedChanged events raised during Clear and
        // AddRange are ignored by CheckBoxChecked.
        _refillingEmailPreferences = true;
        EmailPreferenceItems.Clear();
        EmailPreferenceItems.AddRange(emailPreferenceData);
        _refillingEmailPreferences = false;
    }

    [RelayCommand]
    public void CheckBoxChecked(EmailPreferences emailPreferences)
    {
        // Events without a parameter, or events raised during a refill, are ignored. This stops
        // the refill from triggering itself.
        if (emailPreferences != null && !_refillingEmailPreferences)
        {
            EnablePreferenceSave = EmailPreferenceCheck();
            RefillEmailPreferences();
            int checkedCount = EmailPreferenceItems.Count(x => x.IsEmailPreferenceSelected);
            SetAllEmailPreference = checkedCount == EmailPreferenceItems.Count;
            SetNoEmailPreference = checkedCount == 0;
        }
    }

    [RelayCommand]
    public async Task SaveEmailPreferences()
    {
        IsBusy = true;
        // When nothing has changed, no request is sent, but EnablePreferenceSave and IsBusy are
        // still reset below.
        if (EnablePreferenceSave)
        {
            Dictionary<string, object> saveCustomerPreferenceRequests = new()
                {
                    { "memberId", _settingsService.JALVIRIOMemberId },
                    { "banner", _configurationService.General.PreferencesBannerCode },
                };

            FirebaseExtensions.SendPreferencesEmailAnalytics(this, emailPreferenceData);
            // All four email flags are sent, not only the ones that changed, along with memberId
            // and banner.
            foreach (EmailPreferences selectedEmailPreference in emailPreferenceData.Distinct())
            {
                saveCustomerPreferenceRequests.Add(selectedEmailPreference.EmailPreferenceAPIDataName, selectedEmailPreference.IsEmailPreferenceSelected);
            }

            var SaveMyPreference = await _customerService.SaveCustomerPreference(saveCustomerPreferenceRequests);
            // Only a response with a non-null Status moves the baseline. After a failure the
            // baseline stays the same, so the next edit enables Save again.
            if (SaveMyPreference != null && SaveMyPreference.Status != null)
                presentEmailPreference = new List<EmailPreferences>(emailPreferenceData.Select(x => new EmailPreferences(x)));
        }

        // The Save flag is cleared whether or not the save succeeded.
        EnablePreferenceSave = false;
        IsBusy = false;
    }

    [RelayCommand]
    public void SelectNoEmailPreference()
    {
        // The checkbox binding has already set SetNoEmailPreference. All items are unchecked only
        // when it is now true.
        if (SetNoEmailPreference)
        {
            SetNoEmailPreference = true;
            foreach (var item in emailPreferenceData)
            {
                item.IsEmailPreferenceSelected = false;
            }

            SetAllEmailPreference = false;
        }

        // Unlike the select-all path, the flags are not recounted here. SetNoEmailPreference keeps
        // the value the binding gave it.
        EnablePreferenceSave = EmailPreferenceCheck();
        RefillEmailPreferences();
    }
}
