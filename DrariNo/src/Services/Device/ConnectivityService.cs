using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Networking;
using DrariNo.Models.Messages;

namespace DrariNo.Services.Device;

/// <summary>
/// Whether the device reaches the internet, from MAUI Essentials' Connectivity. When that changes,
/// the Connected or Disconnected event is raised and DeviceConnectedMessage or
/// DeviceDisconnectedMessage is sent on WeakReferenceMessenger.Default (every view model listens).
/// </summary>
public class ConnectivityService : IConnectivityService
{
    private readonly IConnectivity _connectivity;
    private bool _wasConnected;

    public ConnectivityService() : this(Connectivity.Current)
    {
    }

    public ConnectivityService(IConnectivity connectivity)
    {
        _connectivity = connectivity;
        _wasConnected = IsConnected;
        _connectivity.ConnectivityChanged += OnConnectivityChanged;
    }

    public bool IsConnected => _connectivity.NetworkAccess == NetworkAccess.Internet;

    public bool IsOfflinePopupShown { get; set; }

    public event EventHandler Connected;

    public event EventHandler Disconnected;

    private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
    {
        var isConnected = e.NetworkAccess == NetworkAccess.Internet;
        // A change of profile (wifi to cellular) with the internet still there is not news.
        if (isConnected == _wasConnected)
        {
            return;
        }

        _wasConnected = isConnected;
        if (isConnected)
        {
            Connected?.Invoke(this, EventArgs.Empty);
            WeakReferenceMessenger.Default.Send(new DeviceConnectedMessage());
        }
        else
        {
            Disconnected?.Invoke(this, EventArgs.Empty);
            WeakReferenceMessenger.Default.Send(new DeviceDisconnectedMessage());
        }
    }
}
