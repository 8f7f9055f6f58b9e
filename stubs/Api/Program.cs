// Stand-in for the store's web API (General.ApiUrlBase + the paths 005's services call), which can't be had here.
// It serves those paths from in-memory state seeded from data.json and answers with the same model types
// the services deserialize into. Start: dotnet run --project stubs/Api -- --urls http://127.0.0.1:5080
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DrariNo.Models.Customers;
using DrariNo.Models.Lists;
using DrariNo.Models.Lists.ProductDetails;
using DrariNo.Models.More;
using DrariNo.Models.More.Receipt;
using DrariNo.Models.More.WalletAccountPoints;
using DrariNo.Models.Recipe;
using DrariNo.Models.Store;
using DrariNo.Services.Api.Coupons.Models;
using DrariNo.Services.Api.Customers.Models;
using DrariNo.Services.Api.Lists.Models;
using DrariNo.Services.Api.More.Model;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DrariNo.ApiStandIn;

/// <summary>
/// Entry point. <see cref="Build(string, string)"/> gives tests a WebApplication to start and stop in-process.
/// </summary>
public static partial class ApiStandIn
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    /// <summary>Paths anyone may call: the API root, the app version (read before sign-in), the
    /// place search and the link service (both keyed by their own key, not by the member's token).</summary>
    private static readonly string[] AnonymousPaths =
    [
        "/mobilefirst/api/Customer/GetAppVersion",
        "/maps/api/place/",
        "/branch/v1/",
    ];

    public static void Main(string[] args)
    {
        // --urls on the command line, ASPNETCORE_URLS or a "urls" setting choose the address;
        // --data <file> (or a "data" setting) another seed file.
        BuildCore(null, null, args).Run();
    }

    /// <summary>
    /// Builds the stand-in listening on <paramref name="url"/> (e.g. http://127.0.0.1:0 for a free
    /// port; read the chosen one from app.Urls after StartAsync), seeded from <paramref name="dataFile"/>
    /// or, when null, from the data.json built into the assembly.
    /// </summary>
    public static WebApplication Build(string url, string dataFile = null) => BuildCore(url, dataFile, []);

    private static WebApplication BuildCore(string url, string dataFile, string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
        });

        if (url != null)
        {
            builder.WebHost.UseUrls(url);
        }
        else if (string.IsNullOrEmpty(builder.Configuration["urls"]))
        {
            builder.WebHost.UseUrls(DefaultUrl);
        }

        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var state = ApiState.Load(dataFile ?? builder.Configuration["data"]);
        builder.Services.AddSingleton(state);

        var app = builder.Build();

        // The shopping-list service carries an environment suffix (ShoppingListService{env}) and the
        // loyalty service an on-premises twin; both reach the same handlers.
        app.Use(async (context, next) =>
        {
            var path = context.Request.Path.Value ?? string.Empty;
            path = ShoppingListPrefix().Replace(path, "/ShoppingListService/");
            path = OnPremPrefix().Replace(path, "/loyaltyservices/");
            context.Request.Path = path;
            await next();
        });

        // Routing runs after the rewrite, so the rewritten path picks the endpoint.
        app.UseRouting();

        // The real API wants the member's bearer token on every call the authorized client makes.
        app.Use(async (context, next) =>
        {
            var path = context.Request.Path.Value ?? "/";
            bool anonymous = path == "/" || AnonymousPaths.Any(p => path.StartsWith(p, StringComparison.OrdinalIgnoreCase));
            var header = context.Request.Headers.Authorization.ToString();
            if (!anonymous && !header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                context.Response.Headers.WWWAuthenticate = "Bearer";
                return;
            }

            await next();
        });

        app.MapGet("/", () => Results.Text("DrariNo store API stand-in"));
        MapCustomers(app, state);
        MapStores(app, state);
        MapLists(app, state);
        MapProducts(app, state);
        MapCoupons(app, state);
        MapRecipes(app, state);
        MapAdsReceiptsAndPlaces(app, state);
        return app;
    }

    [GeneratedRegex("^/ShoppingListService[^/]*/", RegexOptions.IgnoreCase)]
    private static partial Regex ShoppingListPrefix();

    [GeneratedRegex("^/loyaltyservices-onprem/", RegexOptions.IgnoreCase)]
    private static partial Regex OnPremPrefix();

    #region Helpers

    private static IResult Ok(object value) =>
        Results.Content(JsonConvert.SerializeObject(value, Json.Settings), "application/json", Encoding.UTF8);

    private static IResult Status(HttpStatusCode code, string message) =>
        Results.Content(JsonConvert.SerializeObject(new { IsSuccess = false, ErrorMessage = message }), "application/json", Encoding.UTF8, (int)code);

    private static IResult NotFound(string what) => Status(HttpStatusCode.NotFound, what + " not found");

    private static IResult Bad(string why) => Status(HttpStatusCode.BadRequest, why);

    private static async Task<T> Body<T>(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        try
        {
            return string.IsNullOrWhiteSpace(text) ? default : JsonConvert.DeserializeObject<T>(text, Json.Settings);
        }
        catch (JsonException)
        {
            return default;
        }
    }

    private static string V(JObject body, string name) => body?.GetValue(name, StringComparison.OrdinalIgnoreCase)?.ToString();

    private static int IntOr(string text, int fallback) => int.TryParse(text, out var v) ? v : fallback;

    private static string Q(HttpRequest request, string name) =>
        request.Query.FirstOrDefault(q => string.Equals(q.Key, name, StringComparison.OrdinalIgnoreCase)).Value.ToString();

    private static double Miles(double lat1, double lon1, double lat2, double lon2)
    {
        const double r = 3958.8;
        double dLat = (lat2 - lat1) * Math.PI / 180, dLon = (lon2 - lon1) * Math.PI / 180;
        double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                   Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
        return 2 * r * Math.Asin(Math.Min(1, Math.Sqrt(a)));
    }

    #endregion

    #region Customers, app version, reward promos (loyaltyservices, mobilefirst)

    private static void MapCustomers(WebApplication app, ApiState state)
    {
        app.MapPost("/loyaltyservices/v1/api/Customer/Search", async (HttpRequest req) =>
        {
            var search = await Body<CustomerSearchRequest>(req);
            if (search == null) return Bad("no search");
            static bool Match(string wanted, string actual) => string.IsNullOrEmpty(wanted) || string.Equals(wanted.Trim(), actual?.Trim(), StringComparison.OrdinalIgnoreCase);
            bool any = !string.IsNullOrEmpty(search.MemberId) || !string.IsNullOrEmpty(search.EmailAddress) || !string.IsNullOrEmpty(search.CrcId)
                       || !string.IsNullOrEmpty(search.MobilePhoneNumber) || !string.IsNullOrEmpty(search.LastName);
            List<Customer> found;
            lock (state.Gate)
            {
                found = !any ? [] : state.Data.Members.Where(m =>
                        Match(search.MemberId, m.Customer.MemberId) && Match(search.EmailAddress, Reflect.Str(m.Customer, "EmailAddress")) &&
                        Match(search.CrcId, m.CrcNumber) && Match(search.MobilePhoneNumber, Reflect.Str(m.Customer, "MobilePhone")) &&
                        Match(search.FirstName, Reflect.Str(m.Customer, "FirstName")) && Match(search.LastName, Reflect.Str(m.Customer, "LastName")) &&
                        Match(search.Zipcode, Reflect.Str(m.Customer, "ZipCode")))
                    .Take(search.MaxNumberOfReturnedResults > 0 ? search.MaxNumberOfReturnedResults : int.MaxValue)
                    .Select(m => Json.Clone(m.Customer)).ToList();
            }

            return Ok(Reflect.Make<CustomerSearchResponse>(new { Customers = found, IsSuccessful = any, IsSuccess = any }));
        });

        app.MapGet("/loyaltyservices/v1/api/Customer/GetPrimaryStore", (HttpRequest req) =>
        {
            lock (state.Gate)
            {
                var member = state.MemberById(Q(req, "memberId"));
                if (member == null) return NotFound("member");
                return Ok(Reflect.Make<CustomerStoreResponse>(new { PrimaryStore = member.PrimaryStore, EmailOptOutStatus = member.EmailOptOut, MemberId = member.Customer.MemberId, IsSuccess = true }));
            }
        });

        app.MapPost("/loyaltyservices/v1/api/Customer/UpdateStoreInAzureEE", (HttpRequest req) =>
        {
            lock (state.Gate)
            {
                var member = state.MemberById(Q(req, "MemberId"));
                if (member == null) return NotFound("member");
                var store = state.StoreByCode(Q(req, "storeID"));
                if (store == null) return NotFound("store");
                member.PrimaryStore = (int)Reflect.Long(store, "StoreCode");
                return Ok(new { IsSuccess = true, member.PrimaryStore });
            }
        });

        app.MapGet("/loyaltyservices/v1/api/Customer/GetEReceiptPreference", (HttpRequest req) =>
        {
            lock (state.Gate)
            {
                var member = state.MemberById(Q(req, "memberId"));
                if (member == null) return NotFound("member");
                return Ok(Json.Convert<CustomerPreferenceResponse>(new { CustomerPreference = member.EReceipt, IsSuccess = true }));
            }
        });

        app.MapPost("/loyaltyservices/v1/api/Customer/UpsertEreceiptEnrollment", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            lock (state.Gate)
            {
                var member = state.MemberById(V(body, "MemberId"));
                if (member == null) return NotFound("member");
                body.Remove(body.Properties().FirstOrDefault(p => p.Name.Equals("MemberId", StringComparison.OrdinalIgnoreCase))?.Name ?? "MemberId");
                member.EReceipt.Merge(body, new JsonMergeSettings { PropertyNameComparison = StringComparison.OrdinalIgnoreCase });
                return Ok(Json.Convert<CustomerEnrollment>(new { Status = "Success", IsSuccess = true }));
            }
        });

        app.MapGet("/loyaltyservices/v1/api/Customer/GetPreference", (HttpRequest req) =>
        {
            lock (state.Gate)
            {
                var member = state.MemberById(Q(req, "memberid"));
                if (member == null) return NotFound("member");
                return Ok(Json.Convert<GetMyPreference>(new { CustomerPreference = member.Preferences, IsSuccess = true }));
            }
        });

        app.MapPost("/loyaltyservices/v1/api/Customer/SavePreference", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            lock (state.Gate)
            {
                var member = state.MemberById(V(body, "memberId"));
                if (member == null) return NotFound("member");
                foreach (var p in body.Properties().Where(p => !p.Name.Equals("memberId", StringComparison.OrdinalIgnoreCase) && !p.Name.Equals("banner", StringComparison.OrdinalIgnoreCase)))
                {
                    member.Preferences[p.Name] = p.Value;
                }

                return Ok(Json.Convert<SaveMyPreference>(new { Status = "Success", IsSuccess = true }));
            }
        });

        app.MapPost("/loyaltyservices/v1/api/Customer/Save", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            lock (state.Gate)
            {
                var member = state.MemberById(V(body, "memberId"));
                if (member == null) return NotFound("member");
                var customer = JObject.FromObject(member.Customer, JsonSerializer.Create(Json.Settings));
                foreach (var p in body.Properties())
                {
                    var existing = customer.Properties().FirstOrDefault(c => c.Name.Equals(p.Name, StringComparison.OrdinalIgnoreCase));
                    customer[existing?.Name ?? p.Name] = p.Value;
                }

                member.Customer = customer.ToObject<Customer>(JsonSerializer.Create(Json.Settings));
                return Ok(Reflect.Make<CustomerSaveResponse>(new { IsSuccessful = true, IsSuccess = true }));
            }
        });

        app.MapPost("/loyaltyservices/v1/api/SalesForce/WelcomeJourney", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            lock (state.Gate)
            {
                return state.MemberById(V(body, "MemberId")) == null ? NotFound("member") : Ok(new { IsSuccess = true });
            }
        });

        app.MapGet("/loyaltyservices/v1/api/Utility/GetEnrollmentOfferEE", (HttpRequest req) =>
            Q(req, "chainId") == state.Data.ChainId ? Ok(state.Data.EnrollmentOfferId) : NotFound("chain"));

        app.MapPost("/mobilefirst/api/Customer/GetAppVersion", (HttpRequest req) =>
        {
            var chainId = IntOr(Q(req, "chainId"), -1);
            var version = state.Data.AppVersions.FirstOrDefault(v => v.ChainId == chainId);
            if (version == null) return NotFound("chain");
            var answer = Json.Clone(version);
            answer.IsSuccess = true;
            return Ok(answer);
        });

        app.MapPost("/mobilefirst/api/Customer/GetCustomerRewardPromoV3", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            lock (state.Gate)
            {
                if (state.MemberById(V(body, "MemberId")) == null) return NotFound("member");
                return Ok(new { IsSuccess = true, ErrorMessage = string.Empty, ListRewardPromo = state.Data.RewardPromos });
            }
        });

        app.MapPost("/mobilefirst/api/Customer/GetCouponRedirectUrl", async (HttpRequest req) =>
        {
            // A coupon QR code is a link whose "id" names an offer; the redirect is that offer's page.
            var body = await Body<JObject>(req);
            var couponUrl = V(body, "CouponUrl");
            if (!Uri.TryCreate(couponUrl, UriKind.Absolute, out var uri))
                return Ok(new { RedirectedUrl = (string)null, IsSuccess = false, ErrorMessage = "Not a coupon link" });
            var id = System.Web.HttpUtility.ParseQueryString(uri.Query)["id"];
            var coupon = id == null ? null : state.FindCoupon(c => string.Equals(c.CouponID, id, StringComparison.OrdinalIgnoreCase));
            return coupon == null
                ? Ok(new { RedirectedUrl = (string)null, IsSuccess = false, ErrorMessage = "Unknown coupon" })
                : Ok(new { RedirectedUrl = $"{req.Scheme}://{req.Host}/coupons/{coupon.CouponID}", IsSuccess = true, ErrorMessage = (string)null });
        });
    }

    #endregion

    #region Stores (storeservice)

    private static void MapStores(WebApplication app, ApiState state)
    {
        app.MapPost("/storeservice/v1/getStores", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            if (body?["identifier"] is not JObject id) return Bad("no identifier");
            double radius = double.TryParse(V(body, "radius"), NumberStyles.Float, CultureInfo.InvariantCulture, out var r) && r > 0 ? r : 25;
            var paging = body["pagination"] as JObject;
            int start = Math.Max(0, IntOr(V(paging, "start"), 0));
            int perPage = IntOr(V(paging, "perPage"), 25) is var pp && pp > 0 ? pp : 25;

            // The search centre: the position given, or the place (zip or city/state) named.
            double? lat = null, lon = null;
            Func<StoreLocatorDisplay, bool> named = _ => false;
            var zip = V(id, "zip")?.Trim();
            var city = V(id, "city")?.Trim();
            var st = V(id, "state")?.Trim();
            if (double.TryParse(V(id, "latitude"), NumberStyles.Float, CultureInfo.InvariantCulture, out var la) &&
                double.TryParse(V(id, "longitude"), NumberStyles.Float, CultureInfo.InvariantCulture, out var lo))
            {
                (lat, lon) = (la, lo);
            }
            else if (!string.IsNullOrEmpty(zip))
            {
                var place = state.Data.Places.FirstOrDefault(p => p.Zip == zip);
                if (place != null) (lat, lon) = (place.Latitude, place.Longitude);
                named = s => Reflect.Str(Reflect.Get(s, "Address"), "ZipCode") == zip;
            }
            else if (!string.IsNullOrEmpty(city))
            {
                var place = state.Data.Places.FirstOrDefault(p => p.City.Equals(city, StringComparison.OrdinalIgnoreCase) &&
                                                                  (string.IsNullOrEmpty(st) || p.State.Equals(st, StringComparison.OrdinalIgnoreCase)));
                if (place != null) (lat, lon) = (place.Latitude, place.Longitude);
                named = s => string.Equals(Reflect.Str(Reflect.Get(s, "Address"), "City")?.Trim(), city, StringComparison.OrdinalIgnoreCase) &&
                             (string.IsNullOrEmpty(st) || string.Equals(Reflect.Str(Reflect.Get(s, "Address"), "State")?.Trim(), st, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                return Bad("identifier needs zip, city or latitude/longitude");
            }

            var found = state.Data.Stores.Select(s =>
                {
                    var loc = Reflect.Get(s, "Location");
                    double? sLat = Reflect.Double(loc, "Latitude"), sLon = Reflect.Double(loc, "Longitude");
                    double? miles = lat.HasValue && sLat.HasValue && sLon.HasValue ? Miles(lat.Value, lon.Value, sLat.Value, sLon.Value) : null;
                    return (store: s, miles);
                })
                .Where(x => named(x.store) || (x.miles.HasValue && x.miles.Value <= radius))
                .OrderBy(x => x.miles ?? 0)
                .ToList();

            var page = found.Skip(start).Take(perPage).Select(x =>
            {
                var copy = Json.Clone(x.store);
                if (x.miles.HasValue) Reflect.Set(copy, "Distance", Math.Round(x.miles.Value, 1));
                return copy;
            }).ToList();

            var response = new StoreLocatorResponse { StoreLocatorDisplays = page };
            if (page.Count == 0) Reflect.Set(response, "ErrorCode", "10011");
            Reflect.Set(response, "TotalCount", found.Count);
            return Ok(response);
        });

        app.MapPost("/storeservice/v1/getStore", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            var store = state.StoreByCode(V(body, "StoreID"));
            return store == null ? NotFound("store") : Ok(store);
        });
    }

    #endregion

    #region Shopping lists and favourites (ShoppingListService, Func-ListStarter-apis)

    private static void MapLists(WebApplication app, ApiState state)
    {
        const string root = "/ShoppingListService/v1";

        static ShoppingList FindList(MemberSeed m, string listId) =>
            Guid.TryParse(listId, out var id) ? m.Lists.FirstOrDefault(l => l.Id == id) : null;

        static List<Product> ProductsOf(ShoppingList list, bool adhoc)
        {
            if (adhoc) return list.AdhocProducts ??= [];
            return list.Products ??= [];
        }

        static IEnumerable<Product> AllProducts(ShoppingList list) => (list.Products ?? []).Concat(list.AdhocProducts ?? []);

        void Touch(ShoppingList list) => Reflect.Set(list, "UpdatedDate", DateTime.UtcNow);

        // A product put on a list: it gets an id, and a catalogue product its aisle, category and prices.
        void AddOrReplace(ShoppingList list, Product product)
        {
            if (string.IsNullOrEmpty(product.ProductId)) product.ProductId = Guid.NewGuid().ToString();
            if (string.IsNullOrEmpty(product.Id)) product.Id = product.ProductId;
            if (!product.IsAdhoc)
            {
                var wd = Reflect.Long(product, "ProductWDCode");
                var catalogue = wd > 0 ? state.ProductByWdCode(wd) : state.ProductByUpc(Reflect.Str(product, "PrimaryUPC"));
                Reflect.Fill(product, catalogue);
            }

            if (Reflect.Long(product, "Quantity") <= 0) Reflect.Set(product, "Quantity", 1);
            if (Reflect.Get(product, "CreatedDate") is null or DateTime { Ticks: 0 }) Reflect.Set(product, "CreatedDate", DateTime.UtcNow);
            var existing = AllProducts(list).FirstOrDefault(p => p.ProductId == product.ProductId);
            if (existing != null)
            {
                list.Products?.Remove(existing);
                list.AdhocProducts?.Remove(existing);
            }

            ProductsOf(list, product.IsAdhoc).Add(product);
            Touch(list);
        }

        app.MapGet(root + "/shoppingList/list/{storeId}/{memberId}", (string storeId, string memberId) =>
        {
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                foreach (var list in m.Lists) list.CustomerId ??= memberId; // the owner, as the real API answers
                return Ok(m.Lists.Where(l => !Reflect.Bool(l, "IsDelete")).ToList());
            }
        });

        app.MapPut(root + "/shoppingList/create/{storeId}/{memberId}", async (string storeId, string memberId, HttpRequest req) =>
        {
            var list = await Body<ShoppingList>(req);
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                if (list == null || string.IsNullOrWhiteSpace(list.Name)) return Bad("a list needs a name");
                list.Name = list.Name.Trim();
                if (m.Lists.Any(l => string.Equals(l.Name, list.Name, StringComparison.OrdinalIgnoreCase)))
                    return Status(HttpStatusCode.Conflict, "a list with that name exists");
                if (list.Id == Guid.Empty) list.Id = Guid.NewGuid();
                if (m.Lists.Any(l => l.Id == list.Id)) return Status(HttpStatusCode.Conflict, "a list with that id exists");
                var products = AllProducts(list).ToList();
                list.Products = [];
                list.AdhocProducts = [];
                foreach (var p in products) AddOrReplace(list, p);
                Reflect.Set(list, "CreatedDate", Reflect.Date(list, "CreatedDate") is { Year: > 1 } d ? d : DateTime.UtcNow);
                Reflect.Set(list, "CreatedBy", Reflect.Str(list, "CreatedBy") ?? memberId);
                Touch(list);
                m.Lists.Add(list);
                return Ok(true);
            }
        });

        app.MapPost(root + "/shoppingList/update/{storeId}/{memberId}", async (string storeId, string memberId, HttpRequest req) =>
        {
            var update = await Body<ShoppingList>(req);
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                if (update == null) return Bad("no list");
                var list = m.Lists.FirstOrDefault(l => l.Id == update.Id);
                if (list == null) return NotFound("list");
                if (string.IsNullOrWhiteSpace(update.Name)) return Bad("a list needs a name");
                if (m.Lists.Any(l => l.Id != list.Id && string.Equals(l.Name, update.Name.Trim(), StringComparison.OrdinalIgnoreCase)))
                    return Status(HttpStatusCode.Conflict, "a list with that name exists");
                // The list's own fields change; its products change through the product calls.
                list.Name = update.Name.Trim();
                Touch(list);
                return Ok(true);
            }
        });

        app.MapDelete(root + "/shoppingList/delete/{storeId}/{memberId}/{listId}", (string storeId, string memberId, string listId) =>
        {
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                var list = FindList(m, listId);
                if (list == null) return NotFound("list");
                m.Lists.Remove(list);
                return Ok(true);
            }
        });

        app.MapPut(root + "/product/add/{listId}/{memberId}", async (string listId, string memberId, HttpRequest req) =>
        {
            var product = await Body<Product>(req);
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                var list = FindList(m, listId);
                if (list == null) return NotFound("list");
                if (product == null) return Bad("no product");
                AddOrReplace(list, product);
                return Ok(true);
            }
        });

        app.MapPost(root + "/product/addMultiple/{listId}/{memberId}", async (string listId, string memberId, HttpRequest req) =>
        {
            var products = await Body<List<Product>>(req);
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                var list = FindList(m, listId);
                if (list == null) return NotFound("list");
                if (products == null || products.Count == 0) return Bad("no products");
                foreach (var p in products) AddOrReplace(list, p);
                return Ok(true);
            }
        });

        IResult UpdateProducts(string listId, string memberId, List<Product> products)
        {
            var m = state.MemberById(memberId);
            if (m == null) return NotFound("member");
            var list = FindList(m, listId);
            if (list == null) return NotFound("list");
            if (products == null || products.Count == 0) return Bad("no products");
            if (products.Any(p => AllProducts(list).All(e => e.ProductId != p.ProductId))) return NotFound("product");
            foreach (var p in products) AddOrReplace(list, p);
            return Ok(true);
        }

        app.MapPost(root + "/product/update/{listId}/{memberId}", async (string listId, string memberId, HttpRequest req) =>
        {
            var product = await Body<Product>(req);
            lock (state.Gate) return UpdateProducts(listId, memberId, product == null ? null : [product]);
        });

        app.MapPost(root + "/product/updateMultiple/{listId}/{memberId}", async (string listId, string memberId, HttpRequest req) =>
        {
            var products = await Body<List<Product>>(req);
            lock (state.Gate) return UpdateProducts(listId, memberId, products);
        });

        app.MapDelete(root + "/product/delete/{productId}/{listId}/{memberId}", (string productId, string listId, string memberId) =>
        {
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                var list = FindList(m, listId);
                if (list == null) return NotFound("list");
                var product = AllProducts(list).FirstOrDefault(p => p.ProductId == productId || p.Id == productId);
                if (product == null) return NotFound("product");
                list.Products?.Remove(product);
                list.AdhocProducts?.Remove(product);
                Touch(list);
                return Ok(true);
            }
        });

        app.MapPost(root + "/product/delete/{listId}/{memberId}", async (string listId, string memberId, HttpRequest req) =>
        {
            var ids = await Body<List<string>>(req);
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                var list = FindList(m, listId);
                if (list == null) return NotFound("list");
                if (ids == null || ids.Count == 0) return Bad("no products");
                list.Products?.RemoveAll(p => ids.Contains(p.ProductId) || ids.Contains(p.Id));
                list.AdhocProducts?.RemoveAll(p => ids.Contains(p.ProductId) || ids.Contains(p.Id));
                Touch(list);
                return Ok(true);
            }
        });

        app.MapGet(root + "/favorite/list/{memberId}", (string memberId) =>
        {
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                return m == null ? NotFound("member") : Ok(m.Favorites);
            }
        });

        app.MapPut(root + "/favorite/add/{memberId}", async (string memberId, HttpRequest req) =>
        {
            var products = await Body<List<Product>>(req);
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                if (products == null || products.Count == 0) return Bad("no products");
                foreach (var product in products)
                {
                    var wd = Reflect.Long(product, "ProductWDCode");
                    if (wd > 0 && m.Favorites.Any(f => Reflect.Long(f, "ProductWDCode") == wd)) continue;
                    var favorite = Json.Convert<Favorite>(product);
                    // The favourite's id is the id the app gave the product, so it can remove it later.
                    Reflect.Set(favorite, "Id", string.IsNullOrEmpty(product.ProductId) ? Guid.NewGuid().ToString() : product.ProductId);
                    Reflect.Set(favorite, "IsFavorite", true);
                    Reflect.Fill(favorite, wd > 0 ? state.ProductByWdCode(wd) : null);
                    Reflect.Set(favorite, "CreatedDate", DateTime.UtcNow);
                    m.Favorites.Add(favorite);
                }

                return Ok(true);
            }
        });

        app.MapDelete(root + "/favorite/delete/{favoriteId}/{memberId}", (string favoriteId, string memberId) =>
        {
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                int removed = m.Favorites.RemoveAll(f => Reflect.Str(f, "Id") == favoriteId);
                return removed == 0 ? NotFound("favorite") : Ok(true);
            }
        });

        app.MapPost(root + "/favorite/update/{memberId}", async (string memberId, HttpRequest req) =>
        {
            var ids = await Body<List<string>>(req);
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                if (ids == null || ids.Count == 0) return Bad("no favourites");
                m.Favorites.RemoveAll(f => ids.Contains(Reflect.Str(f, "Id")));
                return Ok(true);
            }
        });

        app.MapGet(root + "/pricingType/list", () => Ok(state.Data.PriceTypes));

        app.MapGet(root + "/listStarter/details/{listStarterId}", (string listStarterId) =>
        {
            var key = state.Data.ListStarterProducts.Keys.FirstOrDefault(k => k.Equals(listStarterId, StringComparison.OrdinalIgnoreCase));
            if (key == null) return NotFound("list starter");
            return Ok(new ListStarterDetailsResponse { ListStarterID = key, Products = state.Data.ListStarterProducts[key] });
        });

        app.MapGet(root + "/sync/{memberId}", (string memberId) =>
        {
            lock (state.Gate)
            {
                var m = state.MemberById(memberId);
                if (m == null) return NotFound("member");
                return Ok(new { MemberId = memberId, Lists = m.Lists.Count, Favorites = m.Favorites.Count, SyncedAt = DateTime.UtcNow });
            }
        });

        app.MapPost("/Func-ListStarter-apis/Starters/GetListStarters", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            if (V(body, "BannerId") != state.Data.ChainId) return Ok(Reflect.Make<ListStarterResult>(new { ListStarters = Array.Empty<object>() }));
            var starterId = V(body, "ListStarterId");
            var result = Json.Clone(state.Data.ListStarters);
            if (!string.IsNullOrEmpty(starterId))
            {
                var kept = (Reflect.Get(result, "ListStarters") as System.Collections.IEnumerable)?.Cast<object>()
                    .Where(s => string.Equals(Reflect.Str(s, "ListStarterID"), starterId, StringComparison.OrdinalIgnoreCase)).ToList();
                Reflect.Set(result, "ListStarters", kept);
            }

            return Ok(result);
        });
    }

    #endregion

    #region Product search and recommendations (productsearch, Recommendations)

    private static readonly string[] SearchedFields = ["TagLine1", "TagLine2", "ProductDesc", "POSDesc", "CatDesc", "SubcatDesc", "SyndProductName", "Brand"];

    private static void MapProducts(WebApplication app, ApiState state)
    {
        object Page(IEnumerable<ProductResult> products, int page, int pageSize, long storeId, MemberSeed member = null)
        {
            var all = products.ToList();
            page = Math.Max(1, page);
            var items = (pageSize <= 0 ? all : all.Skip((page - 1) * pageSize).Take(pageSize)).Select(p => state.AtStore(p, storeId, member)).ToList();
            int pages = pageSize <= 0 ? 1 : (int)Math.Ceiling(all.Count / (double)pageSize);
            return new { Result = items, TotalCount = all.Count, TotalPageCount = pages, Page = page, PageSize = pageSize };
        }

        app.MapGet("/productsearch/GetProductSearch", (HttpRequest req) =>
        {
            var terms = (Q(req, "search") ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (terms.Length == 0) return Ok(Json.Convert<PagedProductSearchResult>(new { Result = Array.Empty<object>(), TotalCount = 0 }));
            var matches = state.Data.Products.Where(p => terms.Any(t =>
                SearchedFields.Any(f => Reflect.Str(p, f)?.Contains(t, StringComparison.OrdinalIgnoreCase) == true) ||
                ApiState.Upc(Reflect.Str(p, "PrimaryUPC")) == ApiState.Upc(t)));
            return Ok(Json.Convert<PagedProductSearchResult>(Page(matches, IntOr(Q(req, "page"), 1), IntOr(Q(req, "pagesize"), 25), (long.TryParse(Q(req, "storeid"), out var sid) ? sid : 0))));
        });

        app.MapPost("/productsearch/GetProductDetails", async (HttpRequest req) =>
        {
            var criteria = await Body<JObject>(req);
            if (criteria == null) return Bad("no criteria");
            var upcs = (criteria.GetValue("UPCs", StringComparison.OrdinalIgnoreCase) as JArray)?.Select(t => ApiState.Upc(t.ToString())).ToHashSet() ?? [];
            var wds = (criteria.GetValue("WDCodes", StringComparison.OrdinalIgnoreCase) as JArray)?.Select(t => (long)t).ToHashSet() ?? [];
            var matches = state.Data.Products.Where(p => upcs.Contains(ApiState.Upc(Reflect.Str(p, "PrimaryUPC"))) || wds.Contains(Reflect.Long(p, "ProductWDCode")));
            long storeId = long.TryParse(V(criteria, "StoreID"), out var s) ? s : 0;
            return Ok(Json.Convert<PagedProductSearchResult>(Page(matches, IntOr(V(criteria, "Page"), 1), IntOr(V(criteria, "PageSize"), 0), storeId)));
        });

        app.MapGet("/productsearch/GetNewProducts", (HttpRequest req) =>
        {
            var products = state.Data.NewProducts.Select(state.ProductByWdCode).Where(p => p != null);
            return Ok(Page(products, IntOr(Q(req, "Page"), 1), IntOr(Q(req, "PageSize"), 25), IntOr(Q(req, "StoreID"), 0)));
        });

        app.MapGet("/productsearch/GetComplementaryProducts", (HttpRequest req) =>
        {
            var wd = Q(req, "WDCode");
            if (!long.TryParse(wd, out _)) return Bad("WDCode must be a number");
            var codes = state.Data.Complements.TryGetValue(wd, out var list) ? list : [];
            var products = codes.Select(state.ProductByWdCode).Where(p => p != null).Select(p => state.AtStore(p, IntOr(Q(req, "StoreID"), 0))).ToList();
            return Ok(Json.Convert<ComplementaryProductsResult>(new { ComplementaryProducts = products }));
        });

        app.MapPost("/productsearch/GetCouponsByList", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            var wds = (body?.GetValue("WDCodes", StringComparison.OrdinalIgnoreCase) as JArray)?.Select(t => (long)t).ToList() ?? [];
            if (wds.Count == 0 || string.IsNullOrEmpty(V(body, "StoreID"))) return Bad("WDCodes and StoreID are needed");
            var map = new Dictionary<string, List<Coupon>>();
            foreach (var wd in wds)
            {
                var product = state.ProductByWdCode(wd);
                if (product == null) continue;
                var upc = ApiState.Upc(Reflect.Str(product, "PrimaryUPC"));
                // A coupon's UPCs are listed without the check digit.
                var coupons = state.Data.Offers.Where(c => Reflect.Strings(c, "ItemUPCInc").Any(u => ApiState.Upc(u).Length > 0 && upc.StartsWith(ApiState.Upc(u)) && upc.Length - ApiState.Upc(u).Length <= 1)).ToList();
                if (coupons.Count > 0) map[wd.ToString(CultureInfo.InvariantCulture)] = coupons;
            }

            return Ok(new CouponSearchResponse { ProductWDCodes = map });
        });

        IResult Recommend(HttpRequest req, Func<MemberSeed, IEnumerable<ProductResult>> pick)
        {
            lock (state.Gate)
            {
                var m = state.MemberById(Q(req, "MemberID"));
                if (m == null) return NotFound("member");
                return Ok(Page(pick(m), 1, 25, IntOr(Q(req, "StoreID"), 0), m));
            }
        }

        app.MapGet("/Recommendations/GetMyUsuals", (HttpRequest req) =>
            Recommend(req, m => m.Usuals.Select(state.ProductByWdCode).Where(p => p != null)));

        app.MapGet("/Recommendations/GetMyDeals", (HttpRequest req) =>
            Recommend(req, m => state.Data.Products.Where(p => Reflect.Double(p, "PromoPrice") > 0)
                .OrderByDescending(p => m.Usuals.Contains(Reflect.Long(p, "ProductWDCode")))));
    }

    #endregion

    #region Coupons and wallet (EagleEyeServiceWebAPI/EE)

    private static void MapCoupons(WebApplication app, ApiState state)
    {
        const string root = "/EagleEyeServiceWebAPI/EE";

        IResult WithWallet(JObject body, Func<MemberSeed, Dictionary<string, WalletAccount>, IResult> action)
        {
            lock (state.Gate)
            {
                var walletId = V(body, "WalletId");
                var member = state.MemberByWallet(walletId);
                if (member == null || !state.Wallets.TryGetValue(walletId, out var wallet)) return NotFound("wallet");
                return action(member, wallet);
            }
        }

        object CouponList(List<Coupon> coupons, int offset, int limit) =>
            new { Coupons = coupons.Skip(offset).Take(limit).ToList(), Offer = offset, Limit = limit, Total = coupons.Count, StatusCode = 200 };

        Coupon Load(MemberSeed m, Dictionary<string, WalletAccount> wallet, Coupon coupon)
        {
            if (!wallet.TryGetValue(coupon.CouponID, out var account))
            {
                account = new WalletAccount { AccountId = ApiState.NewAccountId(m.WalletId, coupon.CouponID), CampaignId = coupon.CouponID };
                wallet[coupon.CouponID] = account;
            }

            account.State = ApiState.Loaded;
            return state.CouponsFor(m.WalletId, [coupon]).First();
        }

        app.MapPost(root + "/GetAllOffersCache", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            bool alcohol = string.Equals(V(body, "IsAlcoholPromo"), "true", StringComparison.OrdinalIgnoreCase);
            return WithWallet(body, (m, _) =>
            {
                var offers = state.CouponsFor(m.WalletId, state.Data.Offers)
                    .Where(c => c.State != ApiState.Loaded) // clipped offers are in the wallet, no longer offered
                    .Where(c => alcohol || !string.Equals(Reflect.Str(c, "JalvirioDigitalGroup"), "Alcohol", StringComparison.OrdinalIgnoreCase))
                    .Where(c => Reflect.Date(c, "CouponEndDate") is not { } end || end >= DateTime.UtcNow.Date).ToList();
                return Ok(CouponList(offers, 0, int.MaxValue));
            });
        });

        app.MapPost(root + "/GetAllMBOCache", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            return WithWallet(body, (m, _) =>
                Ok(CouponList(state.CouponsFor(m.WalletId, state.Data.Rewards).ToList(), IntOr(V(body, "Offset"), 0), IntOr(V(body, "Limit"), 100))));
        });

        app.MapPost(root + "/GetWalletAccountsCache", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            return WithWallet(body, (m, _) =>
            {
                var loaded = state.CouponsFor(m.WalletId, state.Data.Offers.Concat(state.Data.Rewards)).Where(c => c.State == ApiState.Loaded).ToList();
                return Ok(CouponList(loaded, Math.Max(0, IntOr(V(body, "Offset"), 0)), Math.Max(1, IntOr(V(body, "Limit"), 100))));
            });
        });

        app.MapPost(root + "/LoadWalletAccount", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            return WithWallet(body, (m, wallet) =>
            {
                var campaignId = V(body, "CampaignId");
                var coupon = state.FindCoupon(c => string.Equals(c.CouponID, campaignId, StringComparison.OrdinalIgnoreCase));
                return coupon == null ? NotFound("campaign") : Ok(Load(m, wallet, coupon));
            });
        });

        app.MapPost(root + "/AcceptRecommendation", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            return WithWallet(body, (m, wallet) =>
            {
                var coupon = state.FindCoupon(c => c.RecommendationGuid != null && c.RecommendationGuid == V(body, "RecommendationId") && c.CatalogueGuid == V(body, "CatalogueId"));
                return coupon == null ? NotFound("recommendation") : Ok(Load(m, wallet, coupon));
            });
        });

        IResult SetState(JObject body, string newState) => WithWallet(body, (m, wallet) =>
        {
            var account = wallet.Values.FirstOrDefault(a => a.AccountId == V(body, "AccountId"));
            if (account == null) return NotFound("account");
            account.State = newState;
            var coupon = state.FindCoupon(c => c.CouponID == account.CampaignId);
            return Ok(state.CouponsFor(m.WalletId, [coupon]).First());
        });

        app.MapPost(root + "/SetWalletAccountStateToLoaded", async (HttpRequest req) => SetState(await Body<JObject>(req), ApiState.Loaded));
        app.MapPost(root + "/UnLoadWalletAccount", async (HttpRequest req) => SetState(await Body<JObject>(req), ApiState.Unloaded));

        app.MapPost(root + "/GetOfferById", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req);
            return WithWallet(body, (m, _) =>
            {
                var coupon = state.FindCoupon(c => string.Equals(c.CouponID, V(body, "CampaignId"), StringComparison.OrdinalIgnoreCase));
                return coupon == null ? NotFound("offer") : Ok(state.CouponsFor(m.WalletId, [coupon]).First());
            });
        });

        app.MapPost(root + "/GetWalletPoints", async (HttpRequest req) =>
        {
            var body = await Body<WalletRequest>(req) ?? new WalletRequest();
            return WithWallet(JObject.FromObject(body ?? new WalletRequest()), (m, _) => Ok(m.WalletPoints ?? new WalletPoints()));
        });

        app.MapPost(root + "/GetAllPoints", async (HttpRequest req) =>
        {
            var body = await Body<WalletRequest>(req) ?? new WalletRequest();
            return WithWallet(JObject.FromObject(body ?? new WalletRequest()), (m, _) => Ok(m.YtdPoints ?? new YtdPoints()));
        });

        app.MapPost(root + "/GetWalletTransactions", async (HttpRequest req) =>
        {
            var body = await Body<WalletRequest>(req) ?? new WalletRequest();
            return WithWallet(JObject.FromObject(body ?? new WalletRequest()), (m, _) =>
            {
                var all = (Reflect.Get(m.WalletTransactions, "Results") as System.Collections.IEnumerable)?.Cast<object>().ToList() ?? [];
                var page = Json.Clone(m.WalletTransactions) ?? new WalletTransactions();
                Reflect.Set(page, "Results", all.Skip(Math.Max(0, body.Offset)).Take(body.Limit > 0 ? body.Limit : 20).ToList());
                Reflect.Set(page, "Total", all.Count);
                return Ok(page);
            });
        });
    }

    #endregion

    #region Recipes (Func-Recipe-apis)

    private static void MapRecipes(WebApplication app, ApiState state)
    {
        const string root = "/Func-Recipe-apis/Recipes";

        RecipeDetail View(RecipeSeed seed, string memberId)
        {
            var recipe = Json.Clone(seed.Recipe);
            var id = Reflect.Str(recipe, "RecipeId");
            var m = state.MemberById(memberId);
            Reflect.Set(recipe, "RecipeFavorite", m?.FavoriteRecipeIds.Contains(id, StringComparer.OrdinalIgnoreCase) == true);
            if (state.RecipeRatings.TryGetValue(id, out var ratings))
            {
                int likes = (int)Reflect.Long(seed.Recipe, "Likes") + ratings.Values.Count(v => v);
                int dislikes = (int)Reflect.Long(seed.Recipe, "Dislikes") + ratings.Values.Count(v => !v);
                Reflect.Set(recipe, "Likes", likes);
                Reflect.Set(recipe, "Dislikes", dislikes);
                if (likes + dislikes > 0) Reflect.Set(recipe, "PercentageLike", (int)Math.Round(100.0 * likes / (likes + dislikes)));
                if (memberId != null && ratings.TryGetValue(memberId, out var like)) Reflect.Set(recipe, "RecipeLike", like);
            }

            return recipe;
        }

        // The request: banner, member, offset/limit, sort, and the category filters (all of
        // CategoryFilter, any of CategoryOrFilter).
        IResult List(JObject body, IEnumerable<RecipeSeed> recipes)
        {
            if (V(body, "BannerId") != state.Data.ChainId) return Ok(Json.Convert<RecipeListResult>(new { Recipes = Array.Empty<object>(), TotalCount = 0, ResultCount = 0 }));
            var all = body.GetValue("CategoryFilter", StringComparison.OrdinalIgnoreCase) as JArray;
            var any = body.GetValue("CategoryOrFilter", StringComparison.OrdinalIgnoreCase) as JArray;
            var filtered = recipes
                .Where(r => all == null || all.All(c => r.CategoryIds.Contains(c.ToString(), StringComparer.OrdinalIgnoreCase)))
                .Where(r => any == null || any.Count == 0 || any.Any(c => r.CategoryIds.Contains(c.ToString(), StringComparer.OrdinalIgnoreCase)));
            var member = V(body, "MemberID");
            var views = filtered.Select(r => (seed: r, view: View(r, member)));
            views = (V(body, "SortOrder") ?? "newest").ToLowerInvariant() switch
            {
                "rating" => views.OrderByDescending(x => Reflect.Long(x.view, "Likes") - Reflect.Long(x.view, "Dislikes")),
                "totaltime" => views.OrderBy(x => Reflect.Long(x.view, "TotalTimeMins")),
                _ => views.OrderByDescending(x => Reflect.Date(x.view, "SetDateFeaturedRecipe") ?? DateTime.MinValue),
            };
            var recipeId = V(body, "RecipeID");
            if (!string.IsNullOrEmpty(recipeId))
                views = views.OrderByDescending(x => string.Equals(Reflect.Str(x.view, "RecipeId"), recipeId, StringComparison.OrdinalIgnoreCase));
            var list = views.Select(x => x.view).ToList();
            int offset = Math.Max(0, IntOr(V(body, "PaginationOffset"), 0)), limit = IntOr(V(body, "PaginationLimit"), 40) is > 0 and var l ? l : 40;
            var page = list.Skip(offset).Take(limit).ToList();
            return Ok(Json.Convert<RecipeListResult>(new { Recipes = page, TotalCount = list.Count, ResultCount = page.Count }));
        }

        RecipeSeed Find(JObject body) => state.Data.Recipes.FirstOrDefault(r => string.Equals(Reflect.Str(r.Recipe, "RecipeId"), V(body, "RecipeID"), StringComparison.OrdinalIgnoreCase));

        app.MapPost(root + "/GetRecipes", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req) ?? [];
            lock (state.Gate) return List(body, state.Data.Recipes);
        });

        app.MapPost(root + "/GetRecipeFavorites", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req) ?? [];
            lock (state.Gate)
            {
                var m = state.MemberById(V(body, "MemberID"));
                if (m == null) return NotFound("member");
                return List(body, state.Data.Recipes.Where(r => m.FavoriteRecipeIds.Contains(Reflect.Str(r.Recipe, "RecipeId"), StringComparer.OrdinalIgnoreCase)));
            }
        });

        app.MapPost(root + "/GetRecommendedRecipes", async (HttpRequest req) =>
        {
            // Recommended: recipes sharing a category with the member's favourites first.
            var body = await Body<JObject>(req) ?? [];
            lock (state.Gate)
            {
                var m = state.MemberById(V(body, "MemberID"));
                if (m == null) return NotFound("member");
                var liked = state.Data.Recipes.Where(r => m.FavoriteRecipeIds.Contains(Reflect.Str(r.Recipe, "RecipeId"), StringComparer.OrdinalIgnoreCase))
                    .SelectMany(r => r.CategoryIds).ToHashSet(StringComparer.OrdinalIgnoreCase);
                body["SortOrder"] = "newest";
                return List(body, state.Data.Recipes.OrderByDescending(r => r.CategoryIds.Count(liked.Contains)));
            }
        });

        app.MapPost(root + "/GetRecipeOfTheMonth", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req) ?? [];
            lock (state.Gate)
            {
                var seed = state.Data.Recipes.FirstOrDefault(r => Reflect.Str(r.Recipe, "RecipeId") == state.Data.RecipeOfTheMonthId);
                return seed == null ? NotFound("recipe of the month") : Ok(View(seed, V(body, "MemberID")));
            }
        });

        app.MapPost(root + "/GetCategories", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req) ?? [];
            return V(body, "BannerId") == state.Data.ChainId ? Ok(state.Data.RecipeCategories) : Ok(Array.Empty<object>());
        });

        app.MapPost(root + "/GetRecipeIngredients", async (HttpRequest req) =>
        {
            var seed = Find(await Body<JObject>(req) ?? []);
            return seed == null ? NotFound("recipe") : Ok(seed.Ingredients);
        });

        app.MapPost(root + "/GetRecipeSteps", async (HttpRequest req) =>
        {
            var seed = Find(await Body<JObject>(req) ?? []);
            return seed == null ? NotFound("recipe") : Ok(seed.Steps);
        });

        app.MapPost(root + "/GetSimilarRecipes", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req) ?? [];
            lock (state.Gate)
            {
                var seed = Find(body);
                if (seed == null) return NotFound("recipe");
                var similar = state.Data.Recipes.Where(r => r != seed && r.CategoryIds.Intersect(seed.CategoryIds, StringComparer.OrdinalIgnoreCase).Any())
                    .OrderByDescending(r => r.CategoryIds.Intersect(seed.CategoryIds, StringComparer.OrdinalIgnoreCase).Count());
                body.Remove("RecipeID");
                return List(body, similar);
            }
        });

        app.MapPost(root + "/SaveRecipeFavorites", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req) ?? [];
            lock (state.Gate)
            {
                var m = state.MemberById(V(body, "MemberID"));
                if (m == null) return NotFound("member");
                var seed = Find(body);
                if (seed == null) return NotFound("recipe");
                var id = Reflect.Str(seed.Recipe, "RecipeId");
                m.FavoriteRecipeIds.RemoveAll(r => r.Equals(id, StringComparison.OrdinalIgnoreCase));
                if (string.Equals(V(body, "RecipeFavorite"), "true", StringComparison.OrdinalIgnoreCase)) m.FavoriteRecipeIds.Add(id);
                return Ok("Success");
            }
        });

        app.MapPost(root + "/SaveRecipeLikes", async (HttpRequest req) =>
        {
            var body = await Body<JObject>(req) ?? [];
            lock (state.Gate)
            {
                var memberId = V(body, "MemberID");
                if (state.MemberById(memberId) == null) return NotFound("member");
                var seed = Find(body);
                if (seed == null) return NotFound("recipe");
                var id = Reflect.Str(seed.Recipe, "RecipeId");
                if (!state.RecipeRatings.TryGetValue(id, out var ratings)) state.RecipeRatings[id] = ratings = new(StringComparer.OrdinalIgnoreCase);
                ratings[memberId] = string.Equals(V(body, "RecipeLike"), "true", StringComparison.OrdinalIgnoreCase);
                return Ok("Success");
            }
        });
    }

    #endregion

    #region Weekly ad (flippadflyer), e-receipts, place suggestions, short links

    private static void MapAdsReceiptsAndPlaces(WebApplication app, ApiState state)
    {
        app.MapGet("/flippadflyer/publications/{merchantId}", (string merchantId, HttpRequest req) =>
        {
            if (string.IsNullOrEmpty(Q(req, "access_token"))) return Status(HttpStatusCode.Unauthorized, "access_token is needed");
            var storeCode = Q(req, "store_code")?.PadLeft(4, '0');
            return Ok(state.Data.Flyers.Where(f => f.StoreCodes.Contains(storeCode)).Select(f => f.Flyer).ToList());
        });

        app.MapGet("/flippadflyer/publication/{publicationId}/products", (string publicationId, HttpRequest req) =>
        {
            if (string.IsNullOrEmpty(Q(req, "access_token"))) return Status(HttpStatusCode.Unauthorized, "access_token is needed");
            var flyer = state.Data.Flyers.FirstOrDefault(f => Reflect.Str(f.Flyer, "Id") == publicationId);
            if (flyer == null) return NotFound("publication");
            var storeCode = Q(req, "store_code")?.PadLeft(4, '0');
            return flyer.StoreCodes.Contains(storeCode) ? Ok(flyer.Items) : Ok(Array.Empty<object>());
        });

        const string receipts = "/loyaltyservices/v1/api/EReceipt";
        const int receiptPage = 5;

        app.MapPost(receipts + "/ListAllEReceipts", async (HttpRequest req) =>
        {
            var body = await Body<ReceiptDetailRequest>(req);
            if (body == null) return Bad("no request");
            lock (state.Gate)
            {
                var m = state.MemberByCard(body.PrimaryAccountNumber);
                if (m == null) return Ok(Json.Convert<EReceipts>(new { Receipts = Array.Empty<object>(), ContinuationToken = (string)null }));
                int offset = IntOr(body.ContinuationToken, 0);
                var all = m.Receipts.Where(r => body.Ecommerce || string.IsNullOrEmpty(Reflect.Str(Reflect.Get(r, "RetailerSpecific"), "ECommerceChannelId")) ||
                                                 Reflect.Str(Reflect.Get(r, "RetailerSpecific"), "ECommerceChannelId") == "-1")
                    .OrderByDescending(r => Reflect.Date(r, "TransactionDateTime")).ToList();
                var page = all.Skip(offset).Take(receiptPage).ToList();
                string next = offset + receiptPage < all.Count ? (offset + receiptPage).ToString(CultureInfo.InvariantCulture) : null;
                return Ok(Json.Convert<EReceipts>(new { Receipts = page, ContinuationToken = next }));
            }
        });

        app.MapPost(receipts + "/EReceiptDetails", async (HttpRequest req) =>
        {
            var body = await Body<ReceiptDetailRequest>(req);
            lock (state.Gate)
            {
                var receipt = state.Data.Members.SelectMany(m => m.Receipts).FirstOrDefault(r => r.TransactionId == body?.TransactionId);
                return receipt == null ? NotFound("receipt") : Results.Content(ReceiptHtml(receipt, state), "text/html", Encoding.UTF8);
            }
        });

        // Places autocomplete, Google's answer shape: the cities and zips the data file knows.
        app.MapGet("/maps/api/place/autocomplete/json", (HttpRequest req) =>
        {
            if (string.IsNullOrEmpty(Q(req, "key")))
                return Ok(new { status = "REQUEST_DENIED", error_message = "You must use an API key.", predictions = Array.Empty<object>() });
            // Digits suggest the zip codes they begin; text suggests "City, ST, USA" (what the store
            // search splits into city and state).
            var input = Q(req, "input")?.Trim() ?? string.Empty;
            // A missing or empty input is not refused. Here it counts as text, every city starts
            // with an empty string, and the first five seeded places come back with status OK.
            // Google requires input and answers its absence with INVALID_REQUEST.
            bool digits = input.Length > 0 && input.All(char.IsDigit);
            // The types and components parameters that the client sends are never read. Matching
            // is only a prefix test against the seeded places, not Google's restricted search.
            // Each prediction carries only description and place_id, without the terms, types,
            // matched_substrings and structured_formatting fields Google returns. The place_id is
            // built from the description's bytes, not issued by Google, so Google's other place
            // calls would not recognise it.
            var predictions = state.Data.Places
                .Select(p => digits ? (p.Zip.StartsWith(input, StringComparison.Ordinal) ? p.Zip : null)
                                    : (p.City.StartsWith(input, StringComparison.OrdinalIgnoreCase) || $"{p.City}, {p.State}".StartsWith(input, StringComparison.OrdinalIgnoreCase) ? $"{p.City}, {p.State}, USA" : null))
                .Where(d => d != null).Distinct().Take(5)
                .Select(d => new { description = d, place_id = "local-" + Convert.ToHexString(Encoding.UTF8.GetBytes(d)).ToLowerInvariant() })
                .ToList();
            var answer = new { status = predictions.Count > 0 ? "OK" : "ZERO_RESULTS", predictions };
            return Ok(Json.Convert<GooglePlaceAutoCompleteResult>(answer));
        });

        // The short-link service (Services.Branch.ApiBaseUrl): a QR code's link → the app's deep link.
        app.MapGet("/branch/v1/url", (HttpRequest req) =>
        {
            if (string.IsNullOrEmpty(Q(req, "branch_key"))) return Bad("branch_key is needed");
            var url = Q(req, "url");
            var key = state.Data.DeepLinks.Keys.FirstOrDefault(k => string.Equals(k.TrimEnd('/'), url?.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
            // Only links listed in DeepLinks are found. The answer holds just a data object with
            // $deeplink_path and ~referring_link, whereas Branch's read call also returns the
            // link's other data, such as its channel, feature and campaign.
            return key == null ? NotFound("link") : Ok(new Dictionary<string, object> { ["data"] = new Dictionary<string, string> { ["$deeplink_path"] = state.Data.DeepLinks[key], ["~referring_link"] = url } });
        });
    }

    /// <summary>The printable receipt: store, the lines sold (named from the catalogue by UPC), total and points.</summary>
    private static string ReceiptHtml(Receipt receipt, ApiState state)
    {
        static string E(string s) => WebUtility.HtmlEncode(s ?? string.Empty);
        var sb = new StringBuilder("<html><body><h2>").Append(E(receipt.BusinessUnit?.Banner)).Append("</h2><p>");
        foreach (var line in receipt.BusinessUnit?.Address?.Line ?? []) sb.Append(E(line)).Append("<br/>");
        sb.Append("</p><p>").Append(E(receipt.TransactionId)).Append(" &middot; ")
          .Append(E(receipt.TransactionDateTime.ToString("MM/dd/yyyy h:mm tt", CultureInfo.InvariantCulture))).Append("</p><table>");
        foreach (var group in (receipt.ItemsUngrouped ?? []).Where(i => i?.SaleItem != null).GroupBy(i => i.SaleItem.ItemId))
        {
            var product = state.ProductByUpc(group.Key);
            sb.Append("<tr><td>").Append(E(product?.ProductDesc ?? group.Key)).Append("</td><td>").Append(group.Count())
              .Append("</td><td>").Append(product == null ? string.Empty : (group.Count() * product.RegularPrice).ToString("C", CultureInfo.GetCultureInfo("en-US"))).Append("</td></tr>");
        }

        sb.Append("</table><p>Total: ").Append(receipt.Totals?.Grand.ToString("C", CultureInfo.GetCultureInfo("en-US"))).Append("</p><p>Points earned: ")
          .Append(E(receipt.RetailerSpecific?.Rewards?.BasePoints)).Append(" base + ").Append(E(receipt.RetailerSpecific?.Rewards?.BonusPoints)).Append(" bonus</p></body></html>");
        return sb.ToString();
    }

    #endregion
}
