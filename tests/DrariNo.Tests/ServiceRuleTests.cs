/*
 * Checks how the real app-status, customer and shopping-list services interpret responses. Each
 * test builds a LoopbackServer with canned JSON or failure statuses, then constructs one service
 * by hand from the fakes that Base and Device return, pointed at that server's URL. The assertions
 * cover what the service makes of the reply (update level, filtered promos, active list) and,
 * where it matters, the requests the server saw.
 */
using DrariNo.Services.Api.AppStatus;
using DrariNo.Services.Api.Customers;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Azure;
using DrariNo.Services.Configuration;
using DrariNo.Services.Configuration.Models;
using DrariNo.Services.Data;
using DrariNo.Services.Device;

namespace DrariNo.Tests;

/// <summary>
/// The rules the services' jobs rest on, through the real service classes over a loopback server.
/// </summary>
public class ServiceRuleTests
{
    /// <summary>
    /// All services use chain "7" and member "M1". The identity fake has no answers, so any token
    /// it gives is empty. A test can pass its own settings fake to replace the default one.
    /// </summary>
    private static (IConnectivityService, IDynatraceService, IDiagnosticService, IConfigurationService, IIdentityService, ISettingsService) Base(string url, ISettingsService settings = null) =>
        (Fake.Of<IConnectivityService>(("get_IsConnected", _ => true)),
         Fake.Of<IDynatraceService>(),
         Fake.Of<IDiagnosticService>(),
         Fake.Of<IConfigurationService>(
             ("get_General", _ => new GeneralConfiguration { ApiUrlBase = url }),
             ("get_B2C", _ => new B2CConfiguration { ChainId = "7" })),
         Fake.Of<IIdentityService>(),
         settings ?? Fake.Of<ISettingsService>(("get_JALVIRIOMemberId", _ => "M1")));

    /// <summary>
    /// The device is an Android phone with English as its language, running the given version.
    /// </summary>
    private static IDeviceService Device(string version) => Fake.Of<IDeviceService>(
        ("GetDeviceType", _ => DeviceTypes.Android),
        ("get_AppVersion", _ => version),
        ("get_DefaultLanguage", _ => DeviceLanguages.English));

    /// <summary>
    /// The minimum version is 1.5 and the latest is 2.0. Version 1.2 is below the minimum, so an
    /// update is Required. Version 1.6 meets the minimum but is below the latest, so one is
    /// Suggested. Version 2.0 equals the latest, so there is None.
    /// </summary>
    [Theory]
    [InlineData("1.2", AvailableUpdate.Required)]
    [InlineData("1.6", AvailableUpdate.Suggested)]
    [InlineData("2.0", AvailableUpdate.None)]
    public async Task UpdateStatusComparesInstalledWithMinimumThenLatest(string installed, AvailableUpdate expected)
    {
        using var server = new LoopbackServer((_, _) => (200,
            "{\"AndroidMinimumVersion\":\"1.5\",\"AndroidLatestVersion\":\"2.0\",\"AndroidStoreUrl\":\"store\"}"));
        var (c, d, g, cfg, id, s) = Base(server.Url);
        var service = new AppStatusService(c, d, g, cfg, id, s, Fake.Of<ISharedService>(), Device(installed));

        var status = await service.GetUpdateStatus();

        Assert.Equal(expected, status.AvailableUpdate);
        Assert.Equal("store", status.StoreUrl);
        // Exactly one request must reach the server, on the app-version endpoint.
        Assert.StartsWith("/mobilefirst/api/Customer/GetAppVersion", server.Requests.Single());
    }

    [Fact]
    public async Task UpdateStatusIsNoneWhenTheApiFails()
    {
        using var server = new LoopbackServer((_, _) => (500, ""));
        var (c, d, g, cfg, id, s) = Base(server.Url);
        var service = new AppStatusService(c, d, g, cfg, id, s, Fake.Of<ISharedService>(), Device("1.0"));

        var status = await service.GetUpdateStatus();

        // A 500 reply is not an error for the caller: it gives no update and no installed version.
        Assert.Equal(AvailableUpdate.None, status.AvailableUpdate);
        Assert.Null(status.InstalledVersion);
    }

    [Fact]
    public async Task RewardPromosKeepThisLanguageChainAndTimeSortedByRank()
    {
        // By default a promo is English, on banner "7" (the chain id), started a day ago, ends in
        // two days and is enabled. Each argument breaks one of these conditions.
        string Promo(string rank, string language = "English", string banner = "7", int startDays = -1, bool enabled = true) =>
            $"{{\"Rank\":\"{rank}\",\"Language\":\"{language}\",\"Banner\":\"{banner}\",\"Enabled\":{enabled.ToString().ToLower()}," +
            $"\"StartDateTime\":\"{DateTime.UtcNow.AddDays(startDays):o}\",\"EndDateTime\":\"{DateTime.UtcNow.AddDays(2):o}\"}}";
        // Of the six promos, "1" is Spanish, "3" is on another banner, "4" starts tomorrow and "5"
        // is disabled. Only "10" and "2" remain.
        using var server = new LoopbackServer((_, _) => (200, "{\"ListRewardPromo\":[" + string.Join(",",
            Promo("10"), Promo("2"), Promo("1", language: "Spanish"), Promo("3", banner: "8"), Promo("4", startDays: 1), Promo("5", enabled: false)) + "]}"));
        var (c, d, g, cfg, id, s) = Base(server.Url);
        var service = new CustomerService(c, d, g, cfg, id, s, Fake.Of<ISharedService>(), Device("1.0"));

        var promos = await service.GetRewardPromos();

        // Ranks are ordered as numbers, so 2 comes before 10; a string sort would put "10" first.
        Assert.Equal(new[] { "2", "10" }, promos.Select(p => p.Rank));
    }

    [Fact]
    public async Task ActiveListIsTheStoredOneElseTheLatestAfterARetry()
    {
        var older = Guid.NewGuid();
        var newer = Guid.NewGuid();
        var calls = 0;
        // The first call fails with 503 and every later call returns two lists, "Old" and "New",
        // that differ in UpdatedDate.
        using var server = new LoopbackServer((_, _) => ++calls == 1 ? (503, "") : (200,
            $"[{{\"Id\":\"{older}\",\"Name\":\"Old\",\"UpdatedDate\":\"2026-01-01T00:00:00\"}}," +
            $"{{\"Id\":\"{newer}\",\"Name\":\"New\",\"UpdatedDate\":\"2026-02-01T00:00:00\"}}]"));
        // Fake settings keep properties that are set, so a value the service stores in them is
        // read back on later calls.
        var settings = Fake.Of<ISettingsService>(("get_JALVIRIOMemberId", _ => "M1"));
        var (c, d, g, cfg, id, s) = Base(server.Url, settings);
        var service = new ShoppingListService(c, d, g, cfg, id, s, Fake.Of<ISharedService>());

        // With no stored active list, the service picks the most recently updated list. A count of
        // two calls shows that the 503 was retried once.
        Assert.Equal(newer, (await service.GetActiveShoppingList()).Id);
        Assert.Equal(2, calls);

        service.SetActiveShoppingList(older);
        // Once a list is set as active, it wins over the newer one.
        Assert.Equal(older, (await service.GetActiveShoppingList()).Id);
        // The name check ignores case, so "old" matches "Old".
        Assert.True(await service.DoesListNameExist("old"));
    }
}
