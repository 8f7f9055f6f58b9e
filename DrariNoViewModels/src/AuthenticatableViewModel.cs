/*
 * Base view model that, after sign-in, loads a member's profile and home store into
 * ApplicationSettings and decides whether this is a first session. GetCustomerAsync drives the
 * flow: it searches for the customer, stores the record, prunes the recent-login list and resolves
 * the primary store, then fetches that store's details. LoggedUsers and WelcomeJourney handle the
 * first-session analytics, feature flags and welcome call. The store id passes between steps
 * through the settings service, so the store lookup depends on SetCustomerStoreId having run
 * first. Recent logins are kept as a JSON list in ApplicationSettings.LoggedUsers and filtered by
 * the static date helpers.
 */
using Newtonsoft.Json;
using DrariNo.Models.Customers;
using DrariNo.Models.Store;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Customers.Models;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DrariNo.ViewModels
{
    /// <summary>
    /// Derived view models inherit this sign-in flow, and the services are protected so subclasses
    /// can call them directly.
    /// </summary>
    public abstract class AuthenticatableViewModel : ViewModelBase
    {
        protected readonly ICustomerService _customerService;
        protected readonly ISettingsService _settingsService;
        protected readonly IDeviceService _deviceService;
        protected readonly IConfigurationService _configurationService;
        protected readonly ILocalizationService _localizationService;
        /// <summary>
        /// The configuration service is passed to the base class and also kept here in
        /// _configurationService.
        /// </summary>
        protected AuthenticatableViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, ICustomerService customerService, ISettingsService settingsService, IDeviceService deviceService, ILocalizationService localizationService) : base(navigationService, configurationService, dynatraceService)
        {
            _customerService = customerService;
            _settingsService = settingsService;
            this._deviceService = deviceService;
            _configurationService = configurationService;
            _localizationService = localizationService;
        }

        /// <summary>
        /// Returns false when the search result is null, unsuccessful or empty. Otherwise it
        /// returns true, even when the primary-store or store lookups return nothing.
        /// </summary>
        internal async Task<bool> GetCustomerAsync(string memberId)
        {
            // The member id is saved before the search, so it stays stored even when the method
            // returns false.
            ApplicationSettings.UserMemberNumber = memberId;
            var request = new CustomerSearchRequest
            {
                MemberId = memberId
            };
            var customerResult = await _customerService.SearchCustomerAsync(request);

            // For a null Customers list, the lifted comparison Count > 0 evaluates to false, so
            // that case takes the failure branch.
            if (customerResult != null && customerResult.IsSuccessful && customerResult.Customers?.Count > 0)
            {
                // Only the first customer is kept, and the CustomerInfo setter serializes it to
                // JSON in settings.
                ApplicationSettings.CustomerInfo = new GetCustomerResponse
                {
                    Customer = customerResult.Customers.FirstOrDefault(),
                    IsSuccess = true,
                    ErrorMessage = string.Empty,
                };

                // Pruned before LoggedUsers checks membership, so only entries enrolled within the
                // last five minutes count as already seen.
                ClearLoggedUsers();

                var primaryStoreResult = await _customerService.GetPrimaryStoreAsync();
                // A null store result gives a null id, which SetCustomerStoreId turns into an
                // empty stored id.
                var primaryStoreId = primaryStoreResult?.PrimaryStore.ToString();
                SetCustomerStoreId(primaryStoreId);

                // When the returned customer has a non-empty member id, it replaces the one passed
                // in.
                var customer = customerResult.Customers.FirstOrDefault();
                if (customer != null && !String.IsNullOrEmpty(customer.MemberId))
                    ApplicationSettings.UserMemberNumber = customer.MemberId;

                await LoggedUsers(primaryStoreResult, customer);

                // StoreID reads the id just written by SetCustomerStoreId, so the primary store
                // must be resolved before this request is built.
                var storeRequest = new StoreRequest
                {
                    Appcode = _deviceService.ApplicationId,
                    TransactionID = String.Empty,
                    AppVer = _configurationService.General.AppVer,
                    StoreID = _settingsService.UserStoreId,
                    IsChildStore = false
                };
                var storeResult = await _customerService.GetStoreAsync(storeRequest);
                if (storeResult != null)
                {
                    // Replaces the primary store id with the store code the lookup returned, under
                    // the same empty-or-"0" rule.
                    SetCustomerStoreId(storeResult.StoreCode.ToString());
                    if (storeResult.Address != null)
                    {
                        // Each text field falls back to string.Empty. Note the mapping:
                        // AddressLine2 feeds WD_Address, and AddressLine1 feeds
                        // WD_ShoppingCenterAddress.
                        ApplicationSettings.WD_Zip = String.IsNullOrEmpty(storeResult.Address.ZipCode) ? String.Empty : storeResult.Address.ZipCode;
                        ApplicationSettings.WD_Address = String.IsNullOrEmpty(storeResult.Address.AddressLine2) ? String.Empty : storeResult.Address.AddressLine2;
                        ApplicationSettings.WD_ShoppingCenterAddress = String.IsNullOrEmpty(storeResult.Address.AddressLine1) ? String.Empty : storeResult.Address.AddressLine1;
                        ApplicationSettings.WD_City = String.IsNullOrEmpty(storeResult.Address.City) ? String.Empty : storeResult.Address.City;
                        ApplicationSettings.WD_State = String.IsNullOrEmpty(storeResult.Address.State) ? String.Empty : storeResult.Address.State;
                    }
                    if (storeResult?.Location != null)
                    {
                        // Missing coordinates are stored as 0.
                        ApplicationSettings.WD_Latitude = (storeResult.Location.Latitude.HasValue) ? storeResult.Location.Latitude.Value : 0;
                        ApplicationSettings.WD_Longitude = (storeResult.Location.Longitude.HasValue) ? storeResult.Location.Longitude.Value : 0;
                        ApplicationSettings.WD_LocationTypeDescription = String.IsNullOrEmpty(storeResult.Location.StoreTypeDescription) ? String.Empty : storeResult.Location.StoreTypeDescription;
                    }
                    ApplicationSettings.WD_DepartmentList = String.IsNullOrEmpty(storeResult.DepartmentList) ? String.Empty : storeResult.DepartmentList;
                    ApplicationSettings.FlyerID = String.IsNullOrEmpty(storeResult.WeeklyAds) ? String.Empty : storeResult.WeeklyAds;
                    ApplicationSettings.WD_StorePhone = String.IsNullOrEmpty(storeResult.Phone) ? String.Empty : storeResult.Phone;
                    ApplicationSettings.UserChainID = String.IsNullOrEmpty(storeResult.Chain_ID) ? String.Empty : storeResult.Chain_ID;
                    ApplicationSettings.WD_Description = String.IsNullOrEmpty(storeResult.StoreInformation) ? String.Empty : storeResult.StoreInformation;
                    ApplicationSettings.WD_Name = String.IsNullOrEmpty(storeResult.StoreName) ? String.Empty : storeResult.StoreName;
                    ApplicationSettings.WD_StoreBannerDescription = String.IsNullOrEmpty(storeResult.StoreBannerTypeDescription) ? String.Empty : storeResult.StoreBannerTypeDescription;
                    ApplicationSettings.WD_WorkingHours = String.IsNullOrEmpty(storeResult.WorkingHours) ? String.Empty : storeResult.WorkingHours;
                    ApplicationSettings.ParentStoreID = String.IsNullOrEmpty(storeResult.ParentStore) ? String.Empty : storeResult.ParentStore;
                    // ChildStore is converted with ToString, so it is tested for null rather than
                    // for emptiness.
                    ApplicationSettings.ChildStore = (storeResult.ChildStore == null) ? String.Empty : storeResult.ChildStore.ToString();
                    ApplicationSettings.ChildPhone = String.IsNullOrEmpty(storeResult.ChildPhone) ? String.Empty : storeResult.ChildPhone;
                    // Copied as is, with no fallback value applied.
                    ApplicationSettings.WD_StoreOpenDate = storeResult.StoreOpenDate;
                    // Written again straight to the settings service, bypassing the "0" check in
                    // SetCustomerStoreId.
                    _settingsService.UserStoreId = (storeResult.StoreCode == null) ? String.Empty : storeResult.StoreCode.ToString();
                }
                return true;
            }
            else
            {
                // Built only for reporting: it is passed to TrackError and never thrown.
                var ex = new Exception("User session not valid");

                // These properties record which check failed. For a successful search with an
                // empty list they read ResultIsNotNull True, CustomersIsNotNull True,
                // SearchCustomerAsync True and CustomerCount 0.
                Dictionary<string, string> additionalData = new Dictionary<string, string> { { "MemberId", memberId } };
                additionalData.Add("ResultIsNotNull", (customerResult != null).ToString());
                additionalData.Add("CustomersIsNotNull", (customerResult?.Customers != null).ToString());
                additionalData.Add("SearchCustomerAsync", (customerResult != null && customerResult.IsSuccessful).ToString());
                additionalData.Add("CustomerCount", (customerResult?.Customers?.Count.ToString() ?? "0"));

                ExceptionHandlingExtensions.TrackError(exception: ex, properties: additionalData);

                return false;
            }
        }

        /// <summary>
        /// Returns false when the id is stored and true when it is cleared. For example, "1234" is
        /// stored and returns false, while null, "" or " 0 " (which trims to "0") clear the id and
        /// return true.
        /// </summary>
        internal bool SetCustomerStoreId(string storeId)
        {
            if (!String.IsNullOrEmpty(storeId) && storeId.Trim() != "0")
            {
                // Both outcomes of the conditional leave UserStoreId equal to storeId, untrimmed.
                _settingsService.UserStoreId = (_settingsService.UserStoreId != storeId) ? storeId : _settingsService.UserStoreId;
                return false;
            }
            else
            {
                _settingsService.UserStoreId = String.Empty;
                return true;
            }

        }

        /// <summary>
        /// Treats the member as first-session when either date test passes and the member is not
        /// already in the recent-login list. It then sets the first-session flags, runs
        /// WelcomeJourney and records the member, so a later call within the pruning window does
        /// not repeat this.
        /// </summary>
        internal async Task LoggedUsers(CustomerStoreResponse customerStoreResponse, Customer customer)
        {
            // The ?? fallback covers a stored "null", which ClearLoggedUsers can write.
            var loggedUsers = JsonConvert.DeserializeObject<List<LoggedUser>>(ApplicationSettings.LoggedUsers) ?? new List<LoggedUser>();

            bool _isPreEnrolledUser = false;
            bool _isNewUser = false;

            // New user: CreatedDateTime is within the last 24 hours, and no welcome journey has
            // been triggered yet.
            _isNewUser = CheckIfIsNewUser(_settingsService.CreatedDateTime, 24) && !loggedUsers.Exists(e => e.MemberId == customer.MemberId);

            // Tested only when the new-user check fails: the customer's EnrollmentDate must be
            // less than five minutes old.
            if (!_isNewUser)
                _isPreEnrolledUser = CompareEnrollmentDate(customer.EnrollmentDate) && !loggedUsers.Exists(e => e.MemberId == customer.MemberId);

            if (_isNewUser || _isPreEnrolledUser)
            {
                // The flags are set before the welcome call awaits, so they stay set even if that
                // call throws.
                this.SendIsFirstSessionAnalytics();
                ApplicationSettings.IsShowCouponInList = true;
                bool value = true;
                ApplicationSettings.EnableSelectStorePrompt = value;
                ApplicationSettings.EnableEnrollmentCoupon = value;

                await WelcomeJourney(customerStoreResponse, customer);

                if (_isNewUser || _isPreEnrolledUser)
                {
                    // A new user's record takes the CreatedDateTime timestamp, and a pre-enrolled
                    // one takes the customer's EnrollmentDate. ClearLoggedUsers later prunes the
                    // list by this value.
                    loggedUsers.Add(new LoggedUser
                    {
                        MemberId = customer.MemberId,
                        EnrollmentCompleted = true,
                        EnrolledDateTime = _isNewUser ? ConvertUnixToDateTime(_settingsService.CreatedDateTime) : customer.EnrollmentDate
                    });

                    ApplicationSettings.LoggedUsers = JsonConvert.SerializeObject(loggedUsers);
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no store response. Otherwise it sends the member's details
        /// unless EmailOptOutStatus is set, and marks the journey as triggered in either case,
        /// which makes CheckIfIsNewUser return false from then on.
        /// </summary>
        internal async Task WelcomeJourney(CustomerStoreResponse customerStoreResponse, Customer customer)
        {
            if (customerStoreResponse != null)
            {
                // Banner name
                var enrollmentBannerName = _localizationService.GetString("Brand", "");
                if (!customerStoreResponse.EmailOptOutStatus)
                {
                    // Customer details to be sent to welcome journey
                    var customerdetails = new WelcomeJourney
                    {
                        MemberId = customer?.MemberId,
                        FirstName = customer?.FirstName,
                        LastName = customer?.LastName,
                        Email = customer?.EmailAddress,
                        MobilePhone = customer?.MobilePhone,
                        EnrollmentBanner = enrollmentBannerName,
                        EnrollmentDate = DateTime.Now.ToString()
                    };

                    // The payload's EnrollmentDate is DateTime.Now formatted with the current
                    // culture, taken when the request is built, not the customer's enrollment
                    // date.
                    await _customerService.WelcomeJourneyAsync(customerdetails);
                }
                ApplicationSettings.IsWelcomeJourneyTriggered = true;
            }
        }

        /// <summary>
        /// Keeps only records whose EnrolledDateTime is less than five minutes old, and default
        /// dates count as expired. Any exception, such as malformed JSON, resets the stored list to
        /// an empty string.
        /// </summary>
        internal static void ClearLoggedUsers()
        {
            try
            {
                var loggedUsers = JsonConvert.DeserializeObject<List<LoggedUser>>(ApplicationSettings.LoggedUsers);

                if (loggedUsers?.Count > 0)
                {
                    loggedUsers.RemoveAll(user => !CompareEnrollmentDate(user.EnrolledDateTime));
                }

                // When the stored text deserializes to null, this writes "null", which LoggedUsers
                // turns back into an empty list.
                ApplicationSettings.LoggedUsers = JsonConvert.SerializeObject(loggedUsers);
            }
            catch (Exception)
            {
                ApplicationSettings.LoggedUsers = string.Empty;
            }
        }

        /// <summary>
        /// True when the date is set and less than five minutes old. It is compared with
        /// DateTime.UtcNow by ticks, so the value is read as UTC. For example, enrolled at 12:00
        /// gives true at 12:03 (12:05 &gt; 12:03) and false at 12:06.
        /// </summary>
        internal static bool CompareEnrollmentDate(DateTime enrollmentDate)
        {
            bool isValid = false;

            if (enrollmentDate != default && enrollmentDate.AddMinutes(5) > DateTime.UtcNow)
                isValid = true;

            return isValid;
        }

        /// <summary>
        /// True only when the timestamp is non-empty, the parsed time plus the given hours is still
        /// in the future, and no welcome journey has been triggered. For example, a stamp two hours
        /// old with hours = 24 gives true. An unparsable stamp becomes DateTime.MinValue and so
        /// gives false.
        /// </summary>
        internal static bool CheckIfIsNewUser(string strunixTimeStamp, int hours)
        {
            bool isNewUser = false;

            if (!String.IsNullOrEmpty(strunixTimeStamp))
            {
                isNewUser = ConvertUnixToDateTime(strunixTimeStamp).AddHours(hours) > DateTime.UtcNow && !ApplicationSettings.IsWelcomeJourneyTriggered;
            }

            return isNewUser;
        }

        /// <summary>
        /// Reads the string as seconds since the Unix epoch, with fractions allowed because it
        /// parses a double; "86400" gives exactly one day after the epoch. Empty or unparsable
        /// input returns DateTime.MinValue.
        /// </summary>
        internal static DateTime ConvertUnixToDateTime(string strunixTimeStamp)
        {
            if (!String.IsNullOrEmpty(strunixTimeStamp) && double.TryParse(strunixTimeStamp, out var unixTimeStamp))
            {
                DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                dateTime = dateTime.AddSeconds(unixTimeStamp);
                // The value already has Utc kind, so ToUniversalTime leaves it unchanged.
                return dateTime.ToUniversalTime();
            }

            return DateTime.MinValue;
        }
    }
}
