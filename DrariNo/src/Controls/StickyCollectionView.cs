/*
 * A CollectionView that shows or hides a separate view as its list scrolls. The view passed to
 * StickyElement is made visible once the vertical scroll offset reaches HeightOffset and hidden
 * while the offset is below it. Both event handlers are attached in the constructor and detached
 * when the control is unloaded.
 */
using System.ComponentModel;

namespace DrariNo.Controls;

public class StickyCollectionView : CollectionView
{

    public StickyCollectionView()
    {
        Scrolled += OnCollectionViewScrolled;
        Unloaded += OnUnloaded;
    }

    /// <summary>
    /// Only the constructor attaches these handlers, so once this runs the control stops toggling
    /// the sticky view even if it is loaded again.
    /// </summary>
    void DisposeElements()
    {
        Scrolled -= OnCollectionViewScrolled;
        Unloaded -= OnUnloaded;
    }

    private void OnCollectionViewScrolled(object sender, ItemsViewScrolledEventArgs e)
    {
        if (_stickyHeader != null)
        {
            // With HeightOffset 200, an offset of 150 hides the view and 200 shows it; with the
            // default 0, any scroll event shows it.
            _stickyHeader.IsVisible = e.VerticalOffset >= HeightOffset;
        }
    }

    private void OnUnloaded(object sender, EventArgs e)
    {
        DisposeElements();
    }

    private Microsoft.Maui.Controls.View _stickyHeader;

    /// <summary>
    /// ReferenceTypeConverter lets XAML set this with x:Reference to a named element; it is
    /// write-only and not bindable.
    /// </summary>
    [TypeConverter(typeof(ReferenceTypeConverter))]
    public Microsoft.Maui.Controls.View StickyElement
    {
        set
        {
            _stickyHeader = value;
        }
    }

    public static readonly BindableProperty HeightOffsetProperty =
        BindableProperty.Create("HeightOffset", typeof(int), typeof(StickyCollectionView), 0, BindingMode.TwoWay);

    public int HeightOffset
    {
        get => (int)GetValue(HeightOffsetProperty);
        set => SetValue(HeightOffsetProperty, value);
    }


}
