/*
 * A tappable image that toggles a bool and shows one of two image sources to match it. A tap flips
 * IsChecked. The property-changed callback then raises CheckedChanged and swaps the shown image.
 * Changing either image source also refreshes the display. Two-way binding sends taps back to the
 * bound value.
 */
namespace DrariNo.Controls;

public class ImageCheckBox : ContentView
{
    public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(ImageCheckBox), false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                var checkBox = (ImageCheckBox)bindable;
                // Handlers run before the image swaps, though IsChecked already holds the new
                // value.
                checkBox.CheckedChanged?.Invoke(checkBox, new CheckedChangedEventArgs((bool)newValue));
                checkBox.UpdateImage();
            });

    public static readonly BindableProperty CheckedImageProperty =
        BindableProperty.Create(nameof(CheckedImage), typeof(ImageSource), typeof(ImageCheckBox), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, value, newValue) =>
        {
            ((ImageCheckBox)bindable).UpdateImage();
        });

    public static readonly BindableProperty UncheckedImageProperty =
        BindableProperty.Create(nameof(UncheckedImage), typeof(ImageSource), typeof(ImageCheckBox), defaultBindingMode: BindingMode.OneWay, propertyChanged: (bindable, value, newValue) =>
        {
            ((ImageCheckBox)bindable).UpdateImage();
        });

    public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

    public ImageCheckBox()
    {
        var tapGestureRecognizer = new TapGestureRecognizer();
        // Taps go through the bindable setter, so they reach the same callback as a binding
        // change.
        tapGestureRecognizer.Tapped += (s, e) => IsChecked = !IsChecked;
        GestureRecognizers.Add(tapGestureRecognizer);

        // Content must stay an Image, because UpdateImage casts it and any other view would throw.
        Content = new Image();
        // Here IsChecked is false and no image is set yet, so the Image starts with a null source.
        UpdateImage();
    }

    public ImageSource CheckedImage
    {
        get => (ImageSource)GetValue(CheckedImageProperty);
        set => SetValue(CheckedImageProperty, value);
    }

    public ImageSource UncheckedImage
    {
        get => (ImageSource)GetValue(UncheckedImageProperty);
        set => SetValue(UncheckedImageProperty, value);
    }

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }

    private void UpdateImage()
    {
        ((Image)Content).Source = IsChecked ? CheckedImage : UncheckedImage;
    }
}
