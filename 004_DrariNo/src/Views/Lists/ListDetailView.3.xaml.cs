namespace DrariNo.Views.Lists;

public partial class ListDetailView : ViewBase
{
	public ListDetailView()
	{
		// Builds the bindings and resources declared in XAML, such as EmptyDataTemplate.
		InitializeComponent();
	}
}
