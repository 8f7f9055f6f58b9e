/*
 * Shows one deal card whose product actions are bindable relay commands supplied by the hosting
 * page. The first time the view gets an AutomationId, each named child gets an id built from it,
 * so every card's parts can be told apart. A one-shot three-second timer hides the quantity
 * adjuster grid on the main thread when it elapses. Each change to the adjuster's Quantity is
 * passed on to QuantityAdjustedCommand, and unloading detaches the view's event handlers.
 */
using System.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using DrariNo.Models.Lists;
using DrariNo.ViewModels.Lists.Support;
using System;
using System.Timers;

namespace DrariNo.Controls.Ad
{
	public partial class BogoItem: ContentView
	{
		/// <summary>
		/// Every command property defaults to null, so the card runs nothing until the host binds a
		/// command; the two object-typed properties hold values next to the add and detail
		/// commands.
		/// </summary>
		public static readonly BindableProperty AddProductCommandProperty = BindableProperty.Create(nameof(AddProductCommand), typeof(IRelayCommand), typeof(BogoItem), null);
		public static readonly BindableProperty AddProductCommandParameterProperty = BindableProperty.Create(nameof(AddProductCommandParameter), typeof(object), typeof(BogoItem), null);
		public static readonly BindableProperty IncreaseProductCountCommandProperty = BindableProperty.Create(nameof(IncreaseProductCountCommand), typeof(IRelayCommand), typeof(BogoItem), null);
		public static readonly BindableProperty DecreaseProductCountCommandProperty = BindableProperty.Create(nameof(DecreaseProductCountCommand), typeof(IRelayCommand), typeof(BogoItem), null);
		public static readonly BindableProperty DeleteProductCommandProperty = BindableProperty.Create(nameof(DeleteProductCommand), typeof(IRelayCommand), typeof(BogoItem), null);
		public static readonly BindableProperty QuantityTappedCommandProperty = BindableProperty.Create(nameof(QuantityTappedCommand), typeof(IRelayCommand), typeof(BogoItem), null);
		/// <summary>
		/// Defaults to false, and being a bool it is never null, so the getter's cast cannot fail
		/// on an unset value.
		/// </summary>
		public static readonly BindableProperty IsQuantityAdjusterVisibleProperty = BindableProperty.Create(nameof(IsQuantityAdjusterVisible), typeof(bool), typeof(BogoItem), false);
		public static readonly BindableProperty QuantityAdjustedCommandProperty = BindableProperty.Create(nameof(QuantityAdjustedCommand), typeof(IRelayCommand), typeof(BogoItem), null);
		public static readonly BindableProperty DetailCommandProperty = BindableProperty.Create(nameof(DetailCommand), typeof(IRelayCommand), typeof(BogoItem), null);
		public static readonly BindableProperty DetailCommandParameterProperty = BindableProperty.Create(nameof(DetailCommandParameter), typeof(object), typeof(BogoItem), null);

		/// <summary>
		/// Becomes true on the first AutomationId change, so child ids are assigned once; a later
		/// AutomationId leaves the child ids as they were.
		/// </summary>
		bool _isConfigured;
		/// <summary>
		/// One timer per card, created once in the constructor and reused for every countdown.
		/// </summary>
		readonly System.Timers.Timer _timer;

		public IRelayCommand AddProductCommand
		{
			get => (IRelayCommand)GetValue(AddProductCommandProperty);
			set => SetValue(AddProductCommandProperty, value);
		}

		public object AddProductCommandParameter
		{
			get => GetValue(AddProductCommandParameterProperty);
			set => SetValue(AddProductCommandParameterProperty, value);
		}

		public IRelayCommand IncreaseProductCountCommand
		{
			get => (IRelayCommand)GetValue(IncreaseProductCountCommandProperty);
			set => SetValue(IncreaseProductCountCommandProperty, value);
		}

		public IRelayCommand DecreaseProductCountCommand
		{
			get => (IRelayCommand)GetValue(DecreaseProductCountCommandProperty);
			set => SetValue(DecreaseProductCountCommandProperty, value);
		}

		public IRelayCommand DeleteProductCommand
		{
			get => (IRelayCommand)GetValue(DeleteProductCommandProperty);
			set => SetValue(DeleteProductCommandProperty, value);
		}

		public IRelayCommand QuantityTappedCommand
		{
			get => (IRelayCommand)GetValue(QuantityTappedCommandProperty);
			set => SetValue(QuantityTappedCommandProperty, value);
		}

		public bool IsQuantityAdjusterVisible
		{
			get => (bool)GetValue(IsQuantityAdjusterVisibleProperty);
			set => SetValue(IsQuantityAdjusterVisibleProperty, value);
		}

		public IRelayCommand QuantityAdjustedCommand
		{
			get => (IRelayCommand)GetValue(QuantityAdjustedCommandProperty);
			set => SetValue(QuantityAdjustedCommandProperty, value);
		}

		public IRelayCommand DetailCommand
		{
			get => (IRelayCommand)GetValue(DetailCommandProperty);
			set => SetValue(DetailCommandProperty, value);
		}

		public object DetailCommandParameter
		{
			get => GetValue(DetailCommandParameterProperty);
			set => SetValue(DetailCommandParameterProperty, value);
		}

		public BogoItem()
		{
			InitializeComponent();
			_timer = new System.Timers.Timer(3000);  // 3000 milliseconds = 3 seconds
			_timer.Elapsed += OnTimerElapsed;
			_timer.AutoReset = false;  // Ensures the timer only elapses once unless manually reset
			// These handlers are attached only here, and DisposeElements removes them on unload,
			// so a card loaded again after unloading no longer reacts to AutomationId changes or
			// later unloads.
			PropertyChanged += OnPropertyChanged;
			Unloaded += OnUnloaded;
		}

		void OnTimerElapsed(object sender, ElapsedEventArgs e)
		{
			// System.Timers.Timer raises Elapsed on a thread-pool thread, so the grid change is
			// sent to the main thread, where view properties can be set.
			MainThread.InvokeOnMainThreadAsync(() =>
			{
				grdQuantityAdjuster.IsVisible = false;
			});
		}

		void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "AutomationId" && !_isConfigured)
			{
				_isConfigured = true;
				// For an AutomationId of "Deal3" the base is "Deal3_", which gives children ids
				// such as "Deal3_lblPlus" and "Deal3_grdQuantityAdjuster".
				string baseId = AutomationId + "_";
				imgPickedForYouItemImage.AutomationId = baseId + "imgPickedForYouItemImage";
				imgCouponBanner.AutomationId = baseId + "imgCouponBanner";
				lblPlus.AutomationId = baseId + "lblPlus";
				lblCoupon.AutomationId = baseId + "lblCoupon";
				lblDealPrice.AutomationId = baseId + "lblDealPrice";
				lblDealName.AutomationId = baseId + "lblDealName";
				lblDealValidity.AutomationId = baseId + "lblDealValidity";
				lblPromoPrice.AutomationId = baseId + "lblPromoPrice";
				lblRegularPrice.AutomationId = baseId + "lblRegularPrice";
				imgIconFill.AutomationId = baseId + "imgIconFill";
				lblRegularPriceStrikethrough.AutomationId = baseId + "lblRegularPriceStrikethrough";
				imgTagfill.AutomationId = baseId + "imgTagfill";
				lblOfferText.AutomationId = baseId + "lblOfferText";
				lblProductvalidthru.AutomationId = baseId + "lblProductvalidthru";
				btnAddProductToShoppingList.AutomationId = baseId + "btnAddProductToShoppingList";
				lblQuantity.AutomationId = baseId + "lblQuantity";
				grdQuantityAdjuster.AutomationId = baseId + "grdQuantityAdjuster";
				lclQuantityAdjuster.AutomationId = baseId + "lclQuantityAdjuster";
			}
		}

		void OnUnloaded(object sender, EventArgs e)
		{
			DisposeElements();
		}

		void OnQuantityAdjusterPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// This runs on every Quantity change, not once per edit, and passes null to both
			// CanExecute and Execute, so the bound command gets no parameter; a missing command,
			// or one that refuses to run, is skipped.
			if (e.PropertyName == nameof(QuantityAdjuster.Quantity) && QuantityAdjustedCommand is not null && QuantityAdjustedCommand.CanExecute(null))
			{
				QuantityAdjustedCommand.Execute(null);
			}
		}

		void DisposeElements()
		{
			// Removes the delegates that the adjuster and this view hold to the card's handlers,
			// so those events no longer call into it after unload.
			lclQuantityAdjuster.PropertyChanged -= OnQuantityAdjusterPropertyChanged;
			PropertyChanged -= OnPropertyChanged;
			Unloaded -= OnUnloaded;
		}
	}
}
