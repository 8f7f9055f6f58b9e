namespace DrariNo.Views;

/// <summary>
/// A running activity indicator, shown over a page while it loads (bind IsVisible to IsLoading).
/// </summary>
public class LoadingIndicator : ContentView
{
    public LoadingIndicator()
    {
        AutomationId = "loadingIndicator";
        Content = new ActivityIndicator { IsRunning = true, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
    }
}
