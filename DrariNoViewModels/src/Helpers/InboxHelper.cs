/*
 * Thin wrappers around the inbox message manager resolved from the global Ioc container on each
 * call. Reading returns messages only when the manager exists and reports a count above zero,
 * falling back to an empty array; marking as read is skipped if no manager resolves. Exceptions in
 * both are tracked and not rethrown.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Models.MobilePush;
using DrariNo.Services.Data;
using DrariNo.ViewModels;

namespace DrariNo.ViewModels.Helpers;

public static class InboxHelper
{
    public static IEnumerable<InboxNotification> RefreshMessage(string customerMemberId)
    {
        try
        {
            var inboxMessageManager = Ioc.Default.GetService<IInboxMessageManager>();

            // The count check avoids fetching messages for the member when the inbox is empty.
            if (inboxMessageManager is not null && inboxMessageManager.GetMessageCount() > 0)
            {
                return inboxMessageManager.GetMessages(customerMemberId);
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }

        return Array.Empty<InboxNotification>();
    }

    public static void MarkMessageAsRead(InboxNotification notification)
    {
        try
        {
            var inboxMessageManager = Ioc.Default.GetService<IInboxMessageManager>();

            // A null manager makes this a silent no-op.
            inboxMessageManager?.MarkMessageAsRead(notification);

        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }
}
