using CommunityToolkit.Mvvm.Input;

namespace DrariNo.Controls;

/// <summary>
/// Label that runs Command with CommandParameter on tap; both are bindable from a view model.
/// </summary>
public class CommandableLabel : Label
{
    private readonly TapGestureRecognizer _tapGestureRecognizer;

    // Define the Command as a BindableProperty
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(IRelayCommand), typeof(CommandableLabel));

    // Define CommandParameter as a BindableProperty
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CommandableLabel));

    public CommandableLabel()
    {
        _tapGestureRecognizer = new TapGestureRecognizer();
        _tapGestureRecognizer.Tapped += OnLabelTapped;
        // Registering the recognizer in the constructor makes every instance tappable without
        // extra markup.
        GestureRecognizers.Add(_tapGestureRecognizer);
    }

    // Triggered when tapped, executes the command if it's not null
    private void OnLabelTapped(object sender, TappedEventArgs e)
    {
        // An unset Command or a false CanExecute makes the tap do nothing.
        if (Command != null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }

    // Interface for the command property
    public IRelayCommand Command
    {
        // The cast requires an IRelayCommand; any other stored value throws here.
        get => (IRelayCommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
    
    // Interface for the commandparameter property
    public object CommandParameter
    {
        // A null parameter reaches CanExecute and Execute unchanged.
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }
}
