/*
 * Shows the current customer member's inbox notifications and opens their links. Each time the
 * page appears, the list is cleared and refilled from InboxHelper using the shared customer member
 * id. IsBusy guards the refill so that an overlapping refresh is skipped. Analytics events are
 * sent when the view model is built and on every refresh. Selecting a message marks it read and,
 * if it has an action URL, routes that link on the main thread.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Models.MobilePush;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Helpers;

namespace DrariNo.ViewModels.NotificationHistory;

public partial class NotificationHistoryViewModel : ViewModelBase
{
    private readonly IDeviceService _deviceService;
    private readonly ISharedService _sharedService;

    public ObservableCollection<InboxNotification> Messages { get; } = new ObservableCollection<InboxNotification>();

    public NotificationHistoryViewModel(INavigationService navigationService, IConfigurationService configurationService, IDynatraceService dynatraceService, IDeviceService deviceService, ISharedService sharedService)
        : base(navigationService, configurationService, dynatraceService)
    {
        FirebaseExtensions.SendInboxOpenAnalytics(this);
        _deviceService = deviceService;
        _sharedService = sharedService;
    }

    protected override void OnAppearingInternal()
    {
        base.OnAppearingInternal();

        GetMessages();
    }

    public void GetAllNotificationsAsync()
    {
        FirebaseExtensions.SendInboxDetailAnalytics(this);

        try
        {
            // When a refresh is already running this call returns without reloading, and the list
            // keeps whatever it held at that moment.
            if (!IsBusy)
            {
                IsBusy = true;

                Messages.Clear();
                // Messages come from InboxHelper keyed by the shared CustomerMemberId, replacing
                // everything that was cleared on the line above.
                Messages.AddRange(InboxHelper.RefreshMessage(_sharedService.CustomerMemberId));

                IsBusy = false;
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    private void GetMessages()
    {
        // Clearing here empties the list even when the following refresh is skipped because IsBusy
        // is set.
        Messages.Clear();

        GetAllNotificationsAsync();
    }

    [RelayCommand]
    private async Task MessageSelected(InboxNotification message)
    {
        // The message is marked read before routing, so it counts as read even when it has no
        // action URL.
        InboxHelper.MarkMessageAsRead(message);

        // A null or empty ActionUrl leaves the message marked read and does nothing more.
        if (!string.IsNullOrEmpty(message.ActionUrl))
            await _deviceService.RunOnMainThread(async () =>
            {
                await DeepLinkRouter.RouteLink(message.ActionUrl);
            });
    }
}
