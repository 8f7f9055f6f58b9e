/*
 * Builds, in code, the view for one carousel card: a 342-wide image above a heading, subheading
 * and button, each bound by property name to a HomeCarouselItem-shaped BindingContext, wrapped in
 * a shadowed frame inside an OnboardingCarouselItemLayout.
 */
using FFImageLoading.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using DrariNo.Controls;
using DrariNo.Models.Home;

namespace DrariNo.Views.Home;

public partial class HomeLandingView : ViewBase
{
	/// <summary>
	/// Returns a new view tree on each call; its bindings resolve against whatever BindingContext
	/// the returned layout receives.
	/// </summary>
	private OnboardingCarouselItemLayout CreateCarouselItemView()
	{
		var imgCarouselImage = new CachedImage
		{
			AutomationId = "imgCarouselImage",
			Aspect = Aspect.AspectFill,
			WidthRequest = 342,
			HeightRequest = 108
		};
		imgCarouselImage.SetBinding(CachedImage.SourceProperty, nameof(HomeCarouselItem.ImageUrl));

		var lblCarouselHeading = new Label
		{
			AutomationId = "lblCarouselHeading"
		};
		lblCarouselHeading.SetBinding(Label.TextProperty, nameof(HomeCarouselItem.Heading));

		var lblCarouselSubHeading = new Label
		{
			AutomationId = "lblCarouselSubHeading",
			Margin = new Thickness(0, 0, 0, 12)
		};
		lblCarouselSubHeading.SetBinding(Label.TextProperty, nameof(HomeCarouselItem.SubHeading));

		var btnCarouselButton = new Button
		{
			AutomationId = "btnCarouselButton"
		};
		btnCarouselButton.SetBinding(Button.TextProperty, nameof(HomeCarouselItem.BtnText));
		// The command comes from this view's own BindingContext through source: this, since the
		// card's context is the item; binding the parameter to "." passes the whole item.
		btnCarouselButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RewardPromoButtonActionCommand", source: this));
		btnCarouselButton.SetBinding(Button.CommandParameterProperty, ".");
		// Page resources win over application resources; if neither has the key, the button keeps
		// its default style.
		if (Resources.TryGetValue("TileButtonStyle", out var tileButtonStyle)
			|| (Application.Current?.Resources.TryGetValue("TileButtonStyle", out tileButtonStyle) ?? false))
		{
			btnCarouselButton.Style = tileButtonStyle as Style;
		}

		var textStack = new StackLayout
		{
			Margin = new Thickness(12, 12, 12, 16)
		};
		textStack.Children.Add(lblCarouselHeading);
		textStack.Children.Add(lblCarouselSubHeading);
		textStack.Children.Add(btnCarouselButton);

		var cardContent = new VerticalStackLayout();
		cardContent.Children.Add(imgCarouselImage);
		cardContent.Children.Add(textStack);

		// Width matches the image's 342 so card and image edges line up.
		var cardFrame = new Frame
		{
			BorderColor = Colors.White,
			CornerRadius = 0,
			HasShadow = true,
			WidthRequest = 342,
			Margin = new Thickness(0, 0, 0, 16),
			Padding = new Thickness(0),
			Shadow = new Shadow
			{
				Opacity = 0.1f,
				Radius = 12f,
				Offset = new Point(0, 2)
			},
			Content = cardContent
		};

		var itemLayout = new OnboardingCarouselItemLayout();
		itemLayout.Children.Add(cardFrame);
		return itemLayout;
	}
}
