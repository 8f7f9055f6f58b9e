// Stand-in for the FFImageLoading.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

namespace FFImageLoading.Maui;

/// <summary>
/// An Image that names a picture to show while its source loads and one to show when the source
/// cannot be had, and how often and after how long a failed load is tried again. Loading and
/// caching are the platform image service's work; here the source is simply handed to the Image,
/// and a missing source (null or an empty address) shows ErrorPlaceholder instead.
/// </summary>
public class CachedImage : Image
{
    public static readonly BindableProperty LoadingPlaceholderProperty =
        BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

    public static readonly BindableProperty ErrorPlaceholderProperty =
        BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

    public static readonly BindableProperty RetryCountProperty =
        BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 3);

    public static readonly BindableProperty RetryDelayProperty =
        BindableProperty.Create(nameof(RetryDelay), typeof(int), typeof(CachedImage), 250);

    public ImageSource? LoadingPlaceholder
    {
        get => (ImageSource?)GetValue(LoadingPlaceholderProperty);
        set => SetValue(LoadingPlaceholderProperty, value);
    }

    public ImageSource? ErrorPlaceholder
    {
        get => (ImageSource?)GetValue(ErrorPlaceholderProperty);
        set => SetValue(ErrorPlaceholderProperty, value);
    }

    /// <summary>How many more times a failed load is tried.</summary>
    public int RetryCount
    {
        get => (int)GetValue(RetryCountProperty);
        set => SetValue(RetryCountProperty, value);
    }

    /// <summary>Milliseconds to wait before trying a failed load again.</summary>
    public int RetryDelay
    {
        get => (int)GetValue(RetryDelayProperty);
        set => SetValue(RetryDelayProperty, value);
    }

    /// <summary>The picture on screen: Source, or ErrorPlaceholder when Source is missing.</summary>
    public ImageSource? DisplayedSource => IsMissing(Source) ? ErrorPlaceholder : Source;

    static bool IsMissing(ImageSource? source) => source switch
    {
        null => true,
        UriImageSource uri => uri.Uri is null,
        FileImageSource file => string.IsNullOrWhiteSpace(file.File),
        _ => source.IsEmpty
    };
}
