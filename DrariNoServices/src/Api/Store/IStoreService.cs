/*
 * Declares store lookups by city and state, by coordinates or by zip code, each returning a store
 * locator response, and a call that changes the chosen store.
 */
using System.Threading.Tasks;
using DrariNo.Models.Store;

namespace DrariNo.Services.Api.Store
{
	public interface IStoreService
	{
		/// <summary>
		/// Omitted arguments default to a radius of 25, a start record of 0, 25 records per page
		/// and a total of 20; state may be left null.
		/// </summary>
		Task<StoreLocatorResponse> StoreLocatorCityStateAsync(string city, string state = null, int radius = 25, int startRecord = 0, int recordsPerPage = 25, int totalStoresRecord = 20);
		Task<StoreLocatorResponse> StoreLocatorLatLonAsync(double latitude, double longitude, int radius = 25, int startRecord = 0, int recordsPerPage = 25, int totalStoresRecord = 20);
		Task<StoreLocatorResponse> StoreLocatorZipAsync(string zip, int radius = 25, int startRecord = 0, int recordsPerPage = 25, int totalStoresRecord = 20);
		Task<object> UpdateStore(string newStoreId);
	}
}
