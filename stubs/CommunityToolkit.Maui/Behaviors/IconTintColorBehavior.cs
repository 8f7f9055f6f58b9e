// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Behaviors;

/// <summary>
/// Holds the colour an icon is tinted with. The tint itself is a platform drawing step, and with
/// no platform view here there is nothing to repaint, so the colour is only kept.
/// </summary>
public class IconTintColorBehavior : BaseBehavior<VisualElement>
{
    public static readonly BindableProperty TintColorProperty =
        BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior));

    public Color? TintColor
    {
        get => (Color?)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }
}
