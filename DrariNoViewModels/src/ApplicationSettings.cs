/*
 * Persists the app's user, store and feature-flag settings as typed key/value pairs through a
 * preferences service, and exposes each one as a static property. Initialize must run before any
 * member is used, because every Get and Set calls ValidateState first and throws while no
 * preferences service is held. Each persisted property pairs a fixed string key with a typed
 * default that is handed to the preferences service. Structured values such as the customer
 * record, recent searches and app version are stored as strings and converted on each read. The
 * map default location is refreshed from the device service on demand.
 */
using Newtonsoft.Json;
using DrariNo.Models.Customers;
using DrariNo.Services.Api.Customers.Models;
using DrariNo.Services.Device;
using System;
using System.Threading.Tasks;
using DrariNo.Services.Data;

namespace DrariNo.ViewModels
{
    /// <summary>
    /// Static, so its two service fields are shared across the whole process, and each persisted
    /// property goes back to storage on every access rather than caching a value.
    /// </summary>
    public static class ApplicationSettings
    {
        /// <summary>
        /// Backing store for all Get and Set calls; it is null until Initialize runs.
        /// </summary>
        private static IPreferencesService _preferencesService;
        /// <summary>
        /// Used only by UpdateMapDefaultLocationAsync and checked nowhere else, so the other
        /// members keep working while it is null.
        /// </summary>
        private static IDeviceService _deviceService;

        /// <summary>
        /// Calling this again replaces both services for all later calls. It makes no null check,
        /// so passing a null preferences service leaves the class uninitialized.
        /// </summary>
        public static void Initialize(IPreferencesService preferencesService, IDeviceService deviceService)
        {
            _preferencesService = preferencesService;
            _deviceService = deviceService;
        }

        /// <summary>
        /// Checks only the preferences service and throws ArgumentNullException when Initialize has
        /// not supplied one.
        /// </summary>
        private static void ValidateState()
        {
            if (_preferencesService == null)
            {
                throw new ArgumentNullException("ApplicationSettings has not yet been initialized.");
            }
        }

        /// <summary>
        /// The Get overloads differ only by type, and the compiler picks one from the default's
        /// static type. For example, Get(key, 0.0) uses the double overload, while Get(key, 0)
        /// would use the int one.
        /// </summary>
        public static bool Get(string key, bool defaultValue)
        {
            ValidateState();
            return _preferencesService.Get(key, defaultValue);
        }

        public static DateTime Get(string key, DateTime defaultValue)
        {
            ValidateState();
            return _preferencesService.Get(key, defaultValue);
        }

        public static double Get(string key, double defaultValue)
        {
            ValidateState();
            return _preferencesService.Get(key, defaultValue);
        }

        public static float Get(string key, float defaultValue)
        {
            ValidateState();
            return _preferencesService.Get(key, defaultValue);
        }

        public static int Get(string key, int defaultValue)
        {
            ValidateState();
            return _preferencesService.Get(key, defaultValue);
        }

        public static long Get(string key, long defaultValue)
        {
            ValidateState();
            return _preferencesService.Get(key, defaultValue);
        }

        public static string Get(string key, string defaultValue)
        {
            ValidateState();
            return _preferencesService.Get(key, defaultValue);
        }

        /// <summary>
        /// The Set overloads mirror the Get ones. A property's getter and setter must use the same
        /// key and the same type, so that both resolve to matching overloads.
        /// </summary>
        public static void Set(string key, bool value)
        {
            ValidateState();
            _preferencesService.Set(key, value);
        }

        public static void Set(string key, DateTime value)
        {
            ValidateState();
            _preferencesService.Set(key, value);
        }

        public static void Set(string key, double value)
        {
            ValidateState();
            _preferencesService.Set(key, value);
        }

        public static void Set(string key, float value)
        {
            ValidateState();
            _preferencesService.Set(key, value);
        }

        public static void Set(string key, int value)
        {
            ValidateState();
            _preferencesService.Set(key, value);
        }

        public static void Set(string key, long value)
        {
            ValidateState();
            _preferencesService.Set(key, value);
        }

        public static void Set(string key, string value)
        {
            ValidateState();
            _preferencesService.Set(key, value);
        }

        /// <summary>
        /// String properties pass string.Empty as their default, and most bool ones pass false.
        /// </summary>
        public static string UserMemberNumber
        {
            get => Get("UserMemberNumber", string.Empty);
            set => Set("UserMemberNumber", value);
        }

        public static bool LoggedInUser
        {
            get => Get("LoggedInUser", false);
            set => Set("LoggedInUser", value);
        }

        public static bool UserFirstName
        {
            get => Get("UserFirstName", false);
            set => Set("UserFirstName", value);
        }

        public static string FirstName
        {
            get => Get("FirstName", string.Empty);
            set => Set("FirstName", value);
        }

        public static string WD_City
        {
            get => Get("WD_City", string.Empty);
            set => Set("WD_City", value);
        }

        public static string WD_State
        {
            get => Get("WD_State", string.Empty);
            set => Set("WD_State", value);
        }

        public static string WD_Zip
        {
            get => Get("WD_Zip", string.Empty);
            set => Set("WD_Zip", value);
        }

        public static string WD_Address
        {
            get => Get("WD_Address", string.Empty);
            set => Set("WD_Address", value);
        }

        public static string WD_ShoppingCenterAddress
        {
            get => Get("WD_ShoppingCenterAddress", string.Empty);
            set => Set("WD_ShoppingCenterAddress", value);
        }

        public static string UserMobilePhoneNumber
        {
            get => Get("UserMobilePhoneNumber", string.Empty);
            set => Set("UserMobilePhoneNumber", value);
        }

        public static string UserAliasNumber
        {
            get => Get("UserAliasNumber", string.Empty);
            set => Set("UserAliasNumber", value);
        }

        public static bool IsUserSetPasswordPIN
        {
            get => Get("IsUserSetPasswordPIN", false);
            set => Set("IsUserSetPasswordPIN", value);
        }

        /// <summary>
        /// Not persisted: an auto-property held only in memory for the life of the process, where
        /// null means no status has been set yet.
        /// </summary>
        public static bool? AlcoholPromoOptInStatus { get; set; }

        /// <summary>
        /// Raw JSON behind CustomerInfo. The setter is internal, so code outside this assembly can
        /// write the customer only through CustomerInfo.
        /// </summary>
        public static string EnrollmentCustomerInfo
        {
            get => Get("EnrollmentCustomerInfo", string.Empty);
            internal set => Set("EnrollmentCustomerInfo", value);
        }

        /// <summary>
        /// Deserializes on every get, so each read returns a new object. Changes made to that
        /// object are not saved until it is assigned back.
        /// </summary>
        public static GetCustomerResponse CustomerInfo
        {
            get
            {
                // An empty stored string means no customer has been saved, and it yields null
                // without calling the JSON parser.
                if (string.IsNullOrEmpty(EnrollmentCustomerInfo))
                {
                    return null;
                }
                // MissingMemberHandling.Ignore lets stored JSON with fields that
                // GetCustomerResponse lacks still deserialize. NullValueHandling.Ignore leaves the
                // object's own defaults in place for JSON nulls.
                var deserializationSettings = new JsonSerializerSettings( )
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    MissingMemberHandling = MissingMemberHandling.Ignore
                };
                return JsonConvert.DeserializeObject<GetCustomerResponse>(EnrollmentCustomerInfo, deserializationSettings);
            }
            // Assigning null stores the text "null". That text is non-empty, so the getter parses
            // it and returns null.
            set => EnrollmentCustomerInfo = JsonConvert.SerializeObject(value);
        }

        public static string CustomerBirthDate
        {
            get => Get("CustomerBirthDate", string.Empty);
            set => Set("CustomerBirthDate", value);
        }

        public static string UserStoreId
        {
            get => Get("UserStoreId", string.Empty);
            set => Set("UserStoreId", value);
        }

        public static string WD_WorkingHours
        {
            get => Get("WD_WorkingHours", string.Empty);
            set => Set("WD_WorkingHours", value);
        }

        public static string WD_DepartmentList
        {
            get => Get("WD_DepartmentList", string.Empty);
            set => Set("WD_DepartmentList", value);
        }

        public static string FlyerID
        {
            get => Get("FlyerID", string.Empty);
            set => Set("FlyerID", value);
        }

        public static string WD_StorePhone
        {
            get => Get("WD_StorePhone", string.Empty);
            set => Set("WD_StorePhone", value);
        }

        public static string UserChainID
        {
            get => Get("UserChainID", string.Empty);
            set => Set("UserChainID", value);
        }

        public static string WD_LocationTypeDescription
        {
            get => Get("WD_LocationTypeDescription", string.Empty);
            set => Set("WD_LocationTypeDescription", value);
        }

        public static string WD_Description
        {
            get => Get("WD_Description", string.Empty);
            set => Set("WD_Description", value);
        }

        public static double WD_Latitude
        {
            get => Get("WD_Latitude", 0.0);
            set => Set("WD_Latitude", value);
        }

        public static double WD_Distance
        {
            get => Get("WD_Distance", 0.0);
            set => Set("WD_Distance", value);
        }

        public static double WD_Longitude
        {
            get => Get("WD_Longitude", 0.0);
            set => Set("WD_Longitude", value);
        }

        public static string WD_Name
        {
            get => Get("WD_Name", string.Empty);
            set => Set("WD_Name", value);
        }

        public static string WD_StoreBannerDescription
        {
            get => Get("WD_StoreBannerDescription", string.Empty);
            set => Set("WD_StoreBannerDescription", value);
        }

        public static string ParentStoreID
        {
            get => Get("ParentStoreID", string.Empty);
            set => Set("ParentStoreID", value);
        }

        public static string ChildStore
        {
            get => Get("ChildStore", string.Empty);
            set => Set("ChildStore", value);
        }

        public static string ChildPhone
        {
            get => Get("ChildPhone", string.Empty);
            set => Set("ChildPhone", value);
        }

        public static DateTime WD_StoreOpenDate
        {
            get => Get("WD_StoreOpenDate", DateTime.MinValue.ToUniversalTime());
            set => Set("WD_StoreOpenDate", value);
        }

        public static bool EReceiptPaperLessOptInStatus
        {
            get => Get("EReceiptPaperLessOptInStatus", false);
            set => Set("EReceiptPaperLessOptInStatus", value);
        }


        public static bool EReceiptEmailOptInStatus
        {
            get => Get("EReceiptEmailOptInStatus", false);
            set => Set("EReceiptEmailOptInStatus", value);
        }

        public static string ModelType
        {
            get => Get("ModelType", string.Empty);
            set => Set("ModelType", value);
        }

        public static string DeviceOS
        {
            get => Get("DeviceOS", string.Empty);
            set => Set("DeviceOS", value);
        }

        /// <summary>
        /// Stored as the version's string form and parsed again on each read.
        /// </summary>
        public static Version AppVersion
        {
            get
            {
                var versionValue = Get("AppVersion", string.Empty);

                // Anything Version.TryParse rejects, including the empty default, reads as 0.0.0.
                // For example, a stored "2.5.1" returns 2.5.1, while "2.x" returns 0.0.0.
                return Version.TryParse(versionValue, out Version version) ? version : new Version(0, 0, 0);
            }
            // The value is converted with ToString, so it must not be null.
            set => Set("AppVersion", value.ToString());
        }


        public static string ApplicationID
        {
            get => Get("ApplicationID", string.Empty);
            set => Set("ApplicationID", value);
        }


        public static string ShoppingListName
        {
            get => Get("ShoppingListName", string.Empty);
            set => Set("ShoppingListName", value);
        }

        public static string ShoppingListId
        {
            get => Get("ShoppingListId", string.Empty);
            set => Set("ShoppingListId", value);
        }

        /// <summary>
        /// Defaults to true, as IsShowCouponInList does, so the tutorial is shown until false has
        /// been stored.
        /// </summary>
        public static bool DisplayEReceiptTutorial
        {
            get => Get("DisplayEReceiptTutorial", true);
            set => Set("DisplayEReceiptTutorial", value);
        }

        /// <summary>
        /// Read-only. Within this class these keys are written only by
        /// UpdateMapDefaultLocationAsync, and the literal coordinates serve as the fallback until
        /// that method has stored a position.
        /// </summary>
        public static double MapDefault_Latitude => Get("MapDefault_Latitude", 28.160220);

        public static double MapDefault_Longitude => Get("MapDefault_Longitude", -81.641399);

        public static string LoggedUsers
        {
            get => Get("LoggedUsers", string.Empty); 
            set => Set("LoggedUsers", value);
        }

        public static bool IsShowCouponInList
        {
            get => Get("IsShowCouponInList", true);
            set => Set("IsShowCouponInList", value);
        }

        public static bool EnableEnrollmentCoupon
        {
            get => Get("EnableEnrollmentCoupon", false);
            set => Set("EnableEnrollmentCoupon", value);
        }
 
        public static bool EnableSelectStorePrompt
        {
            get => Get("EnableSelectStorePrompt", false);
            set => Set("EnableSelectStorePrompt", value);
        }

        public static bool IsWelcomeJourneyTriggered
        {
            get => Get("IsWelcomeJourneyTriggered", false);
            set => Set("IsWelcomeJourneyTriggered", value);
        }

        public static string RedemptionCode
        {
            get => Get("RedemptionCode", string.Empty);
            set => Set("RedemptionCode", value);
        }
        public static bool EditCarInfoChanges
        {
            get => Get("EditCarInfoChanges", false);
            set => Set("EditCarInfoChanges", value);
        }

        /// <summary>
        /// Kept as a JSON array string under the "RecentSearches" key, and each get parses a new
        /// array.
        /// </summary>
        public static string[] RecentSearches
        {
            get => GetRecentSearches();
            set => SetRecentSearches(value);
        }

        /// <summary>
        /// Checks both services before asking the device for its location. It then stores latitude
        /// and longitude as doubles under the keys that MapDefault_Latitude and
        /// MapDefault_Longitude read.
        /// </summary>
        public static async Task UpdateMapDefaultLocationAsync()
        {
            ApplicationSettings.ValidateState();
            if (_deviceService == null)
            {
                throw new ArgumentNullException("DeviceService has not yet been initialized.");
            }

            // If the location call throws, neither Set runs, and the previously stored or fallback
            // coordinates remain.
            var (latitude, longitude) = await _deviceService.GetCurrentLocationAsync();

            Set("MapDefault_Latitude", latitude);
            Set("MapDefault_Longitude", longitude);
        }

        private static string[] GetRecentSearches()
        {
            // The default "[]" parses to an empty array.
            string quickSearchesJson = Get("RecentSearches", "[]");
            string[] recentSearches = JsonConvert.DeserializeObject<string[]>(quickSearchesJson);
            // A stored "null", which SetRecentSearches writes for a null array, parses to null.
            // The fallback turns it into an empty array, so callers never receive null.
            return recentSearches ?? Array.Empty<string>();
        }

        private static void SetRecentSearches(string[] value)
        {
            // Serializes the whole array each time, so the stored list is replaced rather than
            // merged.
            string quickSearchesJson = JsonConvert.SerializeObject(value);
            ApplicationSettings.Set("RecentSearches", quickSearchesJson);
        }
    }
}
