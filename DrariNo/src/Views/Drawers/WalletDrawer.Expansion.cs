/*
 * Opens the wallet drawer when a navigation message names the wallet pages, by setting the
 * bindable IsExpanded property, whose changes are passed to OnExpandedChanged.
 */
using Microsoft.Maui.Controls;
using DrariNo.ViewModels.Messages;

namespace DrariNo.Views.Drawers;

public partial class WalletDrawer
{
    #region Messaging

    private void OnNavigateWalletPromoAction(object recipient, NavigateWalletPromoActionMessage message)
    {
        if (!string.IsNullOrEmpty(message.Value))
        {
            // Only this exact value expands the drawer; other values are ignored, and nothing here
            // collapses it.
            if (message.Value == "WalletPages")
            {
                IsExpanded = true;
            }
        }
    }

    #endregion

    #region When Expanded

    /// <summary>
    /// The two-way default pushes expansion set by the message back to a bound source.
    /// </summary>
    public static readonly BindableProperty IsExpandedProperty =
        BindableProperty.Create(
            propertyName: nameof(IsExpanded),
            returnType: typeof(bool),
            declaringType: typeof(WalletDrawer),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnExpandedChanged);

    #endregion When Expanded
}
