/*
 * A Border that runs a bound relay command when tapped, checking CanExecute with CommandParameter
 * first. The tap recognizer is added in the constructor, but its handler is attached only on
 * Loaded and detached on Unloaded, so taps do nothing before the control loads.
 */
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;

namespace DrariNo.Controls;

public class CommandableBorder : Border
{
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command),
        typeof(IRelayCommand),
        typeof(CommandableBorder),
        defaultValue: null,
        defaultBindingMode: BindingMode.OneWay);

    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
        nameof(CommandParameter),
        typeof(object),
        typeof(CommandableBorder),
        defaultValue: null,
        defaultBindingMode: BindingMode.OneWay);

    readonly TapGestureRecognizer _tapGestureRecognizer;

    public CommandableBorder()
    {
        Loaded += OnLoaded;

        _tapGestureRecognizer = new TapGestureRecognizer();

        GestureRecognizers.Add(_tapGestureRecognizer);
    }

    void OnLoaded(object sender, EventArgs e)
    {
        // This subscription pairs with OnUnloaded, which removes both handlers.
        Unloaded += OnUnloaded;

        _tapGestureRecognizer.Tapped += OnBorderTapped;
    }

    private void OnBorderTapped(
        object sender,
        TappedEventArgs e)
    {
        // With no command bound, or when CanExecute returns false, the tap is ignored.
        if (Command is not null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }

    void OnUnloaded(object sender, EventArgs e)
    {
        // Unloaded can fire while the control still counts as loaded; in that case both handlers
        // stay attached.
        if (!IsLoaded)
        {
            Unloaded -= OnUnloaded;

            _tapGestureRecognizer.Tapped -= OnBorderTapped;
        }
    }

    public IRelayCommand Command
    {
        get => (IRelayCommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }
}
