/*
 * Builds the home landing page in code, binding every control by property name to
 * HomeLandingViewModel members through the page's BindingContext. BuildLayout builds a header of
 * command buttons and a tappable search box, an optional alert bar, and a pull-to-refresh
 * scrolling body. The body holds a carousel, a rewards section (picked-for-you products and
 * coupons) and a buy-it-again section. The static helpers make the repeated pieces. Item templates
 * use an ancestor binding-context lookup, because inside a list each item's own BindingContext is
 * the item rather than the view model.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using DrariNo.ViewModels.Home;
using Microsoft.Maui.Controls.Xaml;

namespace DrariNo.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeLandingView : ViewBase
    {
        /// <summary>
        /// Assigns a new tree to Content each time it runs, so a second call replaces the whole
        /// page rather than adding to it.
        /// </summary>
        private void BuildLayout()
        {
            this.SetBinding(TitleProperty, nameof(HomeLandingViewModel.Title));

            var header = new HorizontalStackLayout { Spacing = 8, Padding = new Thickness(12, 8) };
            // These header buttons bind only Command, with no CommandParameter, so each command
            // runs with a null parameter.
            header.Children.Add(CreateCommandButton("My Store", nameof(HomeLandingViewModel.ToggleStoreDetailsVisibilityCommand)));
            header.Children.Add(CreateCommandButton("Notifications", nameof(HomeLandingViewModel.NavigateToNotificationsPageCommand)));
            header.Children.Add(CreateCommandButton("Scan", nameof(HomeLandingViewModel.NavigateToScannerCommand)));

            // The search "box" is a Border with a fixed label, not an Entry, so it takes no text;
            // a tap only runs the navigation command.
            var searchTap = new TapGestureRecognizer();
            searchTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(HomeLandingViewModel.NavigateToSearchPageCommand));
            var searchBox = new Border
            {
                Padding = new Thickness(12, 8),
                Content = new Label { Text = "Search products" }
            };
            searchBox.GestureRecognizers.Add(searchTap);
            header.Children.Add(searchBox);

            var alertTap = new TapGestureRecognizer();
            alertTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(HomeLandingViewModel.ViewAlertDetailsCommand));
            // The tap passes the current AlertBarAction value as the parameter, so the command
            // acts on whatever alert is showing when tapped.
            alertTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(HomeLandingViewModel.AlertBarAction));
            var alertText = new Label();
            alertText.SetBinding(Label.TextProperty, nameof(HomeLandingViewModel.AlertBarText));
            var alertBar = new Border
            {
                Padding = new Thickness(12, 8),
                Content = alertText
            };
            alertBar.GestureRecognizers.Add(alertTap);
            // When HasAlertBar is false the bar is hidden, and its Auto-height row has nothing
            // visible to size to.
            alertBar.SetBinding(IsVisibleProperty, nameof(HomeLandingViewModel.HasAlertBar));

            var carousel = new CarouselView { HeightRequest = 200 };
            carousel.SetBinding(CarouselView.IsScrollAnimatedProperty, nameof(HomeLandingViewModel.IsAnimating));
            carousel.SetBinding(IsVisibleProperty, nameof(HomeLandingViewModel.HasCarouselItems));
            carousel.SetBinding(ItemsView.ItemsSourceProperty, nameof(HomeLandingViewModel.CarouselItems));
            // Binding Position ties the shown slide to CarouselIndex, while IsScrollAnimated,
            // bound to IsAnimating, controls whether position changes animate.
            carousel.SetBinding(CarouselView.PositionProperty, nameof(HomeLandingViewModel.CarouselIndex));

            var rewardsSection = new VerticalStackLayout { Spacing = 12 };
            // Hiding this outer stack also hides both nested sections, even when
            // HasPickedForYouProducts or HasCoupons is true.
            rewardsSection.SetBinding(IsVisibleProperty, nameof(HomeLandingViewModel.ShowRewardsSection));

            var pickedForYouSection = new VerticalStackLayout { Spacing = 8 };
            pickedForYouSection.SetBinding(IsVisibleProperty, nameof(HomeLandingViewModel.HasPickedForYouProducts));
            pickedForYouSection.Children.Add(CreateCommandButton("See all", nameof(HomeLandingViewModel.SeeAllPickedForYouDealsCommand)));
            pickedForYouSection.Children.Add(CreateCommandButton("Change list", nameof(HomeLandingViewModel.ChangeShoppingListCommand)));
            pickedForYouSection.Children.Add(CreateSelectedListLabel());
            var pickedForYouList = CreateProductList();
            pickedForYouList.SetBinding(ItemsView.ItemsSourceProperty, nameof(HomeLandingViewModel.PickedForYouSectionItems));
            pickedForYouSection.Children.Add(pickedForYouList);
            rewardsSection.Children.Add(pickedForYouSection);

            var couponSection = new VerticalStackLayout { Spacing = 8 };
            couponSection.SetBinding(IsVisibleProperty, nameof(HomeLandingViewModel.HasCoupons));
            couponSection.Children.Add(CreateCommandButton("See all", nameof(HomeLandingViewModel.SeeAllCouponsCommand)));
            var couponList = new CollectionView
            {
                ItemsLayout = LinearItemsLayout.Horizontal,
                ItemTemplate = new DataTemplate(() =>
                {
                    var item = new VerticalStackLayout { Spacing = 4 };

                    var viewTap = new TapGestureRecognizer();
                    // Inside the template the BindingContext is the coupon item, so the command is
                    // found on the ancestor view model; "." sends the coupon itself as the
                    // parameter.
                    viewTap.SetBinding(TapGestureRecognizer.CommandProperty, CreateViewModelBinding(nameof(HomeLandingViewModel.ViewCouponCommand)));
                    viewTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    item.GestureRecognizers.Add(viewTap);

                    // The Clip button sits inside the tappable stack, so the item has two separate
                    // actions: view on tap, add to wallet on the button.
                    var clipButton = new Button { Text = "Clip" };
                    clipButton.SetBinding(Button.CommandProperty, CreateViewModelBinding(nameof(HomeLandingViewModel.AddCouponToWalletCommand)));
                    clipButton.SetBinding(Button.CommandParameterProperty, ".");
                    item.Children.Add(clipButton);

                    return item;
                })
            };
            couponList.SetBinding(ItemsView.ItemsSourceProperty, nameof(HomeLandingViewModel.CouponSectionItems));
            couponSection.Children.Add(couponList);
            rewardsSection.Children.Add(couponSection);

            // Unlike the sections above, this one has no IsVisible binding, so it shows even when
            // BuyItAgainSectionItems is empty; its "See all" button comes after the list.
            var buyItAgainSection = new VerticalStackLayout { Spacing = 8 };
            // A fresh label per section is needed because one view can have only one parent; both
            // labels show the same SelectedShoppingListDisplay.
            buyItAgainSection.Children.Add(CreateSelectedListLabel());
            var buyItAgainList = CreateProductList();
            buyItAgainList.SetBinding(ItemsView.ItemsSourceProperty, nameof(HomeLandingViewModel.BuyItAgainSectionItems));
            buyItAgainSection.Children.Add(buyItAgainList);
            buyItAgainSection.Children.Add(CreateCommandButton("See all", nameof(HomeLandingViewModel.SeeAllBuyItAgainCommand)));

            var body = new VerticalStackLayout { Spacing = 16, Padding = new Thickness(12) };
            body.Children.Add(carousel);
            body.Children.Add(rewardsSection);
            body.Children.Add(buyItAgainSection);

            // The ScrollView sits inside the RefreshView so the pull gesture starts refreshes;
            // binding IsRefreshing lets the view model stop the spinner.
            var refreshView = new RefreshView { Content = new ScrollView { Content = body } };
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(HomeLandingViewModel.RefreshCommand));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(HomeLandingViewModel.IsRefreshing));

            // Rows are header, alert bar, then a star row that gives the body all the remaining
            // height, so only the body scrolls.
            var root = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            // Grid.Add takes column then row, so all three views share column 0 and stack in rows
            // 0 to 2.
            root.Add(header, 0, 0);
            root.Add(alertBar, 0, 1);
            root.Add(refreshView, 0, 2);

            Content = root;
        }

        /// <summary>
        /// The path resolves against the button's inherited BindingContext. That works for
        /// page-level buttons but would need an ancestor binding inside an item template.
        /// </summary>
        private static Button CreateCommandButton(string text, string commandPath)
        {
            var button = new Button { Text = text };
            button.SetBinding(Button.CommandProperty, commandPath);
            return button;
        }

        private static Label CreateSelectedListLabel()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, nameof(HomeLandingViewModel.SelectedShoppingListDisplay));
            return label;
        }

        /// <summary>
        /// FindAncestorBindingContext walks up the visual tree to the first element whose
        /// BindingContext is a HomeLandingViewModel. The given path is then read from that view
        /// model, not from the list item.
        /// </summary>
        private static Binding CreateViewModelBinding(string path)
        {
            return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(HomeLandingViewModel)));
        }

        /// <summary>
        /// Each call makes a new horizontal list and template, so the two product sections share no
        /// instances. Every product item gets the same three actions: tap for details, Add and
        /// Favorite. Each action passes the product as its parameter.
        /// </summary>
        private static CollectionView CreateProductList()
        {
            return new CollectionView
            {
                ItemsLayout = LinearItemsLayout.Horizontal,
                ItemTemplate = new DataTemplate(() =>
                {
                    var item = new VerticalStackLayout { Spacing = 4 };

                    var detailsTap = new TapGestureRecognizer();
                    detailsTap.SetBinding(TapGestureRecognizer.CommandProperty, CreateViewModelBinding(nameof(HomeLandingViewModel.NavigateToProductDetailsCommand)));
                    detailsTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    item.GestureRecognizers.Add(detailsTap);

                    var addButton = new Button { Text = "Add" };
                    // Like the details tap, Add and Favorite find their commands on the page's
                    // view model through the ancestor lookup, and "." sends the product item.
                    addButton.SetBinding(Button.CommandProperty, CreateViewModelBinding(nameof(HomeLandingViewModel.AddProductToListCommand)));
                    addButton.SetBinding(Button.CommandParameterProperty, ".");
                    item.Children.Add(addButton);

                    var favoriteButton = new Button { Text = "Favorite" };
                    favoriteButton.SetBinding(Button.CommandProperty, CreateViewModelBinding(nameof(HomeLandingViewModel.FavoriteItemActionCommand)));
                    favoriteButton.SetBinding(Button.CommandParameterProperty, ".");
                    item.Children.Add(favoriteButton);

                    return item;
                })
            };
        }
    }
}
