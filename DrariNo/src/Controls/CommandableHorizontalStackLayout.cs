using CommunityToolkit.Mvvm.Input;

namespace DrariNo.Controls;

/// <summary>
/// Horizontal stack that runs Command with CommandParameter on tap; both properties are bindable.
/// </summary>
public class CommandableHorizontalStackLayout : HorizontalStackLayout
{
    private readonly TapGestureRecognizer _tapGestureRecognizer;

    // Define the Command as a BindableProperty
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(IRelayCommand), typeof(CommandableHorizontalStackLayout));

    // Define CommandParameter as a BindableProperty
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CommandableHorizontalStackLayout));

    public CommandableHorizontalStackLayout()
    {
        _tapGestureRecognizer = new TapGestureRecognizer();
        _tapGestureRecognizer.Tapped += OnTapped;
        // Adding the recognizer here means every instance reacts to taps from construction on,
        // before any binding is applied.
        GestureRecognizers.Add(_tapGestureRecognizer);
    }

    // Triggered when tapped, executes the command if it's not null
    private void OnTapped(object sender, TappedEventArgs e)
    {
        // Taps are ignored while Command is null or refuses the current CommandParameter.
        if (Command != null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }
    
    // Interface for the command property
    public IRelayCommand Command
    {
        // Only IRelayCommand values fit this property; other command types break the cast.
        get => (IRelayCommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
    
    // Interface for the commandparameter property
    public object CommandParameter
    {
        // The parameter may be null; it is handed on as is.
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }
}
