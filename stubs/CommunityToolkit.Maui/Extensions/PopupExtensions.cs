// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Extensions;

public static class PopupExtensions
{
    /// <summary>
    /// Shows popup on a modal page pushed over page and waits until it is closed; gives back the
    /// result passed to Popup.CloseAsync.
    /// </summary>
    public static async Task<object?> ShowPopupAsync(this Page page, Popup popup, CancellationToken token = default)
    {
        var closed = popup.WaitForCloseAsync();
        var host = new ContentPage { Content = popup, BackgroundColor = Microsoft.Maui.Graphics.Colors.Transparent };
        popup.Host = host;
        popup.HostNavigation = page.Navigation;
        await page.Navigation.PushModalAsync(host, false);
        using (token.Register(() => _ = popup.CloseAsync()))
        {
            return await closed;
        }
    }
}
