using System.Windows.Input;

namespace DrariNo.Behaviors;

/// <summary>
/// Runs Command with CommandParameter when the view it is attached to is tapped (a button's click
/// counts as its tap). It takes the view's binding context, so Command can bind to the page's
/// view model.
/// </summary>
public class TapGestureBehavior : Behavior<Microsoft.Maui.Controls.View>
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TapGestureBehavior));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TapGestureBehavior));

    private readonly TapGestureRecognizer _tap = new();

    public TapGestureBehavior()
    {
        _tap.Tapped += (_, _) => Run();
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    /// <summary>Runs the command if it can run.</summary>
    public void Run()
    {
        if (Command?.CanExecute(CommandParameter) == true)
        {
            Command.Execute(CommandParameter);
        }
    }

    protected override void OnAttachedTo(Microsoft.Maui.Controls.View bindable)
    {
        base.OnAttachedTo(bindable);
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnViewBindingContextChanged;
        if (bindable is Button button)
        {
            button.Clicked += OnClicked;
        }
        else
        {
            bindable.GestureRecognizers.Add(_tap);
        }
    }

    protected override void OnDetachingFrom(Microsoft.Maui.Controls.View bindable)
    {
        bindable.BindingContextChanged -= OnViewBindingContextChanged;
        if (bindable is Button button)
        {
            button.Clicked -= OnClicked;
        }
        bindable.GestureRecognizers.Remove(_tap);
        BindingContext = null;
        base.OnDetachingFrom(bindable);
    }

    private void OnClicked(object sender, EventArgs e) => Run();

    private void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = ((BindableObject)sender).BindingContext;
}
