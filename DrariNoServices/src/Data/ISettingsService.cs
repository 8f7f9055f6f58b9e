using System;

namespace DrariNo.Services.Data
{
	/// <summary>
	/// Defines a service that access app settings (persisted on device).
	/// </summary>
	public interface ISettingsService
	{
		string UserId { get; set; }
		int LoginAttempts { get; set; }
		string UserName { get; set; }
		string DisplayName { get; set; }
		string FirstName { get; set; }
		string LastName { get; set; }
		string Email { get; set; }
		string Phone { get; set; }
		string UserGuid { get; set; }
		/// <summary>
		/// Gets a value indicating whether the user is logged in.
		/// </summary>
		/// <value><c>true</c> if this instance is logged in; otherwise, <c>false</c>.</value>
		bool IsLoggedIn { get; }
		string TenantId { get; set; }
		string AADUserGuid { get; set; }
		string JALVIRIOMemberId { get; set; }
		string CRCNumber { get; set; }
		bool AlcoholOptInStatus { get; set; }
		string WalletId { get; set; }
		/// <summary>
		/// Kept as a string rather than a DateTime, so parse it before comparing or sorting.
		/// </summary>
		string CreatedDateTime { get; set; }
		string UserStoreId { get; set; }
		/// <summary>
		/// A Guid? rather than a string, unlike the other ids here.
		/// </summary>
		Guid? ActiveShoppingListId { get; set; }
	}
}
