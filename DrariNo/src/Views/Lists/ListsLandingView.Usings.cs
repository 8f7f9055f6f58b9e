using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Localization;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Lists;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.Views.Lists
{
    public partial class ListsLandingView : ViewBase
    {
    }
}
