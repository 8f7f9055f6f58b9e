using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Search;
using DrariNo.Views;
using Mopups.Pages;
using Mopups.Services;

namespace DrariNo.Tests;

/// <summary>Product search, product detail and the barcode scanner, from the started app.</summary>
[Collection(nameof(StartedApp))]
public class SearchJobTests(StartedApp app)
{
    /// <summary>Signed in, on Home with no popup, then into search from its search bar.</summary>
    private string OpenSearch()
    {
        OpenHome();
        Assert.Null(app.Host.Do("tap Search DrariNo products"));
        Assert.Equal("ProductSearchView", Page);
        return app.Host.Render();
    }

    /// <summary>Signed in, on Home with no popup and no page over it.</summary>
    private void OpenHome()
    {
        app.SignIn();
        app.Host.Run(async () =>
        {
            var root = app.Host.Window.Page;
            while (root.Navigation.ModalStack.Count > 0) await root.Navigation.PopModalAsync(false);
            await MopupService.Instance.PopAllAsync(false);
            await ((AppShell)root).SelectTab(0);
            await root.Navigation.PopToRootAsync(false);
        });
        if (app.Host.TopPage is PopupPage)
            Assert.Null(app.Host.Do(app.Host.Render().Contains("#btnGotIt") ? "tap btnGotIt" : "tap btnStartSaving"));
    }

    private string Page => app.Host.TopPage.GetType().Name;
    private T ViewModel<T>() => (T)(object)((ViewBase)app.Host.TopPage).ViewModel;

    private IShoppingListService Lists => app.Get<IShoppingListService>();

    [Fact]
    public void SearchFindsTheProductAndItsDetailAddsTwoToTheListAndFavouritesIt()
    {
        OpenSearch();
        // The buy-it-again items are priced with the store's price types, as on Home.
        Assert.Contains(ViewModel<ProductSearchViewModel>().BuyItAgainItems, p => p.IsOfferTextVisible && p.OfferText == "On Sale");
        Assert.Null(app.Host.Do("type SearchEntry salt & pepper, eggs"));
        Assert.Contains("\"drarino large grade a eggs, 12 CT\"", app.Host.Render()); // the words after the & are searched too
        Assert.Null(app.Host.Do("type SearchEntry spinach"));
        var results = app.Host.Render();
        Assert.Contains("\"drarino baby spinach, 5 OZ\"", results);
        Assert.DoesNotContain("reduced fat milk", results);

        // The second row's picture: the baby spinach (the first row is the word searched for).
        Assert.Null(app.Host.Do("tap imgPickedForYouItemImage @2"));
        Assert.Equal("ProductDetailView", Page);
        var detail = app.Host.Render();
        Assert.Contains("\"drarino baby spinach\"", detail);

        var product = ViewModel<ProductDetailViewModel>();
        Assert.Null(app.Host.Do("tap imgIncrease"));
        Assert.Null(app.Host.Do("tap Add to list"));
        ShoppingList list = null;
        app.Host.Run(async () => list = await Lists.GetActiveShoppingList());
        Assert.Contains(list.Products, p => p.ProductWDCode == 5015 && p.Quantity == 2);

        // The heart in the page's header, which has no name: its picture's.
        var wasFavourite = product.CurrentProductDisplay.IsFavorite;
        Assert.Null(app.Host.Do(wasFavourite ? "tap icon_heart_fill" : "tap icon_heart_outline"));
        List<Favorite> favourites = null;
        app.Host.Run(async () => favourites = await Lists.GetFavorites());
        Assert.Equal(!wasFavourite, favourites.Any(f => f.ProductWDCode == 5015));

        // The chicken's detail offers the spinach, now on the list, as added.
        Assert.Null(app.Host.Do("back"));
        Assert.Null(app.Host.Do("type SearchEntry chicken"));
        Assert.Null(app.Host.Do("tap imgPickedForYouItemImage @2"));
        Assert.Contains(ViewModel<ProductDetailViewModel>().Products, p => p.ProductWDCode == 5015 && p.IsAddedInCurrentShoppingList);
    }

    [Fact]
    public void TheScannerTurnsTheMilkUpcIntoItsProductAndSaysWhenACodeHasNone()
    {
        OpenHome();
        Assert.Null(app.Host.Do("tap imgBarcode"));
        Assert.Equal("BarcodeScannerView", Page);
        var scan = ViewModel<BarcodeScannerViewModel>();

        Assert.Null(app.Host.Do("scan 072036710017"));
        var found = app.Host.Render();
        Assert.True(scan.HasProduct, found);
        Assert.Contains("reduced fat milk", found, StringComparison.OrdinalIgnoreCase);

        // A code the store does not carry.
        Assert.Null(app.Host.Do("tap Scan again"));
        Assert.Null(app.Host.Do("scan 0000000000000"));
        Assert.True(scan.HasNoProduct, app.Host.Render());
    }
}
