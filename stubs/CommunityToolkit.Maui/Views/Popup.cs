// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Views;

/// <summary>
/// Content shown above a page until it is closed. ShowPopupAsync shows it on a modal page and
/// returns the result that CloseAsync is given.
/// </summary>
public class Popup : ContentView
{
    TaskCompletionSource<object?>? _closed;

    /// <summary>The size the popup asks for; it becomes the width and height requests.</summary>
    public Size Size
    {
        get => new(WidthRequest, HeightRequest);
        set
        {
            WidthRequest = value.Width;
            HeightRequest = value.Height;
        }
    }

    public event EventHandler<PopupClosedEventArgs>? Closed;

    /// <summary>The modal page that shows this popup while it is open, and where it was pushed.</summary>
    internal ContentPage? Host { get; set; }

    internal INavigation? HostNavigation { get; set; }

    internal Task<object?> WaitForCloseAsync()
    {
        _closed = new TaskCompletionSource<object?>();
        return _closed.Task;
    }

    /// <summary>Closes the popup, removing its page, and hands result to whoever awaits it.</summary>
    public async Task CloseAsync(object? result = null, CancellationToken token = default)
    {
        var host = Host;
        var navigation = HostNavigation;
        Host = null;
        HostNavigation = null;
        if (host is not null && navigation is not null)
        {
            if (navigation.ModalStack.Count > 0 && navigation.ModalStack[^1] == host)
            {
                await navigation.PopModalAsync(false);
            }

            host.Content = null;
        }

        Closed?.Invoke(this, new PopupClosedEventArgs(result));
        _closed?.TrySetResult(result);
        _closed = null;
    }
}

public class PopupClosedEventArgs(object? result) : EventArgs
{
    public object? Result { get; } = result;
}
