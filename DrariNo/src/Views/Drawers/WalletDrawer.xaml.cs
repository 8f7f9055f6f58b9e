/*
 * Shows wallet details from a view model taken from the shared service container, and turns that
 * view model's toast events into toasts drawn inside the Container element. Toast handlers are
 * attached only while the drawer is expanded: a change of the expanded value refreshes the view
 * model and then binds or unbinds them, and Dispose unbinds them. Automation ids for the named
 * child controls are derived once from the drawer's own AutomationId. Promo navigation arrives as
 * a messenger message rather than as an event.
 */
using DrariNo.Controls.Toast;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Drawers;
using DrariNo.ViewModels.Messages;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;

namespace DrariNo.Views.Drawers;

public partial class WalletDrawer : ContentView
{
    /// <summary>
    /// Makes the automation id setup run once, so only the first AutomationId change prefixes the
    /// child ids and later changes leave them as they are.
    /// </summary>
    private bool _isConfigured;

    private readonly ToastManager _toastManager;
    private readonly WalletDrawerViewModel _viewModel;

    public WalletDrawer()
    {
        InitializeComponent();

        // The same instance serves as the binding context and as the source of the toast events
        // handled below.
        BindingContext = _viewModel = Ioc.Default.GetService<WalletDrawerViewModel>()!;

        // Container comes from the layout, so this must follow InitializeComponent.
        _toastManager = new ToastManager(Container);

        // Receives messages from the ViewModel
        // and passes them to the self navigation action.
        if (!WeakReferenceMessenger.Default.IsRegistered<NavigateWalletPromoActionMessage>(this))
        {
            WeakReferenceMessenger.Default.Register<NavigateWalletPromoActionMessage>(this, OnNavigateWalletPromoAction);
        }
    }

    public void BindEvents()
    {
        // Removing first means repeated calls, such as two expansions in a row, still leave one
        // subscription per event, so a toast is not shown twice.
        UnbindEvents();

        if (_viewModel is not null)
        {
            _viewModel.ToastRequested += OnToastRequested;
            _viewModel.ToastCleared += OnToastCleared;
        }
    }

    public void UnbindEvents()
    {
        if (_viewModel is not null)
        {
            // Removing a handler that was never added does nothing, so this is harmless before any
            // bind.
            _viewModel.ToastRequested -= OnToastRequested;
            _viewModel.ToastCleared -= OnToastCleared;
        }
    }

    protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (propertyName == nameof(AutomationId) && !_isConfigured)
        {
            _isConfigured = true;
            // For example, an AutomationId of "Wallet" gives "Wallet_lblWalletTitle" for the title
            // label.
            var prefix = $"{AutomationId}_";

            // Set AutomationId for specific controls that need automation support
            lblWalletTitle.AutomationId = prefix + nameof(lblWalletTitle);
            stkSpacer.AutomationId = prefix + nameof(stkSpacer);
            lblBarcodeHelp.AutomationId = prefix + nameof(lblBarcodeHelp);
            barMemberId.AutomationId = prefix + nameof(barMemberId);
            lblMemberId.AutomationId = prefix + nameof(lblMemberId);
            lblRewardsPointsTitle.AutomationId = prefix + nameof(lblRewardsPointsTitle);
            lblRewardsPointsValue.AutomationId = prefix + nameof(lblRewardsPointsValue);
            lblClippedSavingsTitle.AutomationId = prefix + nameof(lblClippedSavingsTitle);
            lblClippedSavingsHelp.AutomationId = prefix + nameof(lblClippedSavingsHelp);
            lblClippedSavingsView.AutomationId = prefix + nameof(lblClippedSavingsView);
            lblPercentBackOfferTitle.AutomationId = prefix + nameof(lblPercentBackOfferTitle);
            lblPercentBackOfferBody.AutomationId = prefix + nameof(lblPercentBackOfferBody);
            lblSelectBonus.AutomationId = prefix + nameof(lblSelectBonus);
            Container.AutomationId = prefix + nameof(Container);
        }
    }

    private static void OnExpandedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // A null new value fails this pattern, so neither the refresh nor the handler change runs.
        if ((bool?)newValue is bool isExpanded)
        {
            if (bindable is WalletDrawer drawer)
            {
                // The view model is refreshed on both expand and collapse, before the toast
                // handlers are changed.
                drawer._viewModel?.Update();

                if (isExpanded is true)
                    drawer.BindEvents();
                else
                    drawer.UnbindEvents();
            }
        }
    }

    /// <summary>
    /// How long the toast stays up comes from the event arguments.
    /// </summary>
    private void OnToastRequested(object? sender, ShowToastEventArgs e)
        => _toastManager?.ShowToast(e, e.SecondsToDisplay);

    /// <summary>
    /// The drawer's tabs: 0 is the summary, any other index the percent-back offers.
    /// </summary>
    public int SelectedTabIndex
    {
        // Any display state other than the offers reads as tab 0, so the getter only returns 0 or
        // 1.
        get => _viewModel?.DisplayState == WalletDisplayStates.MoneyBackOffers ? 1 : 0;
        set
        {
            if (value == 0)
                _viewModel?.ShowSummaryCommand.Execute(null);
            else
                _viewModel?.ShowMoneyBackOffersCommand.Execute(null);
        }
    }

    /// <summary>
    /// Called when the page holding the drawer goes away: toasts stop until it is expanded again.
    /// </summary>
    public void Dispose() => UnbindEvents();

    /// <summary>
    /// Only persistent toasts are removed; the event arguments are not used.
    /// </summary>
    private void OnToastCleared(object? sender, ClearToastEventArgs e)
        => _toastManager?.ClearPersistentToasts();

    public bool IsExpanded // Sync with drawer IsExpanded
    {
        // Stored as a bindable value, so it can be bound to the drawer's own expanded state.
        get { return (bool)GetValue(IsExpandedProperty); }
        set { SetValue(IsExpandedProperty, value); }
    }
}
