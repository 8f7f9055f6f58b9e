// Stand-in for the Mopups package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;
using Mopups.Interfaces;
using Mopups.Pages;

namespace Mopups.Services;

/// <summary>
/// Keeps the popup pages shown over the app, the last one pushed on top. A pushed page appears
/// (its Appearing event runs) and a removed one disappears. The host shows the top popup, if any,
/// above the current page, and sends it the back press through HandleBackButtonAsync
/// (((MopupService)MopupService.Instance).HandleBackButtonAsync()).
/// </summary>
public class MopupService : IPopupNavigation
{
    static readonly Lazy<MopupService> _instance = new(() => new MopupService());

    readonly List<PopupPage> _stack = new();
    readonly HashSet<PopupPage> _parentSetHere = new();

    public static IPopupNavigation Instance => _instance.Value;

    public IReadOnlyList<PopupPage> PopupStack => _stack.AsReadOnly();

    public async Task PushAsync(PopupPage page, bool animate = true)
    {
        ArgumentNullException.ThrowIfNull(page);
        if (_stack.Contains(page))
        {
            throw new InvalidOperationException("This popup page is already shown.");
        }

        // Like any page on screen, the popup finds the app's resources through its parent.
        if (page.Parent is null && Application.Current is { } app)
        {
            page.Parent = app.Windows.FirstOrDefault()?.Page ?? (Element)app;
            _parentSetHere.Add(page);
        }

        _stack.Add(page);
        page.SendAppearing();
        if (animate)
        {
            await page.Animation.Appearing(page.Content, page);
        }
    }

    public Task PopAsync(bool animate = true)
    {
        if (_stack.Count == 0)
        {
            throw new InvalidOperationException("There is no popup page to pop.");
        }

        return RemovePageAsync(_stack[^1], animate);
    }

    public async Task PopAllAsync(bool animate = true)
    {
        while (_stack.Count > 0)
        {
            await RemovePageAsync(_stack[^1], animate);
        }
    }

    public async Task RemovePageAsync(PopupPage page, bool animate = true)
    {
        ArgumentNullException.ThrowIfNull(page);
        if (!_stack.Contains(page))
        {
            throw new InvalidOperationException("This popup page is not shown.");
        }

        if (animate)
        {
            await page.Animation.Disappearing(page.Content, page);
        }

        _stack.Remove(page);
        page.SendDisappearing();
        if (_parentSetHere.Remove(page))
        {
            page.Parent = null;
        }
    }

    /// <summary>
    /// Sends the back press to the top popup. Unless the popup keeps it (OnBackButtonPressed
    /// returns true), the popup is closed. Returns false when no popup is shown, so the press
    /// goes on to the app's pages.
    /// </summary>
    public async Task<bool> HandleBackButtonAsync()
    {
        if (_stack.Count == 0)
        {
            return false;
        }

        var top = _stack[^1];
        if (!top.SendBackButtonPressed())
        {
            await RemovePageAsync(top);
        }
        return true;
    }
}
