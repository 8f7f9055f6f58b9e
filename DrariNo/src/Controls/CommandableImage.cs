using CommunityToolkit.Mvvm.Input;

namespace DrariNo.Controls;

/// <summary>
/// Image that runs Command with CommandParameter on tap, letting an image act as a bound button.
/// </summary>
public class CommandableImage : Image
{
    private readonly TapGestureRecognizer _tapGestureRecognizer;

    // Define the Command as a BindableProperty
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(IRelayCommand), typeof(CommandableImage));
    
    // Define CommandParameter as a BindableProperty
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CommandableImage));

    public CommandableImage()
    {
        _tapGestureRecognizer = new TapGestureRecognizer();
        _tapGestureRecognizer.Tapped += OnGridTapped;
        // The handler keeps its grid name but serves this image; the recognizer must be registered
        // for taps to arrive.
        GestureRecognizers.Add(_tapGestureRecognizer);
    }

    // Triggered when tapped, executes the command if it's not null
    private void OnGridTapped(object sender, TappedEventArgs e)
    {
        // CanExecute is checked with the same parameter that Execute receives, so a disabled
        // command stays silent.
        if (Command != null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }
    
    // Interface for the command property
    public IRelayCommand Command
    {
        // Stored values must be IRelayCommand or the cast throws.
        get => (IRelayCommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
    
    // Interface for the commandparameter property
    public object CommandParameter
    {
        // Null is allowed and forwarded unchanged.
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }


}
