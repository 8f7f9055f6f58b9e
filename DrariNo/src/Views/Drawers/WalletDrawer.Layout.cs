/*
 * Builds the wallet drawer's view tree in code. A two-row grid holds the title, a Code128 barcode
 * and the member number in its first row, and in its second row a summary scroll and a
 * percent-back offer list. Both second-row views, and a translucent overlay placed over the first
 * row, are shown or hidden by binding DisplayState through one shared converter. The overlay and
 * the offer list use the same converter parameter, so they appear together. Two nested classes
 * build the items of the offer lists.
 */
using DrariNo.Controllers;
using DrariNo.Controls;
using DrariNo.Converters.Wallet;
using DrariNo.ViewModels.Drawers;
using ZXing.Net.Maui.Controls;

namespace DrariNo.Views.Drawers;

public partial class WalletDrawer : ContentView
{
    private Grid Container;
    private Label lblWalletTitle;
    private StackLayout stkSpacer;
    private Label lblBarcodeHelp;
    private BarcodeGeneratorView barMemberId;
    private Label lblMemberId;
    private Label lblRewardsPointsTitle;
    private Label lblExpiringRewards;
    private Label lblRewardsPointsValue;
    private Label lblClippedSavingsTitle;
    private Label lblClippedSavingsHelp;
    private CommandableLabel lblClippedSavingsView;
    private Label lblPercentBackOfferTitle;
    private Label lblPercentBackOfferBody;
    private Button lblSelectBonus;

    /// <summary>
    /// The converter is registered first, because the later FindResource lookup for it would
    /// otherwise throw.
    /// </summary>
    private void InitializeComponent()
    {
        Resources.Add("walletDisplayStateConverter", new WalletDisplayStateConverter());

        Container = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) },
            Margin = new Thickness(16, 24)
        };

        // Header, barcode and member number
        var headerStack = new VerticalStackLayout();

        var titleRow = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 12
        };
        titleRow.Children.Add(new Image
        {
            Source = ImageSource.FromFile("icon_barcode"),
            HeightRequest = 26
        });
        lblWalletTitle = new Label
        {
            Style = (Style)FindResource("Title24Style"),
            VerticalOptions = LayoutOptions.Center
        };
        lblWalletTitle.SetBinding(Label.TextProperty, "Title");
        titleRow.Children.Add(lblWalletTitle);
        headerStack.Children.Add(titleRow);

        stkSpacer = new StackLayout { HeightRequest = 48 };
        headerStack.Children.Add(stkSpacer);

        lblBarcodeHelp = new Label
        {
            Text = Localization.AppResources.WalletBarcodeHelp,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center
        };
        headerStack.Children.Add(lblBarcodeHelp);

        var barcodeGrid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) }
        };
        barMemberId = new BarcodeGeneratorView
        {
            ForegroundColor = Colors.Black,
            Format = ZXing.Net.Maui.BarcodeFormat.Code128,
            WidthRequest = 300,
            HeightRequest = 100,
            Margin = new Thickness(3)
        };
        barMemberId.SetBinding(BarcodeGeneratorView.ValueProperty, "AliasNumber");
        Grid.SetRowSpan(barMemberId, 2);
        barcodeGrid.Children.Add(barMemberId);

        lblMemberId = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            BackgroundColor = Colors.White,
            Padding = new Thickness(24, 3)
        };
        lblMemberId.SetBinding(Label.TextProperty, "AliasNumber");
        Grid.SetRow(lblMemberId, 1);
        barcodeGrid.Children.Add(lblMemberId);
        headerStack.Children.Add(barcodeGrid);

        headerStack.Children.Add(new BoxView
        {
            Style = (Style)FindResource("Spacer"),
            Margin = new Thickness(0, 12)
        });
        Container.Children.Add(headerStack);

        // Dimming overlay while the offers are shown
        var displayStateConverter = (IValueConverter)FindResource("walletDisplayStateConverter");
        var overlay = new StackLayout
        {
            Background = new SolidColorBrush(new Color(1f, 1f, 1f, 0.4f))
        };
        overlay.SetBinding(IsVisibleProperty, new Binding("DisplayState", converter: displayStateConverter, converterParameter: "MoneyBackOffers"));
        Container.Children.Add(overlay);

        // Summary
        var summaryScroll = new ScrollView
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Never
        };
        summaryScroll.SetBinding(IsVisibleProperty, new Binding("DisplayState", converter: displayStateConverter, converterParameter: "Summary"));
        Grid.SetRow(summaryScroll, 1);

        var summaryStack = new VerticalStackLayout();

        var summaryGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(36)),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
        };

        var rewardsTitleStack = new VerticalStackLayout
        {
            IsVisible = BannerController.IsNotFenreLia,
            HeightRequest = 36
        };
        Grid.SetRow(rewardsTitleStack, 0);
        Grid.SetColumn(rewardsTitleStack, 0);
        lblRewardsPointsTitle = new Label
        {
            Text = Localization.AppResources.WalletRewardsPointsTitle,
            Style = (Style)FindResource("BlackBoldText"),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };
        rewardsTitleStack.Children.Add(lblRewardsPointsTitle);
        lblExpiringRewards = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            FontSize = 14
        };
        lblExpiringRewards.SetBinding(Label.TextProperty, "RewardsExpirationText");
        rewardsTitleStack.Children.Add(lblExpiringRewards);
        summaryGrid.Children.Add(rewardsTitleStack);

        lblRewardsPointsValue = new Label
        {
            IsVisible = BannerController.IsNotFenreLia,
            Style = (Style)FindResource("BlueBoldText"),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            FontAttributes = FontAttributes.Bold,
            FontSize = 16
        };
        lblRewardsPointsValue.SetBinding(Label.TextProperty, "RewardsPointsText");
        Grid.SetRow(lblRewardsPointsValue, 0);
        Grid.SetColumn(lblRewardsPointsValue, 1);
        summaryGrid.Children.Add(lblRewardsPointsValue);

        var rewardsSpacer = new BoxView
        {
            IsVisible = BannerController.IsNotFenreLia,
            Style = (Style)FindResource("Spacer"),
            Margin = new Thickness(0, 12)
        };
        Grid.SetRow(rewardsSpacer, 1);
        Grid.SetColumn(rewardsSpacer, 0);
        Grid.SetColumnSpan(rewardsSpacer, 2);
        summaryGrid.Children.Add(rewardsSpacer);

        var clippedSavingsStack = new StackLayout();
        Grid.SetRow(clippedSavingsStack, 2);
        Grid.SetColumn(clippedSavingsStack, 0);
        lblClippedSavingsTitle = new Label
        {
            Style = (Style)FindResource("BlackBoldText"),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };
        lblClippedSavingsTitle.SetBinding(Label.TextProperty, "ClippedSavingsTitle");
        clippedSavingsStack.Children.Add(lblClippedSavingsTitle);
        lblClippedSavingsHelp = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            FontSize = 14
        };
        lblClippedSavingsHelp.SetBinding(Label.TextProperty, "ClippedSavingsHelp");
        clippedSavingsStack.Children.Add(lblClippedSavingsHelp);
        summaryGrid.Children.Add(clippedSavingsStack);

        lblClippedSavingsView = new CommandableLabel
        {
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            FontSize = 14,
            TextColor = (Color)FindResource("BrandTextColor")
        };
        lblClippedSavingsView.SetBinding(Label.TextProperty, "ClippedSavingsCtaText");
        lblClippedSavingsView.SetBinding(CommandableLabel.CommandProperty, "GoToMyClippedSavingsCommand");
        Grid.SetRow(lblClippedSavingsView, 2);
        Grid.SetColumn(lblClippedSavingsView, 1);
        summaryGrid.Children.Add(lblClippedSavingsView);

        var clippedSavingsSpacer = new BoxView
        {
            Style = (Style)FindResource("Spacer"),
            Margin = new Thickness(0, 12)
        };
        Grid.SetRow(clippedSavingsSpacer, 3);
        Grid.SetColumn(clippedSavingsSpacer, 0);
        Grid.SetColumnSpan(clippedSavingsSpacer, 2);
        summaryGrid.Children.Add(clippedSavingsSpacer);
        summaryStack.Children.Add(summaryGrid);

        var moneyBackGrid = new Grid
        {
            IsVisible = BannerController.IsNotFenreLia,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(1))
            },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
        };

        var moneyBackTextStack = new VerticalStackLayout
        {
            Margin = new Thickness(0, 0, 0, 12)
        };
        lblPercentBackOfferTitle = new Label
        {
            Style = (Style)FindResource("BlackBoldText"),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };
        lblPercentBackOfferTitle.SetBinding(Label.TextProperty, "MoneyBackOfferTitle");
        moneyBackTextStack.Children.Add(lblPercentBackOfferTitle);
        lblPercentBackOfferBody = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };
        lblPercentBackOfferBody.SetBinding(Label.TextProperty, "MoneyBackOfferText");
        moneyBackTextStack.Children.Add(lblPercentBackOfferBody);
        moneyBackGrid.Children.Add(moneyBackTextStack);

        lblSelectBonus = new Button
        {
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            BackgroundColor = Colors.Transparent,
            FontSize = 14,
            TextColor = (Color)FindResource("BrandTextColor"),
            Padding = new Thickness(0)
        };
        lblSelectBonus.SetBinding(Button.TextProperty, "MoneyBackOfferCtaText");
        lblSelectBonus.SetBinding(Button.CommandProperty, "ShowMoneyBackOffersCommand");
        lblSelectBonus.SetBinding(IsVisibleProperty, "HasMoneyBackOffer");
        Grid.SetColumn(lblSelectBonus, 1);
        moneyBackGrid.Children.Add(lblSelectBonus);

        var activeOffersScroll = new ScrollView
        {
            Orientation = ScrollOrientation.Horizontal,
            Margin = new Thickness(0, 0, 0, 12)
        };
        Grid.SetRow(activeOffersScroll, 1);
        var activeOffersLayout = new HorizontalStackLayout();
        activeOffersLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ActiveMoneyBackOffers");
        var activeOfferTemplate = new ActiveMoneyBackOfferTemplate { root = this };
        BindableLayout.SetItemTemplate(activeOffersLayout, new DataTemplate(activeOfferTemplate.LoadDataTemplate));
        activeOffersScroll.Content = activeOffersLayout;
        moneyBackGrid.Children.Add(activeOffersScroll);

        var moneyBackSpacer = new BoxView
        {
            Style = (Style)FindResource("Spacer"),
            Margin = new Thickness(0, 12)
        };
        Grid.SetRow(moneyBackSpacer, 2);
        Grid.SetColumnSpan(moneyBackSpacer, 2);
        moneyBackGrid.Children.Add(moneyBackSpacer);
        summaryStack.Children.Add(moneyBackGrid);

        summaryScroll.Content = summaryStack;
        Container.Children.Add(summaryScroll);

        // Percent-back offer selection
        var offersStack = new VerticalStackLayout();
        offersStack.SetBinding(IsVisibleProperty, new Binding("DisplayState", converter: displayStateConverter, converterParameter: "MoneyBackOffers"));
        Grid.SetRow(offersStack, 1);
        offersStack.Children.Add(new Label
        {
            Text = Localization.AppResources.WalletPercentBackSelectTitle,
            Style = (Style)FindResource("BlueBold16LabelStyle")
        });

        var offersScroll = new ScrollView
        {
            Orientation = ScrollOrientation.Horizontal,
            Margin = new Thickness(0, 0, 0, 12)
        };
        Grid.SetRow(offersScroll, 1);
        var offersLayout = new HorizontalStackLayout();
        offersLayout.SetBinding(BindableLayout.ItemsSourceProperty, "MoneyBackOffers");
        var offerTemplate = new MoneyBackOfferTemplate { root = this };
        BindableLayout.SetItemTemplate(offersLayout, new DataTemplate(offerTemplate.LoadDataTemplate));
        offersScroll.Content = offersLayout;
        offersStack.Children.Add(offersScroll);
        Container.Children.Add(offersStack);

        Content = Container;
    }

    private object FindResource(string key)
    {
        // Looks in the drawer's own resources first, then the application's; every style, color
        // and converter key used above must exist in one of them.
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }

    /// <summary>
    /// One active percent-back offer of the summary: its description and when it ends.
    /// </summary>
    private sealed class ActiveMoneyBackOfferTemplate
    {
        internal WalletDrawer root;

        internal object LoadDataTemplate()
        {
            var description = new Label();
            description.SetBinding(Label.TextProperty, "Offer.CouponDescription");
            var expiration = new Label();
            expiration.SetBinding(Label.TextProperty, "Expiration");
            return new VerticalStackLayout { Margin = new Thickness(0, 0, 12, 0), Children = { description, expiration } };
        }
    }

    /// <summary>
    /// One percent-back offer to choose: tapping it selects the offer.
    /// </summary>
    private sealed class MoneyBackOfferTemplate
    {
        internal WalletDrawer root;

        internal object LoadDataTemplate()
        {
            var button = new Button { Margin = new Thickness(0, 0, 12, 0) };
            button.SetBinding(Button.TextProperty, "Offer.CouponDescription");
            // An item's BindingContext is the offer itself, so the command is read from the
            // drawer's BindingContext through root, while "." passes the offer as the parameter.
            button.SetBinding(Button.CommandProperty, new Binding("BindingContext.SelectMoneyBackOfferCommand", source: root));
            button.SetBinding(Button.CommandParameterProperty, ".");
            return button;
        }
    }
}
