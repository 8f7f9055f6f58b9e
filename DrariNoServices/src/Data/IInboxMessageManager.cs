using System.Collections.Generic;
using DrariNo.Models.MobilePush;

namespace DrariNo.Services.Data
{
	/// <summary>
	/// InboxMessageManager, interface to retrieve Inbox messages
	/// </summary>
	public interface IInboxMessageManager
	{
		/// <summary>
		/// Get Messages from Mobile Push Inbox for a given customer.
		/// </summary>
		/// <param name="customerMemberId">Customer member identifier.</param>
		/// <returns>The messages.</returns>
		List<InboxNotification> GetMessages(string customerMemberId);

		/// <summary>
		/// Marks all messages as deleted.
		/// </summary>
		void MarkAllMessagesDeleted();

		/// <summary>
		/// Gets the message count.
		/// </summary>
		/// <returns>The message count.</returns>
		int GetMessageCount();

		/// <summary>
		/// Marks the message as read.
		/// </summary>
		/// <param name="notifcation">Notifcation.</param>
		void MarkMessageAsRead(InboxNotification notifcation);
	}
}
