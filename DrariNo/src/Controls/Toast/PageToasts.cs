using System.Runtime.CompilerServices;
using DrariNo.Services.Device;
using DrariNo.ViewModels;

namespace DrariNo.Controls.Toast;

/// <summary>
/// Shows the toasts of a page's or popup's view model on that page through ToastManager, as
/// WalletDrawer does for its own: ViewBase and PopupView bind it while they are on screen. The
/// toasts lie over the page's content grid (a content that is no grid is put in one). A timed toast
/// still showing when its page leaves the screen (a popup closed right after its message) goes on,
/// for the rest of its time, on the page then on screen.
/// </summary>
internal sealed class PageToasts
{
    private static readonly ConditionalWeakTable<ContentPage, PageToasts> Pages = new();

    private readonly ContentPage _page;
    private readonly Dictionary<Microsoft.Maui.Controls.View, (ShowToastEventArgs Toast, DateTime Until)> _timed = new();
    private ToastManager _toastManager;
    private ViewModelBase _viewModel;

    private PageToasts(ContentPage page)
    {
        _page = page;
    }

    public static PageToasts For(ContentPage page) => Pages.GetValue(page, p => new PageToasts(p));

    /// <summary>The page is on screen: its view model's toasts show on it.</summary>
    public void Bind(ViewModelBase viewModel)
    {
        Unbind();
        _viewModel = viewModel;
        if (_viewModel is not null)
        {
            _viewModel.ToastRequested += OnToastRequested;
            _viewModel.ToastCleared += OnToastCleared;
        }
    }

    /// <summary>The page left the screen: its timed toasts go on on the page that took it.</summary>
    public void Unbind()
    {
        if (_viewModel is not null)
        {
            _viewModel.ToastRequested -= OnToastRequested;
            _viewModel.ToastCleared -= OnToastCleared;
            _viewModel = null;
        }

        var showing = _timed.Where(t => _toastManager.Toasts.Contains(t.Key)).ToList();
        _timed.Clear();
        if (showing.Count == 0)
        {
            return;
        }

        // Once the page is gone: the page on screen then is the one beneath.
        _page.Dispatcher.Dispatch(() =>
        {
            if (DeviceService.CurrentPage is not ContentPage shown || shown == _page)
            {
                return;
            }

            foreach (var (view, (toast, until)) in showing)
            {
                _toastManager.Remove(view);
                var seconds = (int)Math.Ceiling((until - DateTime.UtcNow).TotalSeconds);
                if (seconds > 0)
                {
                    For(shown).Show(toast, seconds);
                }
            }
        });
    }

    private void OnToastRequested(object sender, ShowToastEventArgs e) => Show(e, e.SecondsToDisplay);

    private void OnToastCleared(object sender, ClearToastEventArgs e) => _toastManager?.ClearPersistentToasts();

    private void Show(ShowToastEventArgs e, int secondsToDisplay)
    {
        if (_toastManager is null)
        {
            if (_page.Content is not Grid container)
            {
                var content = _page.Content;
                _page.Content = container = new Grid();
                if (content is not null)
                {
                    container.Add(content);
                }
            }
            _toastManager = new ToastManager(container);
        }

        var view = _toastManager.ShowToast(e, secondsToDisplay);
        if (secondsToDisplay > 0)
        {
            _timed[view] = (e, DateTime.UtcNow.AddSeconds(secondsToDisplay));
        }
    }
}
