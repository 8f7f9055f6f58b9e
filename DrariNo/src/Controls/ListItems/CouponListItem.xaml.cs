/*
 * Displays a single coupon row in a list. It exposes bindable properties for the row's display
 * data: image, value, name, end date, days remaining and the banner, clip and unclip flags. It
 * also exposes three command-and-parameter pairs plus a selection pair for whatever inner elements
 * the XAML wires to them. The constructor points the inner root grid's BindingContext at the
 * control itself, so the XAML reads these properties while the outer BindingContext stays free for
 * the list's bindings. The first time AutomationId is set, every named child receives an id
 * derived from it. On Unloaded the control detaches its own handlers.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Xaml;
using DrariNo.Converters;
using DrariNo.Localization;

namespace DrariNo.Controls.ListItems
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CouponListItem : ContentView
	{
		/// <summary>
		/// Latches after the first AutomationId change, so child ids are assigned at most once per
		/// instance. Any later AutomationId value is not propagated to the children.
		/// </summary>
		bool _isConfigured;

		public CouponListItem()
		{
			InitializeComponent();

			// AutomationId is typically applied after construction, by XAML or the consuming list,
			// so the children's ids are set from this event rather than in the constructor.
			PropertyChanged += OnPropertyChanged;
			Unloaded += OnUnloaded;

			// Only the inner grid is rebound. Setting the control's own BindingContext would break
			// the consumer's bindings onto the properties below.
			grdControlRoot.BindingContext = this;
		}

		/// <summary>
		/// Unhooks both handlers. Subscription happens only in the constructor, so after an unload,
		/// AutomationId changes no longer reach the children, even if the control is shown again.
		/// </summary>
		void DisposeElements()
		{
			PropertyChanged -= OnPropertyChanged;
			Unloaded -= OnUnloaded;
		}

		void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Both conditions must hold: the change is to AutomationId and ids have not been
			// assigned yet. All other property changes fall through with no effect.
			if (e.PropertyName == AutomationIdProperty.PropertyName &&
				!_isConfigured)
			{
				_isConfigured = true;
				// For example, an AutomationId of "Coupon3" gives "Coupon3_" here and
				// "Coupon3_lblValue" for the value label. The ids stay unique per row as long as
				// each row gets a distinct AutomationId.
				var idPrefix = $"{AutomationId}_";

				grdControlRoot.AutomationId = idPrefix + "grdControlRoot";
				imgCouponImage.AutomationId = idPrefix + "imgCouponImage";
				frmBanner.AutomationId = idPrefix + "frmBanner";
				lblDaysRemaining.AutomationId = idPrefix + "lblDaysRemaining";
				stkDetails.AutomationId = idPrefix + "stkDetails";
				lblValue.AutomationId = idPrefix + "lblValue";
				lblName.AutomationId = idPrefix + "lblName";
				lblEndDate.AutomationId = idPrefix + "lblEndDate";
				imgClip.AutomationId = idPrefix + "imgClip";
				lblUnclip.AutomationId = idPrefix + "lblUnclip";
				boxSpacer.AutomationId = idPrefix + "boxSpacer";
				lblEndDateStringWithYear.AutomationId = idPrefix + "lblEndDateStringWithYear";
				frmEndDaysBanner.AutomationId = idPrefix + "frmEndDaysBanner";
				lblEndDaysRemaining.AutomationId = idPrefix + "lblEndDaysRemaining";
				frmFeatureBanner.AutomationId = idPrefix + "frmFeatureBanner";
				lblCouponEndDaysRemaining.AutomationId = idPrefix + "lblCouponEndDaysRemaining";
			}
		}

		/// <summary>
		/// Runs when the control leaves the visual tree and clears the event subscriptions made in
		/// the constructor.
		/// </summary>
		void OnUnloaded(object? sender, EventArgs e)
		{
			DisposeElements();
		}

		/// <summary>
		/// This is a string image name, not an ImageSource object. It falls back to "product.png"
		/// when nothing is bound.
		/// </summary>
		public string ImageSource
		{
			get { return (string)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		/// <summary>
		/// Nullable, and registered without a default, so it reads null until a value is supplied.
		/// </summary>
		public int? DaysRemaining
		{
			get { return (int?)GetValue(DaysRemainingProperty); }
			set { SetValue(DaysRemainingProperty, value); }
		}

		/// <summary>
		/// This is separate from DaysRemaining and holds preformatted text. It has no default, so
		/// it is null until bound.
		/// </summary>
		public string EndDaysRemaining
		{
			get { return (string)GetValue(EndDaysRemainingProperty); }
			set { SetValue(EndDaysRemainingProperty, value); }
		}

		public bool IsPickedForYou
		{
			get { return (bool)GetValue(IsPickedForYouProperty); }
			set { SetValue(IsPickedForYouProperty, value); }
		}

		public string Value
		{
			get { return (string)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public bool HasLoyalty
		{
			get { return (bool)GetValue(HasLoyaltyProperty); }
			set { SetValue(HasLoyaltyProperty, value); }
		}

		public bool IsFeatured
		{
			get { return (bool)GetValue(IsFeaturedProperty); }
			set { SetValue(IsFeaturedProperty, value); }
		}

		public string Name
		{
			get { return (string)GetValue(NameProperty); }
			set { SetValue(NameProperty, value); }
		}

		/// <summary>
		/// A DateTime value with no explicit default registered. EndDateString carries the text
		/// form separately, and neither property is computed from the other here.
		/// </summary>
		public DateTime EndDate
		{
			get { return (DateTime)GetValue(EndDateProperty); }
			set { SetValue(EndDateProperty, value); }
		}

		public string EndDateString
		{
			get { return (string)GetValue(EndDateStringProperty); }
			set { SetValue(EndDateStringProperty, value); }
		}

		/// <summary>
		/// The getter casts the stored value to IRelayCommand. A SelectionCommandParameter of any
		/// type is stored alongside it.
		/// </summary>
		public IRelayCommand SelectionCommand
		{
			get { return (IRelayCommand)GetValue(SelectionCommandProperty); }
			set { SetValue(SelectionCommandProperty, value); }
		}

		public object SelectionCommandParameter
		{
			get { return GetValue(SelectionCommandParameterProperty); }
			set { SetValue(SelectionCommandParameterProperty, value); }
		}

		/// <summary>
		/// HasClip, IsClippedSavings, HasUnclip and the other flags all default to false. Any
		/// elements the XAML ties to them therefore start in their false state.
		/// </summary>
		public bool HasClip
		{
			get { return (bool)GetValue(HasClipProperty); }
			set { SetValue(HasClipProperty, value); }
		}

		public bool IsClippedSavings
		{
			get { return (bool)GetValue(IsClippedSavingsProperty); }
			set { SetValue(IsClippedSavingsProperty, value); }
		}

		/// <summary>
		/// Defaults to "icon_clip_coupon.png" when not bound.
		/// </summary>
		public string ClipSource
		{
			get { return (string)GetValue(ClipSourceProperty); }
			set { SetValue(ClipSourceProperty, value); }
		}

		/// <summary>
		/// Clip, Detail and Unclip each store a command and a parameter as independent bindable
		/// properties. Nothing here invokes them or checks CanExecute.
		/// </summary>
		public IRelayCommand ClipCommand
		{
			get { return (IRelayCommand)GetValue(ClipCommandProperty); }
			set { SetValue(ClipCommandProperty, value); }
		}

		public object ClipCommandParameter
		{
			get { return GetValue(ClipCommandParameterProperty); }
			set { SetValue(ClipCommandParameterProperty, value); }
		}

		public IRelayCommand DetailCommand
		{
			get { return (IRelayCommand)GetValue(DetailCommandProperty); }
			set { SetValue(DetailCommandProperty, value); }
		}

		public object DetailCommandParameter
		{
			get { return GetValue(DetailCommandParameterProperty); }
			set { SetValue(DetailCommandParameterProperty, value); }
		}

		public bool HasUnclip
		{
			get { return (bool)GetValue(HasUnclipProperty); }
			set { SetValue(HasUnclipProperty, value); }
		}

		/// <summary>
		/// Defaults to string.Empty, unlike EndDateString and EndDaysRemaining, which default to
		/// null.
		/// </summary>
		public string UnclipText
		{
			get { return (string)GetValue(UnclipTextProperty); }
			set { SetValue(UnclipTextProperty, value); }
		}

		public IRelayCommand UnclipCommand
		{
			get { return (IRelayCommand)GetValue(UnclipCommandProperty); }
			set { SetValue(UnclipCommandProperty, value); }
		}

		public object UnclipCommandParameter
		{
			get { return GetValue(UnclipCommandParameterProperty); }
			set { SetValue(UnclipCommandParameterProperty, value); }
		}

		#region BindableProperty
		/// <summary>
		/// Each Create call registers the property under its nameof name with CouponListItem as the
		/// declaring type. Renaming a CLR property therefore changes the name bindings and the
		/// AutomationId check rely on.
		/// </summary>
		public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(
			nameof(ImageSource),
			typeof(string),
			typeof(CouponListItem), "product.png");

		public static readonly BindableProperty DaysRemainingProperty = BindableProperty.Create(
			nameof(DaysRemaining),
			typeof(int?),
			typeof(CouponListItem));

		public static readonly BindableProperty EndDaysRemainingProperty = BindableProperty.Create(
			nameof(EndDaysRemaining),
			typeof(string),
			typeof(CouponListItem));

		/// <summary>
		/// An explicit false default matches default(bool).
		/// </summary>
		public static readonly BindableProperty IsPickedForYouProperty = BindableProperty.Create(
			nameof(IsPickedForYou),
			typeof(bool),
			typeof(CouponListItem),
			false);

		public static readonly BindableProperty ValueProperty = BindableProperty.Create(
			nameof(Value),
			typeof(string),
			typeof(CouponListItem),
			string.Empty);

		public static readonly BindableProperty HasLoyaltyProperty = BindableProperty.Create(
			nameof(HasLoyalty),
			typeof(bool),
			typeof(CouponListItem),
			false);

		public static readonly BindableProperty IsFeaturedProperty = BindableProperty.Create(
			nameof(IsFeatured),
			typeof(bool),
			typeof(CouponListItem),
			false);

		public static readonly BindableProperty NameProperty = BindableProperty.Create(
			nameof(Name),
			typeof(string),
			typeof(CouponListItem),
			string.Empty);

		/// <summary>
		/// No default value is passed here.
		/// </summary>
		public static readonly BindableProperty EndDateProperty = BindableProperty.Create(
			nameof(EndDate),
			typeof(DateTime),
			typeof(CouponListItem));

		public static readonly BindableProperty EndDateStringProperty = BindableProperty.Create(
			nameof(EndDateString),
			typeof(string),
			typeof(CouponListItem));

		public static readonly BindableProperty SelectionCommandProperty = BindableProperty.Create(
			nameof(SelectionCommand),
			typeof(IRelayCommand),
			typeof(CouponListItem));

		public static readonly BindableProperty SelectionCommandParameterProperty = BindableProperty.Create(
			nameof(SelectionCommandParameter),
			typeof(object),
			typeof(CouponListItem));

		public static readonly BindableProperty HasClipProperty = BindableProperty.Create(
			nameof(HasClip),
			typeof(bool),
			typeof(CouponListItem),
			false);

		public static readonly BindableProperty IsClippedSavingsProperty = BindableProperty.Create(
			nameof(IsClippedSavings),
			typeof(bool),
			typeof(CouponListItem),
			false);

		public static readonly BindableProperty ClipSourceProperty = BindableProperty.Create(
			nameof(ClipSource),
			typeof(string),
			typeof(CouponListItem), "icon_clip_coupon.png");

		public static readonly BindableProperty ClipCommandProperty = BindableProperty.Create(
			nameof(ClipCommand),
			typeof(IRelayCommand),
			typeof(CouponListItem));

		public static readonly BindableProperty ClipCommandParameterProperty = BindableProperty.Create(
			nameof(ClipCommandParameter),
			typeof(object),
			typeof(CouponListItem));

		public static readonly BindableProperty DetailCommandProperty = BindableProperty.Create(
			nameof(DetailCommand),
			typeof(IRelayCommand),
			typeof(CouponListItem));

		public static readonly BindableProperty DetailCommandParameterProperty = BindableProperty.Create(
			nameof(DetailCommandParameter),
			typeof(object),
			typeof(CouponListItem));

		public static readonly BindableProperty HasUnclipProperty = BindableProperty.Create(
			nameof(HasUnclip),
			typeof(bool),
			typeof(CouponListItem),
			false);

		public static readonly BindableProperty UnclipTextProperty = BindableProperty.Create(
			nameof(UnclipText),
			typeof(string),
			typeof(CouponListItem),
			string.Empty);

		public static readonly BindableProperty UnclipCommandProperty = BindableProperty.Create(
			nameof(UnclipCommand),
			typeof(IRelayCommand),
			typeof(CouponListItem));

		/// <summary>
		/// Typed object, so any parameter value can be bound. It is read back without a cast.
		/// </summary>
		public static readonly BindableProperty UnclipCommandParameterProperty = BindableProperty.Create(
			nameof(UnclipCommandParameter),
			typeof(object),
			typeof(CouponListItem));
		#endregion
	}
}
