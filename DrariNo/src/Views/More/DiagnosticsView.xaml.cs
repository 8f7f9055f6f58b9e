/*
 * Diagnostics popup code-behind: builds the XAML content, then takes its view model from the
 * default service container.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using DrariNo.Controls.View;
using DrariNo.ViewModels.More;
using Page = Microsoft.Maui.Controls.Page;

namespace DrariNo.Views.More;

public partial class DiagnosticsView : PopupView
{
    public DiagnosticsView()
    {
        InitializeComponent();
        
        // GetService yields null when DiagnosticsViewModel is not registered.
        ViewModel = Ioc.Default.GetService<DiagnosticsViewModel>();
    }
}
