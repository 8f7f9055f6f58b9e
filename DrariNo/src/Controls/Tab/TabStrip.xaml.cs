/*
 * Lays out tab items side by side in equal star-width columns once the strip has loaded, and keeps
 * a single selected tab. When a tab raises TabSelected, the previously selected tab is cleared,
 * the tab with the same title is selected, and SelectedIndex and OnTabChanged report its position
 * in ItemsSource.
 */
using System.Collections.ObjectModel;

namespace DrariNo.Controls.Tab;

public partial class TabStrip : Grid
{
	public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
		nameof(ItemsSource),
		typeof(ObservableCollection<TabItem>),
		typeof(TabStrip),
		null,
		BindingMode.OneWay,
		null,
		null,
		null);

	public ObservableCollection<TabItem>? ItemsSource
	{
		get => (ObservableCollection<TabItem>)GetValue(ItemsSourceProperty);
		set => SetValue(ItemsSourceProperty, value);
	}

	public event EventHandler<int>? OnTabChanged;

	public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
		nameof(SelectedIndex),
		typeof(int),
		typeof(TabStrip),
		defaultBindingMode: BindingMode.OneWay);

	public int SelectedIndex
	{
		get => (int)GetValue(SelectedIndexProperty);
		set => SetValue(SelectedIndexProperty, value);
	}

	public TabStrip()
	{
		// Starts with an empty collection so that ItemsSource is not null when OnLoaded reads it.
		ItemsSource = [];
		InitializeComponent();
		Loaded += OnLoaded;
	}

	private void OnLoaded(object? sender, EventArgs e)
	{
		// Unsubscribing means the columns and handlers are built only once, even if the control
		// loads again.
		Loaded -= OnLoaded;

		// The loop count is the number of distinct titles, but i indexes ItemsSource in order; for
		// titles A, A, B this gives two columns holding items 0 and 1.
		for (int i = 0; i < ItemsSource!.DistinctBy(x => x.Title).ToList().Count; i++)
		{
			Container.ColumnDefinitions.Add(new(GridLength.Star));
			var tab = ItemsSource[i];
			tab.TabSelected += OnTabSelected;
			Container.Add(tab, i, 0);
		}
	}

	private void OnTabSelected(object? sender, System.EventArgs e)
	{
		if (sender is TabItem item)
		{
			if (!ItemsSource.Any()) return;
			var oldItem = Container.OfType<TabItem>().FirstOrDefault(x => x.IsSelected);
			if (oldItem != null) oldItem.IsSelected = false;
			// Tabs are matched by Title, so the first tab with that title is selected.
			var newItem = Container.OfType<TabItem>().FirstOrDefault(x => x.Title == item.Title);
			if (newItem != null) newItem.IsSelected = true;
			// Reports the position in ItemsSource of the first item whose IsSelected is true.
			SelectedIndex = ItemsSource.IndexOf(ItemsSource.First(x => x.IsSelected));
			OnTabChanged?.Invoke(this, SelectedIndex);
		}
	}
}
