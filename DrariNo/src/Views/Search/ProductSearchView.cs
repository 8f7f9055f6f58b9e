using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui.Behaviors;
using DrariNo.ViewModels.Search;
using DrariNo.Views;
using DrariNo.ViewModels;
using DrariNo.Views.Lists;

namespace DrariNo.Views.Search;

public partial class ProductSearchView : ViewBase
{
}
