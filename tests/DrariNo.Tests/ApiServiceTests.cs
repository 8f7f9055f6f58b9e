using DrariNo.ApiStandIn;
using DrariNo.Models.Lists;
using DrariNo.Models.Lists.ProductDetails;
using DrariNo.Models.Recipe;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Api.Recipes;
using DrariNo.Services.Api.Store;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Configuration.Models;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Identity.Client;

namespace DrariNo.Tests;

/// <summary>
/// Each API service's calls through the real service classes against the API stand-in, started in-process.
/// </summary>
public class ApiServiceTests : IAsyncLifetime
{
    private Microsoft.AspNetCore.Builder.WebApplication _api;
    private ServiceProvider _services;

    public async Task InitializeAsync()
    {
        // Port 0 lets the system pick a free port. The real address is taken from Urls after
        // StartAsync, then given a trailing slash and used as ApiUrlBase.
        _api = ApiStandIn.ApiStandIn.Build("http://127.0.0.1:0");
        await _api.StartAsync();
        var url = _api.Urls.First() + "/";
        // An MSAL result whose access token is "token", for member 1000001, that expires in an
        // hour. The identity fake returns it for every GetAccessToken call.
        var token = new AuthenticationResult("token", false, "1000001", DateTimeOffset.Now.AddHours(1), DateTimeOffset.Now.AddHours(1),
            "tenant", null, null, new[] { "scope" }, Guid.NewGuid());
        // Settings and the shared service give the same member 1000001 and store 101. Any member
        // not listed returns an empty value from Fake.
        _services = new ServiceCollection()
            .AddSingleton(Fake.Of<IConnectivityService>(("get_IsConnected", _ => true)))
            .AddSingleton(Fake.Of<IDynatraceService>())
            .AddSingleton(Fake.Of<IDiagnosticService>())
            .AddSingleton(Fake.Of<IConfigurationService>(
                ("get_General", _ => new GeneralConfiguration { ApiUrlBase = url }),
                ("get_B2C", _ => new B2CConfiguration { ChainId = "12" })))
            .AddSingleton(Fake.Of<IIdentityService>(("GetAccessToken", _ => token)))
            .AddSingleton(Fake.Of<ISettingsService>(("get_JALVIRIOMemberId", _ => "1000001"), ("get_WalletId", _ => "W-1000001"), ("get_UserStoreId", _ => "101")))
            .AddSingleton(Fake.Of<ISharedService>(("get_CustomerMemberId", _ => "1000001"), ("get_CustomerStoreId", _ => "101"), ("get_JALVIRIORoutEnv", _ => "")))
            .AddSingleton(Fake.Of<IDeviceService>())
            .AddSingleton<IShoppingListService, ShoppingListService>()
            .AddSingleton<ICouponService, CouponService>()
            .AddSingleton<IStoreService, StoreService>()
            .AddSingleton<IRecipeService, RecipeService>()
            .BuildServiceProvider();
    }

    public async Task DisposeAsync()
    {
        await _api.StopAsync();
        await _services.DisposeAsync();
    }

    [Fact]
    public async Task AListIsMadeRenamedGivenProductsAndDeleted()
    {
        var lists = _services.GetService<IShoppingListService>();
        // Products and AdhocProducts start as empty lists rather than null.
        var list = new ShoppingList { Id = Guid.NewGuid(), Name = "Picnic", CreatedBy = "1000001", Products = new(), AdhocProducts = new() };

        Assert.True(await lists.CreateShoppingList(list));
        list.Name = "Beach picnic";
        Assert.True(await lists.UpdateShoppingListAsync(list));
        Assert.True(await lists.AddProductToShoppingList(new Product { ProductWDCode = 5001, Quantity = 2 }, list.Id.ToString()));
        var stored = await lists.GetShoppingList("1000001", list.Id);
        Assert.Equal("Beach picnic", stored.Name);
        Assert.Equal(5001, stored.Products.Single().ProductWDCode);

        Assert.True(await lists.DeleteShoppingList(stored));
        // Once the list is deleted, reading it back must give null rather than an error.
        Assert.Null(await lists.GetShoppingList("1000001", list.Id));
    }

    [Fact]
    public async Task ACouponIsClippedIntoTheWalletAndUnclipped()
    {
        var coupons = _services.GetService<ICouponService>();

        var clipped = await coupons.LoadCouponAsync("100203");
        // Clipping the coupon answers with the account entry, whose state is LOADED.
        Assert.Equal("LOADED", clipped.State);
        var wallet = await coupons.GetWalletAccountAsync(0);
        Assert.Contains(wallet, c => c.CouponID == "100203");

        // Unclipping takes the wallet entry's AccountID, not the coupon ID.
        await coupons.UnloadCouponAsync(clipped.AccountID);
        Assert.DoesNotContain(await coupons.GetWalletAccountAsync(0), c => c.CouponID == "100203");
    }

    [Fact]
    public async Task StoresAreFoundByZipAndByPositionNearestFirst()
    {
        var stores = _services.GetService<IStoreService>();

        var byZip = await stores.StoreLocatorZipAsync("30601");
        // For ZIP 30601 the first store listed must be 104.
        Assert.Equal(104, byZip.StoreLocatorDisplays.First().StoreCode);
        // A ZIP with no stores may come back with StoreLocatorDisplays set to null; the ?? treats
        // that the same as an empty list.
        Assert.Empty((await stores.StoreLocatorZipAsync("83702")).StoreLocatorDisplays ?? new());

        var byPosition = await stores.StoreLocatorLatLonAsync(32.08, -81.09);
        // For the coordinates 32.08, -81.09 the nearest store, and so the first listed, must be
        // 105.
        Assert.Equal(105, byPosition.StoreLocatorDisplays.First().StoreCode);
    }

    [Fact]
    public async Task ASearchFiltersProductsAndARecipeCategoryIsPaged()
    {
        var lists = _services.GetService<IShoppingListService>();
        var found = await lists.ProductSearchAsync("milk", 1, 10);
        Assert.NotEmpty(found.Result);
        // Every result must contain "milk" in at least one of its four description fields,
        // ignoring case through ToLower.
        Assert.All(found.Result, p => Assert.Contains("milk", (p.EnrichedDescription + p.ProductDesc + p.CatDesc + p.SubcatDesc).ToLower()));

        var recipes = _services.GetService<IRecipeService>();
        var category = (await recipes.GetCategoriesAsync()).First();
        // The first category is both the category asked for and the only filter, so every recipe
        // on the page must list it.
        var page = await recipes.GetRecipesByCategoryAsync(0, category.CategoryID, new List<string> { category.CategoryID }, RecipeCategorySortTypes.Newest);
        Assert.NotEmpty(page.Recipes);
        Assert.All(page.Recipes, r => Assert.Contains(r.RecipeCategories, c => c.CategoryID == category.CategoryID));
    }
}
