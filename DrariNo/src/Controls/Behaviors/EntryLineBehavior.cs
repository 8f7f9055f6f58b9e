namespace DrariNo.Behaviors;

/// <summary>
/// Lays an entry out along its line: the entry takes the behavior's HorizontalOptions while
/// attached.
/// </summary>
public class EntryLineBehavior : Behavior<Entry>
{
    public static readonly BindableProperty HorizontalOptionsProperty =
        BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(EntryLineBehavior), LayoutOptions.Fill);

    public LayoutOptions HorizontalOptions
    {
        get => (LayoutOptions)GetValue(HorizontalOptionsProperty);
        set => SetValue(HorizontalOptionsProperty, value);
    }

    protected override void OnAttachedTo(Entry bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.HorizontalOptions = HorizontalOptions;
    }
}
