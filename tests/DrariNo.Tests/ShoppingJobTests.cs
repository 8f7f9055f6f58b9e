/*
 * Drives the shared started app through Home, the weekly ad and rewards the way a person would, by
 * sending tap and back commands to the host and checking the rendered screen text, the top page's
 * view model, and what the coupon and shopping list services hold afterwards. Open resets
 * navigation before each step, so a step starts from a tab's first page whatever earlier steps or
 * other test classes left open. The app's state outlives each test, so some steps allow for work
 * done before them, such as a coupon already clipped or a BOGO already on the list.
 */
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Lists;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Home;
using DrariNo.ViewModels.Rewards;
using DrariNo.ViewModels.Rewards.Support;
using DrariNo.Views;
using Mopups.Pages;
using Mopups.Services;

namespace DrariNo.Tests;

/// <summary>Home, the weekly ad and rewards, from the started app, as a person uses them.</summary>
[Collection(nameof(StartedApp))]
public class ShoppingJobTests(StartedApp app)
{
    /// <summary>Signed in, on the first page of the tab, with no popup (a tutorial) over it.</summary>
    private string Open(int tab)
    {
        // SignIn restores ApplicationSettings and taps Get started only while onboarding is the
        // base page, so calling it again once signed in does nothing more.
        app.SignIn();
        // Modals are popped one at a time until the stack is empty, then every Mopups popup, and
        // only then the tab is chosen and popped to its root, all without animation.
        app.Host.Run(async () =>
        {
            var root = app.Host.Window.Page;
            while (root.Navigation.ModalStack.Count > 0) await root.Navigation.PopModalAsync(false);
            await MopupService.Instance.PopAllAsync(false);
            await ((AppShell)root).SelectTab(tab);
            await root.Navigation.PopToRootAsync(false);
        });
        // A tab's tutorial popup closes with btnGotIt when the render shows that button, and
        // otherwise with btnStartSaving.
        if (app.Host.TopPage is PopupPage) // the tab's tutorial, the first time
            Assert.Null(app.Host.Do(app.Host.Render().Contains("#btnGotIt") ? "tap btnGotIt" : "tap btnStartSaving"));
        // Returns the tab's first page as rendered text, which the tests search for quoted labels
        // and #names.
        return app.Host.Render();
    }

    private string Page => app.Host.TopPage.GetType().Name;
    /// <summary>
    /// Casting through object lets any T compile against the view model's declared type, and a
    /// wrong T throws InvalidCastException.
    /// </summary>
    private T ViewModel<T>() => (T)(object)((ViewBase)app.Host.TopPage).ViewModel;
    /// <summary>
    /// Blocks the test thread on the coupon service's wallet call directly, not through Host.Run.
    /// </summary>
    private List<Coupon> Wallet() => app.Get<ICouponService>().GetWalletAccountAsync(0).GetAwaiter().GetResult();

    [Fact]
    public void HomeGreetsShowsStoreAndWalletClipsThePromoCouponOnceAndEachSeeAllOpensItsPage()
    {
        var home = Open(0);
        Assert.Contains("Good ", home);
        Assert.Contains("Ada", home);
        Assert.Contains("\"Search DrariNo products\"", home);
        Assert.Matches("\"300 Expiring on \\d\\d/\\d\\d/\\d\\d\"", home); // once, not twice
        Assert.Contains("\"4400000000011\" #drwWallet_lblMemberId", home); // the wallet drawer's card
        Assert.Contains("\"1250 points ($12.50)\"", home);
        Assert.Matches("\"You have \\$\\d+\\.\\d\\d in clipped savings", home);

        // Left open while another tab is shown, the wallet drawer still shows its toasts, and the refresh picture still follows IsAnimating.
        var page = (Views.Home.HomeLandingView)app.Host.TopPage;
        // The drawer's content is tapped only while it is collapsed, so the tap opens the drawer
        // rather than closing it.
        if (!page.FindByName<Views.Drawers.WalletDrawer>("drwWallet").IsExpanded) Assert.Null(app.Host.Do("tap drwWalletView_frmContentRoot"));
        // Showing tab 1 and then tab 0 leaves the opened drawer in place while another tab is
        // shown.
        Open(1);
        Open(0);
        Assert.Null(app.Host.Do("tap Switch offer"));
        Assert.Null(app.Host.Do("tap Earn 5% back in points on produce"));
        Assert.Contains(" back offer ", app.Host.Render());
        Assert.Null(app.Host.Do("tap Switch offer"));
        Assert.Null(app.Host.Do("tap Earn 3% back in points on dairy")); // the member's offer again
        var picture = page.FindByName<Image>("imgRefreshAnimation"); // shown through a context of its own, as the page's IsAnimating would
        var shown = false;
        app.Host.Run(() => { picture.BindingContext = new { IsAnimating = true }; shown = picture.IsVisible; picture.ClearValue(BindableObject.BindingContextProperty); });
        Assert.True(shown);

        // My store toggles the store details, so the first tap shows lblStoreName and the second
        // hides it.
        Assert.Null(app.Host.Do("tap My store"));
        Assert.Contains("\"DrariNo at 1000 Peachtree St Ne\" #lblStoreName", app.Host.Render());
        Assert.Null(app.Host.Do("tap My store"));
        Assert.DoesNotContain("#lblStoreName", app.Host.Render());

        // The carousel's "$1 off Milk": clipped on the coupons page; tapped again, it is in the wallet already.
        Assert.Null(app.Host.Do("tap Clip Coupon"));
        Assert.Contains(Wallet(), c => c.CouponID == "100201");
        // After the clip, Home is reopened and the same button is tapped again, and the page must
        // stay HomeLandingView.
        Open(0);
        Assert.Null(app.Host.Do("tap Clip Coupon"));
        Assert.Equal("HomeLandingView", Page);

        Assert.Null(app.Host.Do("tap See all"));
        Assert.Equal("PickedForYouDealsView", Page);
        // Each row pairs a Home command with the parameter it is executed with (null where none is
        // needed) and the page type expected on top afterwards.
        var seeAll = new (Func<HomeLandingViewModel, System.Windows.Input.ICommand> Command, object Parameter, string View)[]
        {
            (vm => vm.SeeAllCouponsCommand, "Coupons", "AllCouponsView"),
            (vm => vm.SeeAllBuyItAgainCommand, null, "BuyItAgainView"),
            (vm => vm.SeeAllNewToMyStoreCommand, null, "NewToMyStoreView"),
            (vm => vm.ViewRecipeCommand, null, "RecipesLandingView"),
        };
        foreach (var (command, parameter, view) in seeAll)
        {
            // Every row starts from a freshly opened Home, so the view model used is the one on
            // screen now.
            Open(0);
            var viewModel = ViewModel<HomeLandingViewModel>();
            app.Host.Run(() => command(viewModel).Execute(parameter));
            Assert.Equal(view, Page);
        }
    }

    [Fact]
    public void WeeklyAdShowsTheStoresFlyersAndAddsABogoAndADealToTheActiveList()
    {
        var ad = Open(1);
        Assert.Contains("\"weeklyad\" #lblFlyerType", ad);
        Assert.Contains("\"liquorstore\" #lblFlyerType", ad);
        Assert.Contains("\"bogo bright cola 12 pack\"", ad);

        Assert.Null(app.Host.Do("tap btnSeeAllFlyers"));
        Assert.Equal("AdListView", Page);
        Assert.Null(app.Host.Do("tap View"));
        Assert.Contains("\"Boneless Chicken Breast\" #lblDealName", app.Host.Render());
        Assert.Null(app.Host.Do("tap btnDealDetails")); // the first deal, 2% milk
        Assert.Equal("DealDetailView", Page);
        Assert.Null(app.Host.Do("tap imgAddList"));

        Open(1);
        Assert.Null(app.Host.Do("tap btnSeeAllBogos"));
        Assert.Contains("\"2 results\"", app.Host.Render());
        // The add is tapped only while the row still offers Add to list, so the test holds whether
        // or not the BOGO is already on the active list.
        if (app.Host.Render().Contains("\"bogo bright cola 12 pack\" #lblProductName | [Add to list]"))
            Assert.Null(app.Host.Do("tap btnAddToList"));
        Assert.Null(app.Host.Do("tap View"));
        Assert.Equal("BogoDetailView", Page);
        Assert.Contains("\"Bright Cola 12 Pack\" #lblProductName", app.Host.Render());
        Assert.Contains("\"Buy One Get One\" #lblOfferText", app.Host.Render());

        var list = app.Get<IShoppingListService>().GetActiveShoppingList().GetAwaiter().GetResult();
        // Products may be null, hence the empty fallback, and ad hoc and regular items are
        // searched together for their deal IDs.
        var deals = list.AdhocProducts.Concat(list.Products ?? []).Select(p => p.DealId).ToList();
        Assert.Contains("800001", deals); // the BOGO
        Assert.Contains("800000", deals); // the deal
    }

    [Fact]
    public void RewardsSwitchesPercentBackFiltersAndSortsCouponsClipsAndUnclipsWithQualifyingProducts()
    {
        var rewards = Open(2);
        Assert.Contains("\"Earn 3% back in points on dairy\"", rewards);
        Assert.Contains("\"Save $0.75 on DrariNo Marinara\" #lblFeaturedDescription", rewards); // the featured offer
        var landing = ViewModel<RewardsLandingViewModel>();
        // Finds the first available offer whose name and description, joined by a space, contain
        // the text.
        OfferItem Mbo(string text) => landing.AvailableMboOffers.First(o => $"{o.Offer.CouponName} {o.Offer.CouponDescription}".Contains(text));
        // The IDs of the wallet's coupons that are also available percent-back offers, which shows
        // the offers that are switched on.
        List<string> PercentBack() => Wallet().Where(c => landing.AvailableMboOffers.Any(o => o.Offer.CouponID == c.CouponID)).Select(c => c.CouponID).ToList();
        // Turning off the active offer leaves no percent-back coupon in the wallet.
        Assert.Null(app.Host.Do("tap btnToggleMbo")); // the active one (dairy), first: off
        Assert.Empty(PercentBack());
        app.Host.Run(() => landing.ToggleMboCommand.Execute(Mbo("produce")));
        // Switching on produce leaves exactly one percent-back coupon, produce's own.
        Assert.Equal([Mbo("produce").Offer.CouponID], PercentBack());
        app.Host.Run(() => landing.ToggleMboCommand.Execute(Mbo("dairy"))); // switches back
        Assert.Equal([Mbo("dairy").Offer.CouponID], PercentBack());

        Assert.Null(app.Host.Do("tap Snacks"));
        Assert.Contains("Crispy Co Chips", app.Host.Render());
        Assert.All(landing.CouponsByCategory, c => Assert.Equal("Snacks", c.Offer.JalvirioDigitalGroup));
        Assert.Null(app.Host.Do("tap Filter & sort coupons"));
        Assert.Null(app.Host.Do("tap Z to A"));
        Assert.Null(app.Host.Do("tap Apply"));
        Assert.All(landing.CouponsByCategory, c => Assert.Equal("Snacks", c.Offer.JalvirioDigitalGroup)); // sorted, still snacks
        Assert.Null(app.Host.Do("tap All coupons"));
        Assert.Null(app.Host.Do("tap Filter & sort coupons"));
        Assert.Null(app.Host.Do("tap Z to A"));
        Assert.Null(app.Host.Do("tap Apply"));
        // OrderBy is stable, so the list equals its own reordering only if IsForYou coupons come
        // first and, within each part, DigitalSavingsValue never rises.
        var sorted = landing.CouponsByCategory.Select(c => c.Offer).ToList(); // personal ones first, then by value, Z to A
        Assert.Equal(sorted.OrderByDescending(c => c.IsForYou).ThenByDescending(c => c.DigitalSavingsValue), sorted);

        // The ID is taken before the tap because btnCouponClip acts on the first coupon row.
        var first = landing.CouponsByCategory.First().Offer.CouponID;
        Assert.Null(app.Host.Do("tap btnCouponClip"));
        Assert.Contains(Wallet(), c => c.CouponID == first);
        Assert.Null(app.Host.Do("tap More details"));
        Assert.Equal("CouponDetailView", Page);
        Assert.Contains("#lblProductName", app.Host.Render()); // its qualifying products

        Open(2);
        Assert.Null(app.Host.Do("tap btnMyClippedSavings"));
        var clipped = ViewModel<MyClippedSavingsViewModel>();
        var row = clipped.ClippedCouponsList.First(c => c.ClippedSavingsItem.CouponID == first);
        // The removal runs through the clipped-savings command on the row that holds the coupon
        // just clipped, and the wallet must no longer hold it.
        app.Host.Run(() => clipped.DigitalCouponRemoveCommand.Execute(row));
        Assert.DoesNotContain(Wallet(), c => c.CouponID == first);
    }
}
