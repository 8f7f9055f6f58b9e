// Stand-in for the Mopups package, which the registry here does not serve: only the members DrariNo uses.
using Mopups.Pages;

namespace Mopups.Interfaces;

/// <summary>The stack of popup pages shown over the app, the last one on top.</summary>
public interface IPopupNavigation
{
    IReadOnlyList<PopupPage> PopupStack { get; }

    Task PushAsync(PopupPage page, bool animate = true);

    Task PopAsync(bool animate = true);

    Task PopAllAsync(bool animate = true);

    Task RemovePageAsync(PopupPage page, bool animate = true);
}
