/*
 * Builds a group header as a three-column grid: a check box, the group's Key as a bold name, and a
 * delete icon. The name and the icon use tap recognizers whose commands are bound to this view's
 * properties and whose parameter is the binding context. The check box has no command property, so
 * its CheckedChanged handler calls ItemSelectionChangedCommand in code with the current binding
 * context.
 */
using System.Windows.Input;

namespace DrariNo.Controls.View;

/// <summary>
/// Header of a group of favourited products (binding context: the group, whose Key is its name):
/// tapping the name runs RequestSelectedItemCommand, the check box runs ItemSelectionChangedCommand
/// and the remove icon RequestRemoveFromFavoritesCommand, each with the group.
/// </summary>
public class ItemGroupingView : ContentView
{
    public static readonly BindableProperty RequestSelectedItemCommandProperty =
        BindableProperty.Create(nameof(RequestSelectedItemCommand), typeof(ICommand), typeof(ItemGroupingView));

    public static readonly BindableProperty ItemSelectionChangedCommandProperty =
        BindableProperty.Create(nameof(ItemSelectionChangedCommand), typeof(ICommand), typeof(ItemGroupingView));

    public static readonly BindableProperty RequestRemoveFromFavoritesCommandProperty =
        BindableProperty.Create(nameof(RequestRemoveFromFavoritesCommand), typeof(ICommand), typeof(ItemGroupingView));

    public ItemGroupingView()
    {
        // IsChecked is not bound, so the command receives only the group and is not told whether
        // the box is now checked or unchecked.
        var check = new CheckBox();
        // The command and context are read when the change happens, so the latest values are used;
        // a null command or a false CanExecute skips the call.
        check.CheckedChanged += (_, _) =>
        {
            if (ItemSelectionChangedCommand?.CanExecute(BindingContext) == true)
            {
                ItemSelectionChangedCommand.Execute(BindingContext);
            }
        };

        var name = new Label { FontAttributes = FontAttributes.Bold, VerticalTextAlignment = TextAlignment.Center };
        name.SetBinding(Label.TextProperty, "Key");
        var nameTap = new TapGestureRecognizer();
        nameTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(RequestSelectedItemCommand), source: this));
        // The path "." passes the group itself, not one of its properties.
        nameTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        name.GestureRecognizers.Add(nameTap);

        var remove = new Image { Source = "icon_delete.png", WidthRequest = 24, HeightRequest = 24 };
        var removeTap = new TapGestureRecognizer();
        removeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(RequestRemoveFromFavoritesCommand), source: this));
        // The remove command gets the whole group, as the name's command does.
        removeTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        remove.GestureRecognizers.Add(removeTap);

        // The two auto columns size to the check box and the 24-unit icon; the star column gives
        // the name the remaining width.
        var grid = new Grid { ColumnDefinitions = { new(GridLength.Auto), new(GridLength.Star), new(GridLength.Auto) }, Padding = new Thickness(8, 4) };
        grid.Add(check, 0, 0);
        grid.Add(name, 1, 0);
        grid.Add(remove, 2, 0);
        Content = grid;
    }

    public ICommand RequestSelectedItemCommand
    {
        get => (ICommand)GetValue(RequestSelectedItemCommandProperty);
        set => SetValue(RequestSelectedItemCommandProperty, value);
    }

    public ICommand ItemSelectionChangedCommand
    {
        get => (ICommand)GetValue(ItemSelectionChangedCommandProperty);
        set => SetValue(ItemSelectionChangedCommandProperty, value);
    }

    public ICommand RequestRemoveFromFavoritesCommand
    {
        get => (ICommand)GetValue(RequestRemoveFromFavoritesCommandProperty);
        set => SetValue(RequestRemoveFromFavoritesCommandProperty, value);
    }
}
