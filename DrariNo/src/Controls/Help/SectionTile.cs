/*
 * Builds a help tile on TutorialItem's layout with a 48-unit icon and 8 units of vertical padding,
 * and makes the whole tile tappable. The tap recognizer reads Command and CommandParameter from
 * the tile itself, so values set or bound on the tile after construction still reach it.
 */
using System.Windows.Input;
using DrariNo.Controls.Tutorials;

namespace DrariNo.Controls.Help;

/// <summary>
/// A tile of the help page: image, header and body; tapping it runs Command with CommandParameter.
/// </summary>
public class SectionTile : TutorialItem
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SectionTile));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SectionTile));

    public SectionTile() : base(48, new Thickness(0, 8))
    {
        var tap = new TapGestureRecognizer();
        // With source: this, the recognizer follows the tile's own properties rather than the
        // tile's binding context.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));
        GestureRecognizers.Add(tap);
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
}
