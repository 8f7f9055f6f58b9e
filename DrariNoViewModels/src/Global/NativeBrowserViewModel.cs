namespace DrariNo.ViewModels.More;

public partial class NativeBrowserViewModel : ViewModelBase
{
    [ObservableProperty]
    private string _url = string.Empty;

    public NativeBrowserViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService) : base(navigationService, configurationService, dynatraceService)
    {
    }

    /// <summary>
    /// This is the initialize internal.
    /// </summary>
    /// <param name="parameter"> The parameter. </param>
    protected override async void InitializeInternal(object parameter)
    {
        // The base initialization runs first, before this view model sets its own Url and Title.
        base.InitializeInternal(parameter);

        // Any parameter other than NativeBrowserParameters, including null, makes the page
        // navigate back instead of showing a blank page.
        if (parameter is NativeBrowserParameters browserParameter)
        {
            Url = browserParameter.Url;
            Title = browserParameter.Title;
            // Returning here stops the back navigation below from running after a valid parameter.
            return;
        }

        // The method is async void, so an exception thrown by GoBack is not seen by the caller of
        // InitializeInternal.
        await GoBack();
    }
}

/// <summary>
/// NativeBrowserParameters
/// </summary>
public class NativeBrowserParameters
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NativeBrowserParameters" /> class.
    /// </summary>
    /// <param name="url">The url.</param>
    /// <param name="title">The title.</param>
    public NativeBrowserParameters(
        string url,
        string title)
    {
        Url = url;
        Title = title;
    }

    /// <summary>
    /// get url section
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// gets title section
    /// </summary>
    public string Title { get; set; }
}
