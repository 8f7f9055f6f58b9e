/*
 * Declares the account flows (login, logout, profile and password edits, account deletion, social
 * account linking) together with token and member identifier access.
 */
using System.Threading.Tasks;
using DrariNo.Services.Azure.Models;
using Microsoft.Identity.Client;
using System.Security.Claims;

namespace DrariNo.Services.Azure
{
	public interface IIdentityService
	{
		Task LogoutAsync();
		Task<string> LoginAsync();
		Task EditProfileAsync();
		Task EditLoginProfileAsync();
		Task ChangePasswordAsync();
		Task<bool> DeleteAccountAsync();
		Task LinkUnlinkSocialAccountsAsync();
		/// <summary>
		/// Both arguments are optional: the options default to null and isFromRestService defaults
		/// to true.
		/// </summary>
		Task<AuthenticationResult> GetAccessToken(AccessTokenRequestOptions tokenRequestOptions = null, bool isFromRestService = true);
		Task<bool> IsTokenCached();
		/// <summary>
		/// Reads the member ID synchronously from a given claims principal, while GetMemberId below
		/// gets it asynchronously without one.
		/// </summary>
		string GetMemberID(ClaimsPrincipal claimsPrincipal);
		Task<string> GetMemberId();
	}
}
