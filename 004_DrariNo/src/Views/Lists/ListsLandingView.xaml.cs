namespace DrariNo.Views.Lists;

using CommunityToolkit.Mvvm.Input;
using DrariNo.Analytics;
using DrariNo.Converters;
using DrariNo.Models.Lists;
using DrariNo.ViewModels.Lists;

/// <summary>
/// Lists landing view
/// </summary>
public partial class ListsLandingView : ViewBase
{
	/// <summary>
	/// Creates a new instance of the <see cref="ListsLandingView"/>, and establishes the <see cref="ViewModelBase"/> as its
	/// <see cref="BindableObject.BindingContext"/>
	/// </summary>
	public ListsLandingView()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Handle view tab changes
	/// </summary>
	/// <param name="sender">sender</param>
	/// <param name="e">selection info</param>
	public async void HandleTabTapped(object? sender, TappedEventArgs e)
	{
		if (sender is ScrollView { Parent: Grid gridSender })
		{
			// Captured before the command runs, since the command may change ViewTitle and the
			// analytics event needs the previous tab.
			string oldSelectedTab = ((ListsLandingViewModel) BindingContext).ViewTitle;
			// Children[1] is assumed to be the tab's Label; a different child order throws on the
			// null-forgiving access.
			string targetTabText = (gridSender.Children[1] as Label)!.Text;

			// Navigation and analytics logging run concurrently; a failure in either surfaces
			// here.
			await Task.WhenAll(((ListsLandingViewModel)BindingContext).ViewTitleChangeCommand.ExecuteAsync(targetTabText),
				AnalyticsReporterProvider.EventReporter.LogTabSelectEvent(oldSelectedTab, targetTabText));
		}
	}
}
