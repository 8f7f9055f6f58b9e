/*
 * Declares asynchronous product lookups, each returning a list of product results: two without
 * arguments and one driven by search criteria.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DrariNo.Models.Lists;
using DrariNo.Models.Lists.ProductDetails;

namespace DrariNo.Services.Api.Recommendations
{
	public interface IRecommendationsService
	{
		Task<List<ProductResult>> GetMyDeals();
		Task<List<ProductResult>> GetMyUsuals();
		Task<List<ProductResult>> GetProductDetailsAsync(SearchCriteria searchCriteria);
	}
}
