/*
 * Builds real view models straight from their constructors, with each service made by Fake.Of from
 * pairs of member name and a function of the call's arguments. GetString is always made to return
 * its own key, so toast bodies compare equal to resource keys. The tests cover a list name's
 * validation, paging of the points history past entries it hides, and coupon ordering by
 * relevance.
 */
using DrariNo.Models.Lists;
using DrariNo.Models.More;
using DrariNo.Services.Api.More;
using DrariNo.Services.Api.More.Model;
using DrariNo.Services.Api.Coupons;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Coupons;
using DrariNo.ViewModels.Dialogs;
using DrariNo.ViewModels.More;

namespace DrariNo.Tests;

/// <summary>
/// The rules the view models' jobs rest on, through the real view models over fakes of their services
/// (beside the started app, whose services the analytics calls reach).
/// </summary>
[Collection(nameof(StartedApp))]
public class ViewModelRuleTests
{
    [Fact]
    public async Task CreateListNeedsANameAndRefusesOneThatExists()
    {
        var created = new List<ShoppingList>();
        var lists = Fake.Of<IShoppingListService>(
            ("DoesListNameExist", a => (string)a[0] == "Weekly"),
            ("CreateShoppingList", a => { created.Add((ShoppingList)a[0]); return (bool?)true; }));
        var viewModel = new CreateShoppingListViewModel(Fake.Of<INavigationService>(), Fake.Of<IConfigurationService>(),
            Fake.Of<IDynatraceService>(), lists, Fake.Of<ILocalizationService>(("GetString", a => a[0])), Fake.Of<ISettingsService>());
        var toasts = new List<ShowToastEventArgs>();
        viewModel.ToastRequested += (_, e) => toasts.Add(e);

        // A name of only spaces and punctuation keeps Create disabled.
        viewModel.ListName = " , + ";
        Assert.False(viewModel.IsCreateEnabled);

        viewModel.ListName = "Weekly";
        // An existing name still enables Create; it is refused only when the command runs.
        Assert.True(viewModel.IsCreateEnabled);
        await viewModel.CreateShoppingListCommand.ExecuteAsync(null);
        // CreateShoppingList was never reached, so nothing was created for a name the service
        // reports as existing.
        Assert.Empty(created);
        Assert.Equal((ToastTypes.Failure, "ShoppingListNameExists"), (toasts.Single().Type, toasts.Single().Body));
    }

    [Fact]
    public async Task PointsHistoryPagesPastUnshownEntriesToTheEndAndARefreshShowsThePageOnce()
    {
        // 22 entries: the first page holds two expiries (never shown), the second a zero-value entry (never shown).
        WalletTransactionsResult Entry(string kind, int value) => new() { Event = kind, Value = value };
        // Indexes 0–17 are credits, 18–19 expiries, 20 a zero-value credit and 21 a credit of 10.
        var all = Enumerable.Range(0, 18).Select(_ => Entry("CREDIT", 10)).Append(Entry("EXPIRY", 5)).Append(Entry("EXPIRY", 5))
            .Append(Entry("CREDIT", 0)).Append(Entry("CREDIT", 10)).ToList();
        var wallet = Fake.Of<IEagleEyeService>(("GetWalletTransactionsAsync", a =>
        {
            var request = (WalletRequest)a[0];
            // The fake pages by the request's Offset and Limit and always reports Total as 22.
            return new WalletTransactions { Total = all.Count, Results = all.Skip(request.Offset).Take(request.Limit).ToList() };
        }));
        var viewModel = new PointsHistoryViewModel(Fake.Of<INavigationService>(), Fake.Of<IConfigurationService>(), Fake.Of<IDynatraceService>(),
            Fake.Of<ILocalizationService>(("GetString", a => a[0])), Fake.Of<ISettingsService>(), wallet);
        // The constructor loads the first page, and of its twenty entries only the eighteen
        // credits show.
        Assert.Equal(18, viewModel.TransactionItems.Count);

        await viewModel.LoadMorePointsCommand.ExecuteAsync(null);
        await viewModel.LoadMorePointsCommand.ExecuteAsync(null); // past the end: nothing more to load
        // The second page adds only index 21, so the count is 19, and the extra load past the end
        // adds nothing.
        Assert.Equal(19, viewModel.TransactionItems.Count);
        Assert.True(viewModel.IsPointsHistoryAvailable);

        await viewModel.RefreshListAsync();
        // After a refresh the count is 18 again: the first page is shown once, not added on top of
        // the earlier items.
        Assert.Equal(18, viewModel.TransactionItems.Count);
    }

    [Fact]
    public void RelevanceShowsTheWeightedCouponsFirstInWeightOrder()
    {
        // An unweighted offer also gets no catalogue or recommendation ids.
        Coupon Offer(string id, string weight, int days) => new()
        {
            CouponID = id, CouponWeight = weight, CouponEndDate = DateTime.Today.AddDays(days),
            CatalogueGuid = weight == null ? null : "catalogue", RecommendationGuid = weight == null ? null : "recommendation"
        };
        var coupons = Fake.Of<ICouponService>(("GetAllCoupons", _ => new List<Coupon> { Offer("soonest", null, 1), Offer("second", "2", 5), Offer("first", "1", 9) }));
        var viewModel = new AllCouponsViewModel(Fake.Of<INavigationService>(), Fake.Of<IConfigurationService>(), Fake.Of<IDynatraceService>(),
            coupons, Fake.Of<ILocalizationService>(("GetString", a => a[0])), Fake.Of<IBannerService>());

        // Weight "1" comes before weight "2", and the unweighted coupon comes last even though it
        // ends soonest.
        Assert.Equal(["first", "second", "soonest"], viewModel.CouponsByCategory.Select(c => c.Offer.CouponID));
    }
}
