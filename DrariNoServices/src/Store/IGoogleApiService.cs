/*
 * Declares an asynchronous place autocomplete lookup for text, with the maps key passed on each
 * call.
 */
using DrariNo.Models.Store;
using System.Threading.Tasks;

namespace DrariNo.Services.Store
{
	public interface IGoogleApiService
	{
		Task<GooglePlaceAutoCompleteResult> GetSuggestions(string text, string _googleMapsKey);
	}
}
