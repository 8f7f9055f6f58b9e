// Stand-in for the Mopups package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;
using Mopups.Pages;

namespace Mopups.Interfaces;

/// <summary>How a popup page is brought in and taken out.</summary>
public interface IPopupAnimation
{
    Task Appearing(View? content, PopupPage page);

    Task Disappearing(View? content, PopupPage page);
}
