// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using System.Reflection;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Behaviors;

/// <summary>
/// Runs Command when the attached element raises the event named by EventName. The command gets
/// CommandParameter, or, when that is null, the event args passed through EventArgsConverter.
/// </summary>
public class EventToCommandBehavior : BaseBehavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty =
        BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior),
            propertyChanged: (bindable, _, _) => ((EventToCommandBehavior)bindable).Resubscribe());

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

    public static readonly BindableProperty EventArgsConverterProperty =
        BindableProperty.Create(nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior));

    static readonly MethodInfo _onEventMethod =
        typeof(EventToCommandBehavior).GetMethod(nameof(OnEventRaised), BindingFlags.Instance | BindingFlags.NonPublic)!;

    EventInfo? _eventInfo;
    Delegate? _handler;

    public string? EventName
    {
        get => (string?)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public IValueConverter? EventArgsConverter
    {
        get => (IValueConverter?)GetValue(EventArgsConverterProperty);
        set => SetValue(EventArgsConverterProperty, value);
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        Subscribe();
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        Unsubscribe();
        base.OnDetachingFrom(bindable);
    }

    void Resubscribe()
    {
        Unsubscribe();
        Subscribe();
    }

    void Subscribe()
    {
        if (View is null || string.IsNullOrWhiteSpace(EventName))
        {
            return;
        }

        _eventInfo = View.GetType().GetRuntimeEvent(EventName)
            ?? throw new ArgumentException($"{View.GetType().Name} has no event named '{EventName}'.");
        // One (object?, object?) method serves every event: the delegate accepts it because both
        // the sender and the args are reference types.
        _handler = _onEventMethod.CreateDelegate(_eventInfo.EventHandlerType!, this);
        _eventInfo.AddEventHandler(View, _handler);
    }

    void Unsubscribe()
    {
        if (View is not null && _eventInfo is not null && _handler is not null)
        {
            _eventInfo.RemoveEventHandler(View, _handler);
        }

        _eventInfo = null;
        _handler = null;
    }

    void OnEventRaised(object? sender, object? eventArgs)
    {
        var command = Command;
        if (command is null)
        {
            return;
        }

        var parameter = CommandParameter
            ?? EventArgsConverter?.Convert(eventArgs, typeof(object), null, System.Globalization.CultureInfo.CurrentUICulture);

        if (command.CanExecute(parameter))
        {
            command.Execute(parameter);
        }
    }
}
