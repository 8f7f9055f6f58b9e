using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;
using DrariNo.Localization;
using DrariNo.Models.Messages;
using DrariNo.Services.Device;

namespace DrariNo.Views.Lists;

/// <summary>
/// What a page shows over its content while the device is offline: the no-internet heading and
/// the line under it. It shows itself: hidden while IConnectivityService reports a connection, and
/// shown or hidden again on DeviceDisconnectedMessage / DeviceConnectedMessage.
/// </summary>
public class OfflineContent : ContentView
{
    public OfflineContent()
    {
        BackgroundColor = Colors.White;
        IsVisible = Ioc.Default.GetService<IConnectivityService>() is { IsConnected: false };
        WeakReferenceMessenger.Default.Register<OfflineContent, DeviceDisconnectedMessage>(this, (view, _) => view.IsVisible = true);
        WeakReferenceMessenger.Default.Register<OfflineContent, DeviceConnectedMessage>(this, (view, _) => view.IsVisible = false);

        Content = new VerticalStackLayout
        {
            Spacing = 10,
            VerticalOptions = LayoutOptions.Center,
            Children =
            {
                new Label { AutomationId = "lblOfflineHeader", Text = AppResources.NoInternetHeader, FontAttributes = FontAttributes.Bold, FontSize = 18, HorizontalTextAlignment = TextAlignment.Center },
                new Label { AutomationId = "lblOfflineSubheader", Text = AppResources.NoInternetSubheader, HorizontalTextAlignment = TextAlignment.Center }
            }
        };
    }
}
