/*
 * Builds the template for promo tiles: each tile shows an item's image, and tapping it runs the
 * view's promo command with that item.
 */
using Microsoft.Maui.Layouts;
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.Localization;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Home;
using DrariNo.Models.Home;

namespace DrariNo.Views.Home;

public partial class HomeLandingView : ViewBase
{
    private DataTemplate CreatePromoTileTemplate()
    {
        // The factory runs once per displayed item, so each tile gets its own image and container.
        return new DataTemplate(() =>
        {
            var promoTileImage = new CommandableImage
            {
                AutomationId = "imgPromoTileImage",
                Aspect = Aspect.AspectFit
            };
            promoTileImage.SetBinding(CommandableImage.SourceProperty, nameof(HomeCarouselItem.ImageUrl));
            // The tile's own BindingContext is the item, so the command is found on the view's
            // BindingContext.
            promoTileImage.SetBinding(CommandableImage.CommandProperty,
                new Binding("BindingContext.RewardPromoButtonActionCommand", source: this));
            // SelfPath hands the whole bound item to the command.
            promoTileImage.SetBinding(CommandableImage.CommandParameterProperty, Binding.SelfPath);

            var contentWidgetContainer = new VerticalStackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(5, 0, 5, 0),
                Children =
                {
                    promoTileImage
                }
            };

            return contentWidgetContainer;
        });
    }
}
