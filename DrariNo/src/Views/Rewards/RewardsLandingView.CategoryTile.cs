/*
 * Builds in code the item template for reward category tiles, each a framed grid holding a title
 * label and a thin underline. The bound category's selection state drives the frame's background
 * through a converter and also shows or hides the underline. Tapping a tile runs the page view
 * model's category command with that tile's category. Resources are looked up on the page first,
 * then on the application.
 */
using DrariNo.Controls;
using DrariNo.ViewModels.Coupons.Support;

namespace DrariNo.Views.Rewards;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RewardsLandingView : ViewBase
{
	public RewardsLandingView()
	{
		InitializeComponent();
		SetGlobalBindingContext<DrariNo.ViewModels.Rewards.RewardsLandingViewModel>(); // the Shell's tab makes this page: its view model, as the other tabs'
	}

	/// <summary>
	/// Each time the template is used, the lambda builds a fresh tile tree for one category item.
	/// </summary>
	private DataTemplate CreateCategoryTemplate()
	{
		return new DataTemplate(() =>
		{
			var stack = new StackLayout
			{
				Margin = new Thickness(5)
			};

			var frame = new Frame
			{
				StyleId = "frmCatagory",
				AutomationId = "frmCatagory",
				Padding = new Thickness(5)
			};
			frame.SetBinding(VisualElement.BackgroundColorProperty,
				new Binding(nameof(Category.IsSelected), converter: FindResource("selectedColorConverter") as IValueConverter));
			// If the key is missing or its value is not a Color, the frame keeps its default
			// border.
			if (FindResource("DarkGreyColor") is Color borderColor)
				frame.BorderColor = borderColor;
			frame.SetDynamicResource(Microsoft.Maui.Controls.Frame.CornerRadiusProperty, "ButtonRoundedCorner");

			var grid = new CommandableGrid
			{
				Padding = new Thickness(5, 0)
			};
			// The tile's own context is the Category item, so the binding climbs to the nearest
			// Page to reach the page's view model.
			grid.SetBinding(CommandableGrid.CommandProperty,
				new Binding("BindingContext.GetCouponsByCategoryCommand",
					source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Page))));
			// The "." path passes the whole bound Category as the command parameter.
			grid.SetBinding(CommandableGrid.CommandParameterProperty, new Binding("."));

			var title = new Label
			{
				StyleId = "lblTitle",
				AutomationId = "lblTitle",
				Style = FindResource("StickyButon1TextStyle") as Style,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				TextColor = Colors.Black
			};
			title.SetBinding(Label.TextProperty, new Binding(nameof(Category.Title)));
			grid.Children.Add(title);

			var underline = new Border
			{
				StyleId = "brdTitle",
				AutomationId = "brdTitle",
				HeightRequest = 1,
				Margin = new Thickness(5, 15, 5, 0)
			};
			underline.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(Category.IsSelected)));
			underline.SetDynamicResource(VisualElement.BackgroundColorProperty, "DarkGreyColor");
			underline.SetDynamicResource(Border.StrokeProperty, "DarkGreyColor");
			grid.Children.Add(underline);

			frame.Content = grid;
			stack.Children.Add(frame);
			return stack;
		});
	}

	/// <summary>
	/// A page resource wins over an application resource with the same key. The result is null when
	/// neither has the key, so the "as" casts above give null instead of throwing.
	/// </summary>
	private object FindResource(string key)
	{
		if (Resources != null && Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}
}
