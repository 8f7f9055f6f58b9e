/*
 * Renders one tab as a centred label whose text is bound to the tab's own Title. Tapping does not
 * change IsSelected: it only raises TabSelected, so whatever handles the event must set IsSelected
 * on the tabs.
 */
namespace DrariNo.Controls.Tab;

/// <summary>
/// One tab of a TabStrip: shows its Title, bold while selected, and raises TabSelected when tapped.
/// </summary>
public class TabItem : ContentView
{
	public static readonly BindableProperty TitleProperty =
		BindableProperty.Create(nameof(Title), typeof(string), typeof(TabItem), string.Empty);

	/// <summary>
	/// The callback writes the font straight to the label, bold for true and none for false; as it
	/// runs only on change, the label starts plain, matching the default of false.
	/// </summary>
	public static readonly BindableProperty IsSelectedProperty =
		BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabItem), false,
			propertyChanged: (b, _, n) => ((TabItem)b)._label.FontAttributes = (bool)n ? FontAttributes.Bold : FontAttributes.None);

	private readonly Label _label = new() { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

	public event EventHandler? TabSelected;

	public TabItem()
	{
		_label.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
		var tap = new TapGestureRecognizer();
		tap.Tapped += (_, _) => TabSelected?.Invoke(this, EventArgs.Empty);
		GestureRecognizers.Add(tap);
		Content = _label;
	}

	public string Title
	{
		get => (string)GetValue(TitleProperty);
		set => SetValue(TitleProperty, value);
	}

	public bool IsSelected
	{
		get => (bool)GetValue(IsSelectedProperty);
		set => SetValue(IsSelectedProperty, value);
	}
}
