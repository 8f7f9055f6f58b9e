/*
 * Base view model for list pages that tracks loading and pull-to-refresh state with counters, so
 * overlapping operations keep an indicator on until the last one finishes. RefreshListCommand
 * calls RefreshListAsync, which raises the refresh count, runs the subclass's
 * RefreshListInternalAsync and lowers the count again whether or not that call throws.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;


namespace DrariNo.ViewModels;
public abstract class ListViewModelBase : ViewModelBase
{
    /// <summary>
    /// Number of open loading operations; each StartIsLoading needs a matching StopIsLoading with
    /// the same count for IsLoading to return to false.
    /// </summary>
    private int _loadingCount = 0;
    private int _refreshCount = 0;
    private bool _isLoading = false;
    private bool _isRefreshing = false;

    #region Constructor
    public ListViewModelBase(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService) :
        base(navigationService, configurationService, dynatraceService)
    {
        RefreshListCommand = new AsyncRelayCommand(RefreshListAsync);
    }
    #endregion

    #region Properties

    public bool IsLoading
    {
        get => _isLoading;
        private set => SetProperty(ref _isLoading, value);
    }

    public bool IsRefreshing
    {
        get => _isRefreshing;
        set => SetProperty(ref _isRefreshing, value);
    }

    public AsyncRelayCommand RefreshListCommand { get; }
    #endregion

    #region View Methods
    public async Task RefreshListAsync()
    {
        StartIsRefreshing();

        try
        {
            // Exceptions from the override are swallowed here, and the finally still lowers the
            // refresh count so IsRefreshing does not stay on.
            await RefreshListInternalAsync();
        }
        catch (Exception)
        {
        }
        finally
        {
            StopIsRefreshing();
        }
    }
    #endregion

    #region Helpers

    protected void StartIsLoading(int count = 1)
    {
        // Example: two starts and one stop leave the count at 1, so IsLoading stays true until the
        // second stop brings it to 0.
        _loadingCount += count;

        IsLoading = _loadingCount > 0;
    }

    protected void StopIsLoading(int count = 1)
    {
        _loadingCount -= count;

        IsLoading = _loadingCount > 0;
    }

    /// <summary>
    /// The context is ignored; each call counts as one operation.
    /// </summary>
    protected void StartIsLoading(LoadingDataContext context) => StartIsLoading();

    protected void StopIsLoading(LoadingDataContext context) => StopIsLoading();

    protected void StartIsRefreshing(int count = 1)
    {
        _refreshCount += count;

        IsRefreshing = _refreshCount > 0;
    }

    protected void StopIsRefreshing(int count = 1)
    {
        _refreshCount -= count;

        IsRefreshing = _refreshCount > 0;
    }

    protected void RefreshList()
    {
        // Starts the refresh without awaiting it, for callers that cannot await.
        RefreshListAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Does nothing by default; subclasses override it to reload their data.
    /// </summary>
    protected virtual async Task RefreshListInternalAsync()
    {
        await Task.CompletedTask;
    }
    #endregion
}

/// <summary>
/// What a page is loading; each context counts as one loading operation.
/// </summary>
public enum LoadingDataContext
{
    Product = 1
}
