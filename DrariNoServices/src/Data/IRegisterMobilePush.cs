using DrariNo.Models.Customers;

namespace DrariNo.Services.Data
{
	/// <summary>
	/// Interface for RegisterMobilePush, this handles registering mobile push
	/// </summary>
	public interface IRegisterMobilePush
	{
		/// <summary>
		/// Set Subscriber Attributes on mobile push registration
		/// </summary>
		/// <param name="crcdId">CRC identifier.</param>
		/// <param name="optIn">Opt in.</param>
		void SetAttributes(string crcdId, bool optIn);

		/// <summary>
		/// Updates the subscriber key.
		/// </summary>
		/// <param name="id">Identifier.</param>
		void UpdateSubscriberKey(string id);

		/// <summary>
		/// Updates the CRC id.
		/// </summary>
		/// <param name="id">Identifier.</param>
		void UpdateCRCID(string id);

		/// <summary>
		/// Updates the notification option.
		/// </summary>
		void UpdateNotificationOption(bool optIn);
	}
}
