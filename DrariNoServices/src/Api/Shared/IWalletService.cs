/*
 * Declares an asynchronous lookup of the wallet balance as a whole number.
 */
using System.Threading.Tasks;
namespace DrariNo.Services.Api.Shared
{
	public interface IWalletService
	{
		Task<int> GetWalletBalance();
	}
}
