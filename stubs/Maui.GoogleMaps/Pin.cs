// Stand-in for the Maui.GoogleMaps package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

namespace Maui.GoogleMaps;

public enum PinType
{
    Generic,
    Place,
    SavedPin,
    SearchResult
}

/// <summary>A marker on the map, with a label, a picture and any object the app keeps in Tag.</summary>
public class Pin : BindableObject
{
    public static readonly BindableProperty PositionProperty =
        BindableProperty.Create(nameof(Position), typeof(Position), typeof(Pin), default(Position));

    public static readonly BindableProperty LabelProperty =
        BindableProperty.Create(nameof(Label), typeof(string), typeof(Pin));

    public static readonly BindableProperty TypeProperty =
        BindableProperty.Create(nameof(Type), typeof(PinType), typeof(Pin), PinType.Generic);

    public static readonly BindableProperty IconProperty =
        BindableProperty.Create(nameof(Icon), typeof(BitmapDescriptor), typeof(Pin));

    public Position Position
    {
        get => (Position)GetValue(PositionProperty);
        set => SetValue(PositionProperty, value);
    }

    public string? Label
    {
        get => (string?)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public PinType Type
    {
        get => (PinType)GetValue(TypeProperty);
        set => SetValue(TypeProperty, value);
    }

    public BitmapDescriptor? Icon
    {
        get => (BitmapDescriptor?)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public object? Tag { get; set; }
}

public class PinClickedEventArgs(Pin pin) : EventArgs
{
    public Pin Pin { get; } = pin;

    /// <summary>Set by a handler that has dealt with the click itself.</summary>
    public bool Handled { get; set; }
}
