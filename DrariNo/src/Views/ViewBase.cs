using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Controls.Toast;
using DrariNo.ViewModels;

namespace DrariNo.Views;

/// <summary>
/// Base of the app's pages: the page's view model is its binding context, and hears when the page
/// appears, disappears and when the app resumes on it. While on screen the page shows the view
/// model's toasts (PageToasts).
/// </summary>
public class ViewBase : ContentPage
{
    private ViewModelBase _viewModel;

    public ViewBase()
    {
        HandlerChanged += (_, _) => DoOnHandlerChanged();
    }

    public ViewBase(ViewModelBase viewModel) : this()
    {
        ViewModel = viewModel;
    }

    public ViewModelBase ViewModel
    {
        get => _viewModel;
        set
        {
            _viewModel = value;
            BindingContext = value;
        }
    }

    public void Resume() => ViewModel?.Update();

    public T Resolve<T>() => Ioc.Default.GetService<T>();

    public void SetGlobalBindingContext<T>() where T : ViewModelBase => ViewModel = Resolve<T>();

    protected virtual void DoOnHandlerChanged()
    {
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        PageToasts.For(this).Bind(BindingContext as ViewModelBase);
        ViewModel?.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        PageToasts.For(this).Unbind();
        ViewModel?.OnDisappearing();
    }
}
