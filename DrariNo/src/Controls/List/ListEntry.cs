/*
 * Extends the MAUI single-line Entry with a cursor color, a search-mode flag and a placeholder
 * font size, each stored as a bindable property so XAML, bindings and styles can set it. The class
 * holds no logic of its own that acts on these values.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace DrariNo.Controls.List
{
    public class ListEntry : Entry
    {
        public static readonly BindableProperty CursorColorProperty = BindableProperty.Create(
                   propertyName: nameof(CursorColor),
                   returnType: typeof(Color),
                   declaringType: typeof(ListEntry),
                   defaultValue: Color.FromArgb("#D3D3D3"));

        public Color CursorColor
        {
            // Keeps no backing field; the value lives in the bindable property store, so a binding
            // or style change shows up here directly.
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

        /// <summary>
        /// Stored as float with a default of 16; the getter casts the stored value straight to
        /// float.
        /// </summary>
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

        public ListEntry()
        {
        }
    }
}
