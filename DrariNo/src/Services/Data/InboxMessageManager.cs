#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DrariNo.Models.MobilePush;
using MarketingCloud;

namespace DrariNo.Services.Data
{
    /// <summary>
    /// The member's marketing inbox, kept by the Marketing Cloud SDK for the registered contact
    /// (the subscriber key, see RegisterMobilePush). The count is of the messages the inbox holds,
    /// read or not; deleted and expired messages are gone from both.
    /// </summary>
    public class InboxMessageManager : IInboxMessageManager
    {
        /// <summary>Which SDK message each notification handed out stands for.</summary>
        readonly ConditionalWeakTable<InboxNotification, string> _ids = new();

        static global::MarketingCloud.InboxMessageManager Inbox => MarketingCloudSdk.Instance.InboxMessageManager;

        /// <summary>
        /// The messages of the member's inbox, newest first. The member is the registered contact:
        /// a member id other than the registered one becomes the contact key first.
        /// </summary>
        public List<InboxNotification> GetMessages(string customerMemberId)
        {
            if (!string.IsNullOrWhiteSpace(customerMemberId))
            {
                MarketingCloudSdk.Instance.RegistrationManager.SetContactKey(customerMemberId);
            }

            return Inbox.Messages.Select(message =>
            {
                var notification = new InboxNotification
                {
                    Subject = message.Subject,
                    Title = message.Title,
                    Description = message.Alert,
                    MediaUrl = message.MediaUrl,
                    ActionUrl = message.Url,
                    ReceivedDate = message.SendDateUtc.ToLocalTime(),
                    EndDate = message.EndDateUtc?.ToLocalTime(),
                };
                _ids.AddOrUpdate(notification, message.Id);
                return notification;
            }).ToList();
        }

        public void MarkAllMessagesDeleted() => Inbox.DeleteAllMessages();

        public int GetMessageCount() => Inbox.MessageCount;

        /// <summary>The number of messages not read yet (what a badge would show).</summary>
        public int GetUnreadMessageCount() => Inbox.UnreadMessageCount;

        /// <summary>
        /// Marks the message read. A notification this manager did not hand out is matched on its
        /// subject, title and action URL; one that matches nothing is left alone.
        /// </summary>
        public void MarkMessageAsRead(InboxNotification notifcation)
        {
            if (notifcation is null)
            {
                return;
            }

            var id = _ids.TryGetValue(notifcation, out var known)
                ? known
                : Inbox.Messages.FirstOrDefault(message => message.Subject == notifcation.Subject
                    && message.Title == notifcation.Title && message.Url == notifcation.ActionUrl)?.Id;
            if (id is not null)
            {
                Inbox.SetMessageRead(id);
            }
        }
    }
}
