/*
 * Code-behind for a reusable list item that shows a product offer and exposes its actions (add,
 * increase, decrease, delete, note, detail, quantity tap) as bindable command properties for a
 * parent page or view model to fill. Once the host assigns an AutomationId, the item derives
 * AutomationIds for its named children from it, so each part of each item can be addressed on its
 * own. A Quantity change on the embedded adjuster is forwarded to QuantityAdjustedCommand. A
 * one-shot timer hides the adjuster grid on the main thread when it elapses. On Unloaded the item
 * detaches its event handlers.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using DrariNo.ViewModels.Lists.Support;
using System;
using System.ComponentModel;
using System.Linq;
using System.Timers;

namespace DrariNo.Controls.ListItems
{
    public partial class PickedForYouListItem : ContentView
    {
        /// <summary>
        /// Set on the first AutomationId change so child ids are derived only once; a later
        /// AutomationId change leaves the children with ids built from the first prefix.
        /// </summary>
        bool _isConfigured = false;
        /// <summary>
        /// One-shot timer whose Elapsed handler hides grdQuantityAdjuster; it is created and
        /// configured once per item in the constructor.
        /// </summary>
        private readonly System.Timers.Timer _timer;

        public PickedForYouListItem()
        {
            InitializeComponent();

            _timer = new System.Timers.Timer(3000); // 3 seconds delay
            _timer.Elapsed += OnTimerElapsed;
            _timer.AutoReset = false; // Only run once

            // Both subscriptions are removed again in DisposeElements when the view unloads.
            PropertyChanged += OnPropertyChanged;
            Unloaded += OnUnloaded;
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, and MAUI views may only
            // be changed on the UI thread, so the visibility change is posted to the main thread.
            // The returned task is not awaited, so the handler returns before the grid is hidden.
            MainThread.InvokeOnMainThreadAsync(() =>
            {
                grdQuantityAdjuster.IsVisible = false;
            });
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the first AutomationId assignment is acted on; any other property change, and
            // any later AutomationId change, is ignored.
            if (e.PropertyName == "AutomationId" && !_isConfigured)
            {
                _isConfigured = true;
                // Example: an item whose AutomationId is "row2" gives its promo price label
                // "row2_lblPromoPrice" and its adjuster grid "row2_grdQuantityAdjuster". If the
                // first value set is null, the prefix is just "_".
                var prefix = this.AutomationId + "_";
                imgPickedForYouItemImage.AutomationId = $"{prefix}imgPickedForYouItemImage";
                lblPromoPrice.AutomationId = $"{prefix}lblPromoPrice";
                lblRegularPrice.AutomationId = $"{prefix}lblRegularPrice";
                imgIconFill.AutomationId = $"{prefix}imgIconFill";
                lblOfferText.AutomationId = $"{prefix}lblOfferText";
                lblProductNameWithSizeDesc.AutomationId = $"{prefix}lblProductNameWithSizeDesc";
                btnAddProductToShoppingList.AutomationId = $"{prefix}btnAddProductToShoppingList";
                lblQuantity.AutomationId = $"{prefix}lblQuantity";
                grdQuantityAdjuster.AutomationId = $"{prefix}grdQuantityAdjuster";
                lclQuantityAdjuster.AutomationId = $"{prefix}lclQuantityAdjuster";
            }
        }

        private void OnUnloaded(object sender, EventArgs e)
        {
            // Clean up resources when the view is unloaded
            DisposeElements();
        }

        private void OnQuantityAdjusterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the adjuster's Quantity property is forwarded, with a null
            // parameter. The command must be bound and report CanExecute(null) as true; otherwise
            // the change passes without any action.
            if (e.PropertyName == "Quantity" && QuantityAdjustedCommand != null && QuantityAdjustedCommand.CanExecute(null))
            {
                QuantityAdjustedCommand.Execute(null);
            }
        }

        /// <summary>
        /// Removing a handler that was never added is a no-op for C# events, so this does not throw
        /// whatever subscriptions currently exist.
        /// </summary>
        private void DisposeElements()
        {
            // Unsubscribe from events if needed
            lclQuantityAdjuster.PropertyChanged -= OnQuantityAdjusterPropertyChanged;
            this.PropertyChanged -= OnPropertyChanged;
            // Detaching the Unloaded handler as well means a second unload of the same instance
            // does not run this cleanup again.
            Unloaded -= OnUnloaded;
        }

        /// <summary>
        /// Every bindable property below is declared TwoWay, so a value set on the control flows
        /// back to its bound source. Command properties default to null until the host binds them.
        /// </summary>
        public static readonly BindableProperty AddProductCommandProperty =
          BindableProperty.Create(nameof(AddProductCommand), typeof(IRelayCommand), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        public IRelayCommand AddProductCommand
        {
            get => (IRelayCommand)GetValue(AddProductCommandProperty);
            set => SetValue(AddProductCommandProperty, value);
        }

        public static readonly BindableProperty AddProductCommandParameterProperty =
              BindableProperty.Create(nameof(AddProductCommandParameter), typeof(object), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Parameter paired with AddProductCommand; it defaults to null.
        /// </summary>
        public object AddProductCommandParameter
        {
            get => GetValue(AddProductCommandParameterProperty);
            set => SetValue(AddProductCommandParameterProperty, value);
        }

        public static readonly BindableProperty IncreaseProductCountCommandProperty =
    BindableProperty.Create(nameof(IncreaseProductCountCommand), typeof(IRelayCommand), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        public IRelayCommand IncreaseProductCountCommand
        {
            get => (IRelayCommand)GetValue(IncreaseProductCountCommandProperty);
            set => SetValue(IncreaseProductCountCommandProperty, value);
        }

        public static readonly BindableProperty DecreaseProductCountCommandProperty =
            BindableProperty.Create(nameof(DecreaseProductCountCommand), typeof(IRelayCommand), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        public IRelayCommand DecreaseProductCountCommand
        {
            get => (IRelayCommand)GetValue(DecreaseProductCountCommandProperty);
            set => SetValue(DecreaseProductCountCommandProperty, value);
        }

        public static readonly BindableProperty DeleteProductCommandProperty =
          BindableProperty.Create(nameof(DeleteProductCommand), typeof(IRelayCommand), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        public IRelayCommand DeleteProductCommand
        {
            get => (IRelayCommand)GetValue(DeleteProductCommandProperty);
            set => SetValue(DeleteProductCommandProperty, value);
        }

        public static readonly BindableProperty QuantityTappedCommandProperty =
            BindableProperty.Create(nameof(QuantityTappedCommand), typeof(IRelayCommand), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        public IRelayCommand QuantityTappedCommand
        {
            get => (IRelayCommand)GetValue(QuantityTappedCommandProperty);
            set => SetValue(QuantityTappedCommandProperty, value);
        }

        public static readonly BindableProperty IsQuantityAdjusterVisibleProperty =
          BindableProperty.Create(nameof(IsQuantityAdjusterVisible), typeof(bool), typeof(PickedForYouListItem), false, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to false until the host sets or binds it.
        /// </summary>
        public bool IsQuantityAdjusterVisible
        {
            get => (bool)GetValue(IsQuantityAdjusterVisibleProperty);
            set => SetValue(IsQuantityAdjusterVisibleProperty, value);
        }

        public static readonly BindableProperty QuantityAdjustedCommandProperty =
             BindableProperty.Create(nameof(QuantityAdjustedCommand), typeof(IRelayCommand), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Invoked by OnQuantityAdjusterPropertyChanged with a null parameter whenever the
        /// adjuster's Quantity changes and the command can execute.
        /// </summary>
        public IRelayCommand QuantityAdjustedCommand
        {
            get => (IRelayCommand)GetValue(QuantityAdjustedCommandProperty);
            set => SetValue(QuantityAdjustedCommandProperty, value);
        }

        public static readonly BindableProperty DetailCommandProperty =
           BindableProperty.Create(nameof(DetailCommand), typeof(IRelayCommand), typeof(CouponListItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Paired with DetailCommandParameter below; both default to null.
        /// </summary>
        public IRelayCommand DetailCommand
        {
            get => (IRelayCommand)GetValue(DetailCommandProperty);
            set => SetValue(DetailCommandProperty, value);
        }

        public static readonly BindableProperty DetailCommandParameterProperty =
           BindableProperty.Create(nameof(DetailCommandParameter), typeof(object), typeof(CouponListItem), null, BindingMode.TwoWay);

        public object DetailCommandParameter
        {
            get => GetValue(DetailCommandParameterProperty);
            set => SetValue(DetailCommandParameterProperty, value);
        }

        public static readonly BindableProperty ShowSpacerProperty =
            BindableProperty.Create(nameof(ShowSpacer), typeof(bool), typeof(PickedForYouListItem), true, BindingMode.TwoWay);

        /// <summary>
        /// Unlike the other flags on this control, this one defaults to true.
        /// </summary>
        public bool ShowSpacer
        {
            get => (bool)GetValue(ShowSpacerProperty);
            set => SetValue(ShowSpacerProperty, value);
        }

        // Add the AddNoteCommand bindable property
        public static readonly BindableProperty AddNoteCommandProperty =
            BindableProperty.Create(nameof(AddNoteCommand), typeof(IRelayCommand), typeof(PickedForYouListItem), null, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to null like the other commands; the code-behind never invokes it itself.
        /// </summary>
        public IRelayCommand AddNoteCommand
        {
            get => (IRelayCommand)GetValue(AddNoteCommandProperty);
            set => SetValue(AddNoteCommandProperty, value);
        }


        /// <summary>
        /// HideImage and IsAisleActive both default to false until the host sets or binds them.
        /// </summary>
        public static readonly BindableProperty HideImageProperty =
            BindableProperty.Create(nameof(HideImage), typeof(bool), typeof(PickedForYouListItem), false, BindingMode.TwoWay);

        public bool HideImage
        {
            get => (bool)GetValue(HideImageProperty);
            set => SetValue(HideImageProperty, value);
        }

        public static readonly BindableProperty IsAisleActiveProperty = BindableProperty.Create(
            nameof(IsAisleActive),
            typeof(bool),
            typeof(PickedForYouListItem),
            false,
            BindingMode.TwoWay);

        public bool IsAisleActive
        {
            get => (bool)GetValue(IsAisleActiveProperty);
            set => SetValue(IsAisleActiveProperty, value);
        }
    }
}
