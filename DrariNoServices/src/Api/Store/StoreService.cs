/*
 * Finds stores by city and state, by coordinates or by ZIP code, and changes the user's chosen
 * store. Each locator method builds the same anonymous request body around a different identifier.
 * It posts that body to one store endpoint through the inherited PostAsync and hands the raw
 * result to a shared parser, which accepts either a JSON array of stores or a whole response
 * object. Changing the store posts to a loyalty endpoint, then saves the new id in settings and
 * resyncs the shopping list, in that order.
 */
namespace DrariNo.Services.Api.Store
{
    using DrariNo.Models.Store;
    using DrariNo.Services.Api.Shared;
    using DrariNo.Services.Azure;
    using DrariNo.Services.Configuration;
    using DrariNo.Services.Data;
    using DrariNo.Services.Device;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using DrariNo.Services.Api.Lists;

    public class StoreService : ApiServiceBase, IStoreService
    {
        /// <summary>
        /// Same configuration instance that is handed to the base constructor; it is read here for
        /// the chain id sent with every request.
        /// </summary>
        private readonly IConfigurationService _storeConfigurationService;
        private readonly IShoppingListService _shoppingListService;
        /// <summary>
        /// Supplies the customer member id that UpdateStore sends.
        /// </summary>
        private readonly DrariNo.Services.Configuration.ISharedService _sharedService;
        /// <summary>
        /// The device service
        /// </summary>
        protected readonly IDeviceService _deviceService;

        /// <summary>
        /// Passes the shared services to the base class, whose PostAsync sends the requests, and
        /// keeps the extra dependencies this class uses directly.
        /// </summary>
        public StoreService(IConnectivityService connectivityService,
            IDynatraceService dynatraceService,
            IDiagnosticService diagnosticsService,
            IConfigurationService configurationService,
            IIdentityService identityService,
            ISettingsService settingsService,
            ISharedService sharedService,
            IDeviceService deviceService,
            IShoppingListService shoppingListService)
            : base(connectivityService, dynatraceService, diagnosticsService, configurationService, identityService, settingsService)
        {
            _storeConfigurationService = configurationService;
            _shoppingListService = shoppingListService;
            _sharedService = sharedService;
            _deviceService = deviceService;
        }


        /// <inheritdoc />
        public async Task<StoreLocatorResponse> StoreLocatorCityStateAsync(string city, string state = null, int radius = 25, int startRecord = 0, int recordsPerPage = 25, int totalStoresRecord = 20)
        {
            // City and state go into the identifier object, and a null state is passed along as
            // is. Paging is by start record and page size, so the defaults of start 0 and 25 per
            // page ask for the first 25 stores.
            var url = "storeservice/v1/getStores";
            var appCode = _deviceService.ApplicationId;
            var appVersion = _configurationService.General.AppVer;
            var chainId = _storeConfigurationService.B2C.ChainId;

            var request = new
            {
                appCode,
                bannerId = "",
                appVerNum = appVersion,
                chainId,
                identifier = new
                {
                    city,
                    state
                },
                pagination = new
                {
                    perPage = recordsPerPage,
                    start = startRecord
                },
                radius,
                withPharmacy = true
            };

            // Posted as object so the shared parser can handle either response shape; the second
            // argument is this method's own action name.
            var response = await PostAsync<object>(url, "DT_StoreLocatorCityStateAsync_WebRequestAction", request);

            return HandleDeserializeRequest(response);
        }

        /// <inheritdoc />
        public async Task<StoreLocatorResponse> StoreLocatorLatLonAsync(double latitude, double longitude, int radius = 25, int startRecord = 0, int recordsPerPage = 25, int totalStoresRecord = 20)
        {

            var url = "storeservice/v1/getStores";
            var appCode = _deviceService.ApplicationId;
            var appVersion = _configurationService.General.AppVer;
            var chainId = _storeConfigurationService.B2C.ChainId;

            // Same body as the city lookup, except that the identifier holds the latitude and
            // longitude pair.
            var request = new
            {
                appCode,
                bannerId = "",
                appVerNum = appVersion,
                chainId,
                identifier = new
                {
                    latitude,
                    longitude
                },
                pagination = new
                {
                    perPage = recordsPerPage,
                    start = startRecord
                },
                radius,
                withPharmacy = true
            };

            var response = await PostAsync<object>(url, "DT_StoreLocatorLatLonAsync_WebRequestAction", request);

            return HandleDeserializeRequest(response);
        }

        /// <inheritdoc />
        public async Task<StoreLocatorResponse> StoreLocatorZipAsync(string zip, int radius = 25, int startRecord = 0, int recordsPerPage = 25, int totalStoresRecord = 20)
        {
            var url = "storeservice/v1/getStores";
            var appCode = _deviceService.ApplicationId;
            var appVersion = _configurationService.General.AppVer;
            var chainId = _storeConfigurationService.B2C.ChainId;

            // Same body again, with only the ZIP code as identifier.
            var request = new
            {
                appCode,
                bannerId = "",
                appVerNum = appVersion,
                chainId,
                identifier = new
                {
                    zip
                },
                pagination = new
                {
                    perPage = recordsPerPage,
                    start = startRecord
                },
                radius,
                withPharmacy = true
            };

            var response = await PostAsync<object>(url, "DT_StoreLocatorZipAsync_WebRequestAction", request);
            return HandleDeserializeRequest(response);
        }

        /// <summary>
        /// First tries the response text as a JSON array of stores and wraps any non-null list in a
        /// StoreLocatorResponse. If that parse throws, for example because the text is a JSON
        /// object rather than an array, it parses the text as a whole StoreLocatorResponse instead,
        /// and any exception from that second parse reaches the caller.
        /// </summary>
        private static StoreLocatorResponse HandleDeserializeRequest(object response)
        {

            if (response != null && response!=null && response.ToString() !=null)
            {
                string resp = response.ToString();
                if (resp != null)
                {
                    try
                    {
                        var storeLocatorDetail = JsonConvert.DeserializeObject<List<StoreLocatorDisplay>>(resp);

                        if (storeLocatorDetail != null)
                        {
                            var Response = new StoreLocatorResponse
                            {
                                StoreLocatorDisplays = storeLocatorDetail
                            };
                            return Response;
                        }
                    }
                    catch
                    {
                        return JsonConvert.DeserializeObject<StoreLocatorResponse>(response.ToString());
                    }
                }



            }

            // Reached for a null response, or when the array text parses to null, such as the
            // literal null; the cast then gives null unless the raw object already is a
            // StoreLocatorResponse.
            return response as StoreLocatorResponse;
        }
        /// <summary>
        /// Saves the store id locally and resyncs the shopping list only after the post returns
        /// without throwing; the raw post result is returned unparsed.
        /// </summary>
        public async Task<object> UpdateStore(string newStoreId)
        {
            // Convert.ToInt32 throws FormatException for a non-numeric id such as "12a" before
            // anything is sent, and it turns a null id into 0.
            string url = $"loyaltyservices/v1/api/Customer/UpdateStoreInAzureEE?storeID={Convert.ToInt32(newStoreId)}&MemberId={_sharedService.CustomerMemberId}&ChainId={_storeConfigurationService.B2C.ChainId}&lastUpdateSource=Mobile";
            string memberId = _sharedService.CustomerMemberId;

            var request = new
            {
                memberId
            };

            var response = await PostAsync<object>(url, "DT_MyStoreAsync_WebRequestAction", request);
            // Saved whatever the response holds, since the response is never inspected.
            _settingsService.UserStoreId = newStoreId;
            // Awaited before returning, so callers resume only once the shopping list sync has
            // finished.
            await _shoppingListService.SyncAsync();
            return response;
        }
    }
}
