using CommunityToolkit.Mvvm.Input;

namespace DrariNo.Controls;

/// <summary>
/// Grid that runs Command with CommandParameter when tapped; both are bindable, so a view model can
/// supply them.
/// </summary>
public class CommandableGrid : Grid
{
    private readonly TapGestureRecognizer _tapGestureRecognizer;

    // Define the Command as a BindableProperty
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(IRelayCommand), typeof(CommandableGrid));
    
    // Define CommandParameter as a BindableProperty
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CommandableGrid));

    public CommandableGrid()
    {
        _tapGestureRecognizer = new TapGestureRecognizer();
        _tapGestureRecognizer.Tapped += OnGridTapped;
        // The recognizer must be in GestureRecognizers for taps to reach OnGridTapped; it lives as
        // long as the grid.
        GestureRecognizers.Add(_tapGestureRecognizer);
    }

    // Triggered when tapped, executes the command if it's not null
    private void OnGridTapped(object sender, TappedEventArgs e)
    {
        // Nothing happens when Command is unset or CanExecute returns false for the current
        // parameter.
        if (Command != null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }
    
    // Interface for the command property
    public IRelayCommand Command
    {
        // The cast fails at runtime if a non-IRelayCommand value is stored.
        get => (IRelayCommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
    
    // Interface for the commandparameter property
    public object CommandParameter
    {
        // A null parameter is passed through to CanExecute and Execute unchanged.
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }
     

}
