// Stand-in for the Maui.GoogleMaps package, which the registry here does not serve: only the members DrariNo uses.
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Maui.GoogleMaps;

public enum MapType
{
    Street,
    Satellite,
    Hybrid,
    Terrain,
    None
}

/// <summary>
/// A map: the pins on it and the region it shows. There are no tiles to draw here; the host can
/// list VisiblePins and click a pin through SendPinClicked.
/// </summary>
public class Map : View
{
    public static readonly BindableProperty MapTypeProperty =
        BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);

    public MapType MapType
    {
        get => (MapType)GetValue(MapTypeProperty);
        set => SetValue(MapTypeProperty, value);
    }

    public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

    /// <summary>The region last moved to; null until the first MoveToRegion.</summary>
    public MapSpan? VisibleRegion { get; private set; }

    /// <summary>The pins inside the visible region (all pins before any move).</summary>
    public IEnumerable<Pin> VisiblePins =>
        VisibleRegion is null ? Pins : Pins.Where(pin => VisibleRegion.Contains(pin.Position));

    public event EventHandler<PinClickedEventArgs>? PinClicked;

    public void MoveToRegion(MapSpan mapSpan, bool animate = true)
    {
        ArgumentNullException.ThrowIfNull(mapSpan);
        VisibleRegion = mapSpan;
        OnPropertyChanged(nameof(VisibleRegion));
    }

    /// <summary>What a tap on pin does: raises PinClicked. Returns whether a handler dealt with it.</summary>
    public bool SendPinClicked(Pin pin)
    {
        var args = new PinClickedEventArgs(pin);
        PinClicked?.Invoke(this, args);
        return args.Handled;
    }
}
