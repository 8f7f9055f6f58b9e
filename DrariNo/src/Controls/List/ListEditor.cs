/*
 * Extends the MAUI multi-line Editor with three bindable properties: a cursor color, a search-mode
 * flag and a placeholder font size. Each is a static BindableProperty paired with a wrapper
 * property that reads and writes it through GetValue and SetValue, so it can be set in XAML, bound
 * or styled. The class itself adds no behavior that reads these values.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DrariNo.Controls.List
{
    public class ListEditor : Editor
    {
        /// <summary>
        /// Defaults to light gray; a six-digit hex string passed to Color.FromArgb yields a fully
        /// opaque color.
        /// </summary>
        public static readonly BindableProperty CursorColorProperty = BindableProperty.Create(
                   propertyName: nameof(CursorColor),
                   returnType: typeof(Color),
                   declaringType: typeof(ListEntry),
                   defaultValue: Color.FromArgb("#D3D3D3"));

        public Color CursorColor
        {
            get => (Color)GetValue(CursorColorProperty);
            set => SetValue(CursorColorProperty, value);
        }

        public static readonly BindableProperty IsSearchEntryProperty = BindableProperty.Create(
                   propertyName: nameof(IsSearchEntry),
                   returnType: typeof(bool),
                   declaringType: typeof(ListEntry),
                   defaultValue: false);

        public bool IsSearchEntry
        {
            get => (bool)GetValue(IsSearchEntryProperty);
            set => SetValue(IsSearchEntryProperty, value);
        }

        public static readonly BindableProperty PlaceholderFontSizeProperty = BindableProperty.Create(
                   propertyName: nameof(PlaceholderFontSize),
                   returnType: typeof(float),
                   declaringType: typeof(ListEntry),
                   defaultValue: 16f);

        public float PlaceholderFontSize
        {
            get => (float)GetValue(PlaceholderFontSizeProperty);
            set => SetValue(PlaceholderFontSizeProperty, value);
        }

        public ListEditor()
        {
        }
    }
}
