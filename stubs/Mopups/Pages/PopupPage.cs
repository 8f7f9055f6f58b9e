// Stand-in for the Mopups package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;
using Mopups.Animations;
using Mopups.Interfaces;
using Mopups.Services;

namespace Mopups.Pages;

/// <summary>
/// A page shown over the app through MopupService rather than the navigation stack.
/// </summary>
public class PopupPage : ContentPage
{
    public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
        BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

    public static readonly BindableProperty AnimationProperty =
        BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage),
            defaultValueCreator: _ => new ScaleAnimation());

    /// <summary>Closes the popup when the shade around its content is tapped.</summary>
    public bool CloseWhenBackgroundIsClicked
    {
        get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
        set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
    }

    public IPopupAnimation Animation
    {
        get => (IPopupAnimation)GetValue(AnimationProperty);
        set => SetValue(AnimationProperty, value);
    }

    public event EventHandler? BackgroundClicked;

    /// <summary>
    /// Called for a tap on the background. Returning true closes the popup; by default it closes
    /// when CloseWhenBackgroundIsClicked is set.
    /// </summary>
    protected virtual bool OnBackgroundClicked() => CloseWhenBackgroundIsClicked;

    /// <summary>
    /// Returning false lets the back press close this popup (MopupService does it); a page that
    /// returns true keeps itself open.
    /// </summary>
    protected override bool OnBackButtonPressed() => false;

    /// <summary>
    /// What the host calls when the background of this popup is tapped: raises BackgroundClicked
    /// and closes the popup when OnBackgroundClicked says so.
    /// </summary>
    public async Task SendBackgroundClick()
    {
        BackgroundClicked?.Invoke(this, EventArgs.Empty);
        if (OnBackgroundClicked() && MopupService.Instance.PopupStack.Contains(this))
        {
            await MopupService.Instance.RemovePageAsync(this);
        }
    }
}
