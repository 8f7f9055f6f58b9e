using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Controls;
using DrariNo.Controls.Filters;
using DrariNo.Controls.View;
using DrariNo.Events;
using DrariNo.Localization;
using DrariNo.Services.Interfaces;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Cells;
using DrariNo.ViewModels.Lists;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.Views.Lists
{
    public partial class ListsLandingView : ViewBase
    {
    }
}
