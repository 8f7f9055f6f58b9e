/*
 * Exposes customer, device and banner values shared across the app, along with helpers to check
 * connectivity, track events and show a logging toast.
 */
using DrariNo.Models.Customers;

namespace DrariNo.Services.Configuration
{
	/// <summary>
	/// Global service allows common attributes to be referenced.
	/// </summary>
	public interface ISharedService
	{
		Customer Customer { get; }
		string CustomerMemberId { get; }
		string CustomerStoreId { get; }
		string CustomerCRCNumber { get; }
		string GoogleAdId { get; }
		string CouponQRCode { get; }
		string DeviceID { get; }
		string UserDeviceID { get; }
		string ApplicationID { get; }
		bool IsAlcoholPromoEligible { get; }
		int CurrentBanner { get; }
		string BannerID { get; }
		int AppVersion { get; }
		/// <summary>
		/// This is the only property here with a setter; the other values change only through the
		/// two setter methods below or the implementation.
		/// </summary>
		string JALVIRIORoutEnv { get; set; }
		void SetPersonalizedPromos(string value);
		void SetRewardsHash(string rewardsHash);

		bool DoIHaveInternet();

		void TrackEvent(string evnt);

		void AppLoggingToast(string val);
	}
}
