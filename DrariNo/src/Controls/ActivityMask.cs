/*
 * Covers its whole area with a tinted layer and places a spinning activity indicator in the
 * centre. In the 3x3 grid, the outer rows and columns are star-sized and the middle ones are Auto,
 * so the indicator ends up centred. IsBranded sets both colours through two converters: when it is
 * true, the layer uses BrandColor and the spinner uses BrandHeaderTextColor; otherwise the layer
 * is translucent black and the spinner is white.
 */
using DrariNo.Helpers;
using System.Globalization;

namespace DrariNo.Controls;

internal class ActivityMask : Grid
{
    public static readonly BindableProperty IsBrandedProperty = BindableProperty.Create(
        nameof(IsBranded),
        typeof(bool),
        typeof(ActivityMask),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);

    readonly StackLayout _mask;
    readonly ActivityIndicator _activityIndicator;
    readonly BackgroundColorConverter _backgroundConverter = new BackgroundColorConverter();
    readonly ForegroundColorConverter _foregroundConverter = new ForegroundColorConverter();

    public ActivityMask()
    {
        // The star rows on each side split the leftover height equally, which centres the Auto row
        // vertically; the columns below do the same horizontally.
        RowDefinitions.Add(
            new RowDefinition
            {
                Height = new GridLength(1, GridUnitType.Star)
            });

        RowDefinitions.Add(
            new RowDefinition
            {
                Height = new GridLength(1, GridUnitType.Auto)
            });

        RowDefinitions.Add(
            new RowDefinition
            {
                Height = new GridLength(1, GridUnitType.Star)
            });

        ColumnDefinitions.Add(
            new ColumnDefinition
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

        ColumnDefinitions.Add(
            new ColumnDefinition
            {
                Width = new GridLength(1, GridUnitType.Auto)
            });

        ColumnDefinitions.Add(
            new ColumnDefinition
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

        // The layer binds to this control so its background follows IsBranded.
        _mask = new StackLayout
        {
            BindingContext = this,
            CascadeInputTransparent = false
        };

        _mask.SetBinding(
            BackgroundColorProperty,
            new Binding(
                nameof(IsBranded),
                BindingMode.OneWay,
                converter: _backgroundConverter));

        // Spanning all three rows and columns makes the layer cover the whole control behind the
        // indicator.
        SetColumnSpan((BindableObject)_mask, 3);
        SetRowSpan((BindableObject)_mask, 3);

        Children.Add(_mask);

        // The indicator spins from the start; the White colour here is replaced by the
        // converter-bound colour once the binding applies.
        _activityIndicator = new ActivityIndicator
        {
            BindingContext = this,
            IsRunning = true,
            Color = Colors.White
        };

        _activityIndicator.SetBinding(
            ActivityIndicator.ColorProperty,
            new Binding(
                nameof(IsBranded),
                BindingMode.OneWay,
                converter: _foregroundConverter));

        // Cell (1,1) is the Auto-sized centre cell.
        SetColumn((BindableObject)_activityIndicator, 1);
        SetRow((BindableObject)_activityIndicator, 1);

        Children.Add(_activityIndicator);        
    }

    public bool IsBranded
    {
        get => (bool)GetValue(IsBrandedProperty);
        set => SetValue(IsBrandedProperty, value);
    }

    class BackgroundColorConverter : IValueConverter
    {
        /// <summary>
        /// The colour is looked up once, when the converter is created, with Colors.Red passed as
        /// the fallback argument.
        /// </summary>
        readonly Color _brandColor = ResourceHelper.GetResource("BrandColor", Colors.Red);

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            if (value is bool isBranded && isBranded && _brandColor is not null)
            {
                return _brandColor;
            }

            // ARGB alpha 0x66 is about 40% opacity, so the content behind the layer stays visible
            // but dimmed.
            return Color.FromArgb("#66000000");
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // The bindings are one-way, so no value ever flows back.
            return Binding.DoNothing;
        }
    }

    class ForegroundColorConverter : IValueConverter
    {
        /// <summary>
        /// Also looked up once, with Colors.White passed as the fallback argument.
        /// </summary>
        readonly Color _brandColor = ResourceHelper.GetResource("BrandHeaderTextColor", Colors.White);

        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            if (value is bool isBranded && isBranded && _brandColor is not null)
            {
                return _brandColor;
            }

            return Colors.White;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
