using CommunityToolkit.Mvvm.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Mopups.Interfaces;
using Mopups.Pages;
using DrariNo.ViewModels;
using DrariNo.ViewModels.More;
using DrariNo.Views;

namespace DrariNo.Services.Device;

/// <summary>
/// The app's navigation. Pages, popups and the Shell's tab roots are registered under their
/// NavigationKeys; opening one resolves the page from the container (its view model comes with it)
/// and hands the parameter to the view model's Initialize. Pages go on the navigation stack of
/// the window's page (the AppShell's current tab, or the NavigationPage of onboarding), popups on
/// the Mopups stack. The app's start: BeginOnboarding shows the onboarding pages, BeginApp the
/// AppShell, BeginOffline the no-internet popup until the connection is back.
/// </summary>
public class NavigationService : INavigationService
{
    private readonly IPopupNavigation _popupNavigation;
    private readonly Dictionary<string, Type> _pages = new();
    private readonly Dictionary<string, Type> _popups = new();
    private readonly Dictionary<string, (Type View, int Index)> _tabs = new();
    private readonly Dictionary<string, object> _parameters = new();

    private PopupPage _offlinePopup;
    private IConnectivityService _offlineConnectivity;

    public NavigationService(IPopupNavigation popupNavigation)
    {
        _popupNavigation = popupNavigation;
    }

    #region Registration

    public void Register<TView>(string viewKey) where TView : Page => _pages[viewKey] = typeof(TView);

    /// <summary>
    /// A popup page is shown through Mopups; any other page registered here is shown modally.
    /// </summary>
    public void RegisterPopup<TView>(string viewKey) where TView : Page => _popups[viewKey] = typeof(TView);

    /// <summary>
    /// A root page of the AppShell: opening its key selects tab tabIndex (0 Home ... 4 More).
    /// </summary>
    public void RegisterTab<TView>(string viewKey, int tabIndex) where TView : Page => _tabs[viewKey] = (typeof(TView), tabIndex);

    #endregion

    #region INavigationService

    public Task NavigateTo(string viewKey) => NavigateTo(viewKey, null);

    public Task NavigateTo(string viewKey, object parameter) => OnMainThread(async () =>
    {
        _parameters[viewKey] = parameter;

        if (_tabs.TryGetValue(viewKey, out var tab))
        {
            await SelectTab(tab.Index, parameter);
        }
        else if (_pages.TryGetValue(viewKey, out var pageType))
        {
            await PushAsync(CreatePage(pageType, parameter), true);
        }
        else if (_popups.ContainsKey(viewKey))
        {
            await ShowPopupCore(viewKey, parameter, true);
        }
        else
        {
            throw new ArgumentException($"No page is registered under '{viewKey}'.", nameof(viewKey));
        }
    });

    /// <summary>
    /// Takes the parameter last passed to the key: it is handed out once.
    /// </summary>
    public object GetParameter(string key) => _parameters.Remove(key, out var parameter) ? parameter : null;

    public Task ShowPopup(string viewKey, bool animate = true) => ShowPopup(viewKey, null, animate);

    public Task ShowPopup(string viewKey, object parameter, bool animate = true) => OnMainThread(() =>
    {
        _parameters[viewKey] = parameter;
        return ShowPopupCore(viewKey, parameter, animate);
    });

    /// <summary>
    /// Closes the top popup (or modal page). Unless suppressUpdate, the view model now on screen is
    /// told to update (ViewModelBase.Update), since the popup may have changed what it shows.
    /// </summary>
    public Task HidePopup(bool suppressUpdate = false) => OnMainThread(async () =>
    {
        Page hidden;
        if (_popupNavigation.PopupStack.Count > 0)
        {
            hidden = _popupNavigation.PopupStack[^1];
            await _popupNavigation.PopAsync();
        }
        else if (RootPage?.Navigation.ModalStack.Count > 0)
        {
            hidden = await RootPage.Navigation.PopModalAsync();
        }
        else
        {
            return;
        }

        if (hidden != null && hidden == _offlinePopup)
        {
            EndOffline();
        }
        else if (!suppressUpdate)
        {
            ViewModelOf(CurrentPage)?.Update();
        }
    });

    /// <summary>
    /// Opens the address outside the app (browser, store, mail...). An http(s) address the device
    /// cannot open is shown in the app's browser page instead.
    /// </summary>
    public async Task NavigateToUrl(string url)
    {
        if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out var uri))
        {
            return;
        }

        try
        {
            if (await Launcher.Default.TryOpenAsync(uri))
            {
                return;
            }
        }
        catch (Exception ex) when (ex is FeatureNotSupportedException or NotImplementedException)
        {
        }

        if ((uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && _pages.ContainsKey(NavigationKeys.More.NativeBrowser))
        {
            await NavigateTo(NavigationKeys.More.NativeBrowser, new NativeBrowserParameters(uri.AbsoluteUri, string.Empty));
        }
    }

    public Task GoBack() => OnMainThread(async () =>
    {
        var navigation = RootPage?.Navigation;
        if (navigation == null)
        {
            return;
        }

        if (navigation.ModalStack.Count > 0)
        {
            await navigation.PopModalAsync();
        }
        else if (navigation.NavigationStack.Count > 1)
        {
            await navigation.PopAsync();
        }
        else
        {
            return;
        }

        // The page back on screen takes what the page left set for it (a sort chosen on the sort page).
        ViewModelOf(CurrentPage)?.Update();
    });

    public Task PopToRootAsync() => OnMainThread(async () =>
    {
        var navigation = RootPage?.Navigation;
        if (navigation != null && navigation.NavigationStack.Count > 1)
        {
            await navigation.PopToRootAsync();
        }
    });

    /// <summary>
    /// The signed-out start: the onboarding landing page in a navigation page of its own, with no
    /// popup left over.
    /// </summary>
    public void BeginOnboarding() => Run(async () =>
    {
        await ClosePopups();
        var onboarding = CreatePage(typeof(Views.Onboarding.OnboardingLandingView), null);
        SetRootPage(new NavigationPage(onboarding));
    });

    /// <summary>
    /// The signed-in start: a new AppShell (its five tabs, Home first).
    /// </summary>
    public void BeginApp() => Run(async () =>
    {
        await ClosePopups();
        SetRootPage(new AppShell());
    });

    /// <summary>
    /// No connection at the start: the no-internet popup (with its retry) over the page on
    /// screen, until the connection comes back or the popup is closed; then EndOffline.
    /// </summary>
    public void BeginOffline() => Run(async () =>
    {
        if (_offlinePopup != null)
        {
            return;
        }

        _offlineConnectivity = Resolve<IConnectivityService>();
        if (_offlineConnectivity != null)
        {
            _offlineConnectivity.IsOfflinePopupShown = true;
            _offlineConnectivity.Connected += OnConnectedWhileOffline;
        }

        if (_popups.TryGetValue(NavigationKeys.Errors.NoInternet, out var popupType)
            && CreatePage(popupType, true) is PopupPage popup)
        {
            _offlinePopup = popup;
            await _popupNavigation.PushAsync(popup);
        }
    });

    /// <summary>
    /// The connection is back: the no-internet popup goes, and the page on screen appears again,
    /// so what waited for the connection (the splash's start) runs now.
    /// </summary>
    public void EndOffline()
    {
        if (_offlineConnectivity != null)
        {
            _offlineConnectivity.Connected -= OnConnectedWhileOffline;
            _offlineConnectivity.IsOfflinePopupShown = false;
            _offlineConnectivity = null;
        }

        var popup = _offlinePopup;
        _offlinePopup = null;

        Run(async () =>
        {
            if (popup != null && _popupNavigation.PopupStack.Contains(popup))
            {
                await _popupNavigation.RemovePageAsync(popup);
            }

            ViewModelOf(CurrentPage)?.OnAppearing();
        });
    }

    public void Quit() => Application.Current?.Quit();

    #endregion

    #region Pages

    private void OnConnectedWhileOffline(object sender, EventArgs e) => EndOffline();

    private async Task ShowPopupCore(string viewKey, object parameter, bool animate)
    {
        if (!_popups.TryGetValue(viewKey, out var popupType))
        {
            // A key registered as a page opens as a page.
            if (_pages.ContainsKey(viewKey) || _tabs.ContainsKey(viewKey))
            {
                await NavigateTo(viewKey, parameter);
                return;
            }

            throw new ArgumentException($"No popup is registered under '{viewKey}'.", nameof(viewKey));
        }

        var page = CreatePage(popupType, parameter);
        if (page is PopupPage popup)
        {
            await _popupNavigation.PushAsync(popup, animate);
        }
        else if (RootPage != null)
        {
            await RootPage.Navigation.PushModalAsync(page, animate);
        }
    }

    /// <summary>
    /// Selects the tab (starting the AppShell first when another root is shown), brings the tab
    /// back to its root page and initializes that page's view model with the parameter.
    /// </summary>
    private async Task SelectTab(int index, object parameter)
    {
        if (RootPage is not AppShell)
        {
            await ClosePopups();
            SetRootPage(new AppShell());
        }

        var shell = (AppShell)RootPage;
        await shell.SelectTab(index);
        if (shell.Navigation.NavigationStack.Count > 1)
        {
            await shell.Navigation.PopToRootAsync(false);
        }

        // The tab's page is made by its ShellContent's template the first time it is shown.
        var tabPage = (shell.CurrentItem?.CurrentItem?.CurrentItem as IShellContentController)?.GetOrCreateContent();
        ViewModelOf(tabPage)?.Initialize(parameter);
    }

    private async Task PushAsync(Page page, bool animate)
    {
        switch (RootPage)
        {
            case Shell shell:
                await shell.Navigation.PushAsync(page, animate);
                break;
            case NavigationPage navigationPage:
                await navigationPage.PushAsync(page, animate);
                break;
            default:
                // The splash (a bare page) has no stack: the page starts one.
                SetRootPage(new NavigationPage(page));
                break;
        }
    }

    /// <summary>
    /// The page from the container (or made with its constructor's services when the container
    /// does not list it), its view model initialized with the parameter. A page that set no view
    /// model of its own gets the one named after it (Views.X.YView: ViewModels.X.YViewModel).
    /// </summary>
    private static Page CreatePage(Type pageType, object parameter)
    {
        var page = (Page)Create(pageType);

        var viewModel = ViewModelOf(page);
        if (viewModel == null && page.BindingContext == null)
        {
            viewModel = ViewModelByName(pageType);
            switch (page)
            {
                case ViewBase viewBase:
                    viewBase.ViewModel = viewModel;
                    break;
                case PopupView popupView:
                    popupView.ViewModel = viewModel;
                    break;
                default:
                    page.BindingContext = viewModel;
                    break;
            }
        }

        viewModel?.Initialize(parameter);
        return page;
    }

    private static ViewModelBase ViewModelByName(Type pageType)
    {
        var name = pageType.FullName?.Replace(".Views.", ".ViewModels.");
        if (name == null)
        {
            return null;
        }

        name = name.EndsWith("View", StringComparison.Ordinal) ? name + "Model" : name + "ViewModel";
        var viewModelType = typeof(ViewModelBase).Assembly.GetType(name);
        return viewModelType != null && typeof(ViewModelBase).IsAssignableFrom(viewModelType)
            ? (ViewModelBase)Create(viewModelType)
            : null;
    }

    private static ViewModelBase ViewModelOf(Page page) => page switch
    {
        null => null,
        ViewBase { ViewModel: not null } viewBase => viewBase.ViewModel,
        PopupView { ViewModel: not null } popupView => popupView.ViewModel,
        _ => page.BindingContext as ViewModelBase
    };

    private static object Create(Type type)
    {
        var services = Services;
        return services == null
            ? Activator.CreateInstance(type)
            : ActivatorUtilities.GetServiceOrCreateInstance(services, type);
    }

    private static T Resolve<T>() where T : class => Services?.GetService(typeof(T)) as T;

    /// <summary>The app's container, or null before IocConfigurationService has set Ioc.Default.</summary>
    private static IServiceProvider Services
    {
        get
        {
            try
            {
                _ = Ioc.Default.GetService(typeof(IServiceProvider));
                return Ioc.Default;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }

    private static Page RootPage => Application.Current?.Windows.FirstOrDefault()?.Page ?? Application.Current?.MainPage;

    private static void SetRootPage(Page page)
    {
        var application = Application.Current;
        if (application == null)
        {
            return;
        }

        var window = application.Windows.FirstOrDefault();
        if (window != null)
        {
            window.Page = page;
        }
        else
        {
            application.MainPage = page;
        }
    }

    /// <summary>
    /// The page on screen: the top popup, else the top modal page, else the page shown by the
    /// window's shell or navigation page.
    /// </summary>
    private Page CurrentPage
    {
        get
        {
            if (_popupNavigation.PopupStack.Count > 0)
            {
                return _popupNavigation.PopupStack[^1];
            }

            var root = RootPage;
            var modal = root?.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                return modal;
            }

            return root switch
            {
                Shell shell => shell.CurrentPage,
                NavigationPage navigationPage => navigationPage.CurrentPage,
                _ => root
            };
        }
    }

    private async Task ClosePopups()
    {
        if (_popupNavigation.PopupStack.Count > 0)
        {
            await _popupNavigation.PopAllAsync(false);
        }
    }

    #endregion

    #region Main thread

    /// <summary>
    /// The running app's dispatcher (its main thread), else the current thread's; null on a host
    /// that has none, where the work runs inline.
    /// </summary>
    private static IDispatcher MainDispatcher
    {
        get
        {
            try
            {
                return Application.Current?.Dispatcher ?? Dispatcher.GetForCurrentThread();
            }
            catch (InvalidOperationException)
            {
                return Dispatcher.GetForCurrentThread();
            }
        }
    }

    /// <summary>
    /// Pages are changed on the main thread: at once when already there, else through the app's
    /// dispatcher.
    /// </summary>
    private static Task OnMainThread(Func<Task> action)
    {
        var dispatcher = MainDispatcher;
        return dispatcher == null || !dispatcher.IsDispatchRequired ? action() : dispatcher.DispatchAsync(action);
    }

    /// <summary>
    /// For the void members: the work runs on the main thread, and a failure is tracked rather
    /// than lost.
    /// </summary>
    private static async void Run(Func<Task> action)
    {
        try
        {
            await OnMainThread(action);
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
    }

    #endregion
}
