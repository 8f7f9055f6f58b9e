using CommunityToolkit.Mvvm.Input;

namespace DrariNo.Controls;

/// <summary>
/// Vertical or horizontal stack that runs Command with CommandParameter on tap; both properties are
/// bindable.
/// </summary>
public class CommandableStackLayout : StackLayout
{
    private readonly TapGestureRecognizer _tapGestureRecognizer;

    // Define the Command as a BindableProperty
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(IRelayCommand), typeof(CommandableStackLayout));

    // Define CommandParameter as a BindableProperty
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CommandableStackLayout));

    public CommandableStackLayout()
    {
        _tapGestureRecognizer = new TapGestureRecognizer();
        _tapGestureRecognizer.Tapped += OnTapped;
        // Without this registration OnTapped is never raised, so taps on the layout would go
        // unhandled.
        GestureRecognizers.Add(_tapGestureRecognizer);
    }

    // Triggered when tapped, executes the command if it's not null
    private void OnTapped(object sender, TappedEventArgs e)
    {
        // The command runs only when set and when CanExecute accepts the current parameter.
        if (Command != null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }
    
    // Interface for the command property
    public IRelayCommand Command
    {
        // Only IRelayCommand values are valid; others make this cast throw.
        get => (IRelayCommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
    
    // Interface for the commandparameter property
    public object CommandParameter
    {
        // Null is a legal parameter and is forwarded as is.
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }
}
