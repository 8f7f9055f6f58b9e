/*
 * Builds the page from its compiled XAML and binds it to a view model the caller supplies.
 */
using CommunityToolkit.Maui.Behaviors;
using Flipp.Api;
using Flipp.Api.ApiClient;
using Flipp.Api.Config;
using Flipp.Api.Model;
using Flipp.Components;
using The49.Maui.BottomSheet;
using JALVIRIO.Flipp.Constants;
using static DrariNo.Helpers.GlobalAnalytics;
using System.Runtime.CompilerServices;
using Microsoft.AppCenter.Crashes;

namespace DrariNo.Views.Lists;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ListDetailView : ViewBase
{
    public ListDetailView(BaseViewModel viewModel)
    {
        InitializeComponent();
        // Assigned after InitializeComponent, so the XAML elements already exist and inherit this
        // binding context.
        BindingContext = viewModel;
    }
}
