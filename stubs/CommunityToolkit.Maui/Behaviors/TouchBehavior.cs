// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Behaviors;

/// <summary>
/// Shows a press on a button: while it is held the button takes PressedOpacity and PressedScale,
/// and on release it gets its own values back. Elements without Pressed/Released events keep
/// the settings only. No animation runs here, so DefaultAnimationDuration is only kept.
/// </summary>
public class TouchBehavior : BaseBehavior<VisualElement>
{
    public static readonly BindableProperty DefaultAnimationDurationProperty =
        BindableProperty.Create(nameof(DefaultAnimationDuration), typeof(int), typeof(TouchBehavior), 0);

    public static readonly BindableProperty PressedOpacityProperty =
        BindableProperty.Create(nameof(PressedOpacity), typeof(double), typeof(TouchBehavior), 1.0);

    public static readonly BindableProperty PressedScaleProperty =
        BindableProperty.Create(nameof(PressedScale), typeof(double), typeof(TouchBehavior), 1.0);

    double _restOpacity = 1;
    double _restScale = 1;

    public int DefaultAnimationDuration
    {
        get => (int)GetValue(DefaultAnimationDurationProperty);
        set => SetValue(DefaultAnimationDurationProperty, value);
    }

    public double PressedOpacity
    {
        get => (double)GetValue(PressedOpacityProperty);
        set => SetValue(PressedOpacityProperty, value);
    }

    public double PressedScale
    {
        get => (double)GetValue(PressedScaleProperty);
        set => SetValue(PressedScaleProperty, value);
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        switch (bindable)
        {
            case Button button:
                button.Pressed += OnPressed;
                button.Released += OnReleased;
                break;
            case ImageButton imageButton:
                imageButton.Pressed += OnPressed;
                imageButton.Released += OnReleased;
                break;
        }
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        switch (bindable)
        {
            case Button button:
                button.Pressed -= OnPressed;
                button.Released -= OnReleased;
                break;
            case ImageButton imageButton:
                imageButton.Pressed -= OnPressed;
                imageButton.Released -= OnReleased;
                break;
        }
        base.OnDetachingFrom(bindable);
    }

    void OnPressed(object? sender, EventArgs e)
    {
        if (sender is VisualElement element)
        {
            _restOpacity = element.Opacity;
            _restScale = element.Scale;
            element.Opacity = PressedOpacity;
            element.Scale = PressedScale;
        }
    }

    void OnReleased(object? sender, EventArgs e)
    {
        if (sender is VisualElement element)
        {
            element.Opacity = _restOpacity;
            element.Scale = _restScale;
        }
    }
}
