using System.Collections;
using System.Windows.Input;

namespace DrariNo.Controls.More;

/// <summary>
/// Behavior of a ListView that runs LoadMoreCommand when the last item of its ItemsSource appears,
/// so the next page is loaded as the user scrolls to the end. It takes the list's binding context.
/// </summary>
public class LazyLoadListView : Behavior<ListView>
{
    public static readonly BindableProperty LoadMoreCommandProperty =
        BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(LazyLoadListView));

    public ICommand LoadMoreCommand
    {
        get => (ICommand)GetValue(LoadMoreCommandProperty);
        set => SetValue(LoadMoreCommandProperty, value);
    }

    protected override void OnAttachedTo(ListView bindable)
    {
        base.OnAttachedTo(bindable);
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnListBindingContextChanged;
        bindable.ItemAppearing += OnItemAppearing;
    }

    protected override void OnDetachingFrom(ListView bindable)
    {
        bindable.BindingContextChanged -= OnListBindingContextChanged;
        bindable.ItemAppearing -= OnItemAppearing;
        BindingContext = null;
        base.OnDetachingFrom(bindable);
    }

    private void OnListBindingContextChanged(object sender, EventArgs e) => BindingContext = ((ListView)sender).BindingContext;

    private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        if (sender is ListView { ItemsSource: IList items } && items.Count > 0 && e.ItemIndex == items.Count - 1
            && LoadMoreCommand?.CanExecute(null) == true)
        {
            LoadMoreCommand.Execute(null);
        }
    }
}
