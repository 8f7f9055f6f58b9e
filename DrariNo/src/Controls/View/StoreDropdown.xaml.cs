/*
 * A dropdown control whose XAML markup is loaded by InitializeComponent, exposing a title and an
 * open flag as bindable properties so that a parent such as StoreViewHeader can drive both through
 * bindings.
 */
using Microsoft.Maui.Controls;

namespace DrariNo.Controls.View;

public partial class StoreDropdown : CommandableGrid
{
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(
        nameof(Title),
        typeof(string),
        typeof(StoreDropdown));

    /// <summary>
    /// No default value is given, so the flag starts as false, the default for bool.
    /// </summary>
    public static readonly BindableProperty StoreDropdownOpenProperty = BindableProperty.Create(
        nameof(StoreDropdownOpen),
        typeof(bool),
        typeof(StoreDropdown));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool StoreDropdownOpen
    {
        get => (bool)GetValue(StoreDropdownOpenProperty);
        set => SetValue(StoreDropdownOpenProperty, value);
    }

    public StoreDropdown()
    {
        InitializeComponent();
    }
}
