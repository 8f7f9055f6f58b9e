namespace DrariNo.Views.Lists;

public partial class ListDetailView : ViewBase
{
	public ListDetailView()
	{
		// Builds the bindings and resources declared in XAML, such as EmptyDataTemplate.
		InitializeComponent();
		// The product rows and the group headers are built in code (ListDetailView.ProductItem and .GroupHeader).
		lstProducts.ItemTemplate = new DataTemplate(new ProductItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
		lstProducts.GroupHeaderTemplate = CreateProductFirstGroupHeaderTemplate();
	}
}
