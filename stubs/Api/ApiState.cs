// Stand-in for the store's web API: the in-memory state behind the endpoints, seeded from data.json.
using System.Globalization;
using System.Reflection;
using DrariNo.Models.Customers;
using DrariNo.Models.Lists;
using DrariNo.Models.More;
using DrariNo.Models.More.Receipt;
using DrariNo.Models.More.WalletAccountPoints;
using DrariNo.Models.Recipe;
using DrariNo.Models.Store;
using DrariNo.Services.Api.AppStatus.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DrariNo.ApiStandIn;

/// <summary>The shape of data.json: model objects as the services read them, plus a few links.</summary>
public sealed class SeedData
{
    public string ChainId { get; set; }
    public List<AppVersionsResponse> AppVersions { get; set; } = [];
    public List<MemberSeed> Members { get; set; } = [];
    public List<StoreLocatorDisplay> Stores { get; set; } = [];
    /// <summary>Places the place search suggests and the store search positions ("City, ST, USA" and zips).</summary>
    public List<PlaceSeed> Places { get; set; } = [];
    public List<ProductResult> Products { get; set; } = [];
    /// <summary>WD codes of the products new to the stores.</summary>
    public List<long> NewProducts { get; set; } = [];
    /// <summary>WD code → WD codes bought with it.</summary>
    public Dictionary<string, List<long>> Complements { get; set; } = [];
    public List<PriceType> PriceTypes { get; set; } = [];
    public List<Coupon> Offers { get; set; } = [];
    public List<Coupon> Rewards { get; set; } = [];
    public string EnrollmentOfferId { get; set; }
    public List<RewardPromo> RewardPromos { get; set; } = [];
    public ListStarterResult ListStarters { get; set; }
    /// <summary>List starter id → its products.</summary>
    public Dictionary<string, List<Product>> ListStarterProducts { get; set; } = [];
    public List<RecipeCategory> RecipeCategories { get; set; } = [];
    public List<RecipeSeed> Recipes { get; set; } = [];
    public string RecipeOfTheMonthId { get; set; }
    public List<FlyerSeed> Flyers { get; set; } = [];
    /// <summary>Short link → deep link path (the link service behind Services.Branch.ApiBaseUrl).</summary>
    public Dictionary<string, string> DeepLinks { get; set; } = [];
}

public sealed class MemberSeed
{
    public Customer Customer { get; set; }
    public string WalletId { get; set; }
    public string CrcNumber { get; set; }
    public int PrimaryStore { get; set; }
    public bool EmailOptOut { get; set; }
    /// <summary>E-receipt preference: EmailOptInStatus, PaperLessOptInStatus, TutorialEnabled.</summary>
    public JObject EReceipt { get; set; } = [];
    /// <summary>Interests and email preferences, keyed as the preferences page sends them.</summary>
    public JObject Preferences { get; set; } = [];
    public WalletPoints WalletPoints { get; set; }
    public YtdPoints YtdPoints { get; set; }
    public WalletTransactions WalletTransactions { get; set; }
    /// <summary>Campaign ids already in the wallet (loaded) at the start.</summary>
    public List<string> ClippedCouponIds { get; set; } = [];
    public List<ShoppingList> Lists { get; set; } = [];
    public List<Favorite> Favorites { get; set; } = [];
    /// <summary>WD codes the member buys most often.</summary>
    public List<long> Usuals { get; set; } = [];
    public List<Receipt> Receipts { get; set; } = [];
    public List<string> FavoriteRecipeIds { get; set; } = [];
}

public sealed class PlaceSeed
{
    public string City { get; set; }
    public string State { get; set; }
    public string Zip { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}

public sealed class RecipeSeed
{
    public RecipeDetail Recipe { get; set; }
    public List<string> CategoryIds { get; set; } = [];
    public List<Ingredients> Ingredients { get; set; } = [];
    public List<Steps> Steps { get; set; } = [];
}

public sealed class FlyerSeed
{
    public WeeklyAdFlyerItem Flyer { get; set; }
    /// <summary>Four-digit store codes the flyer runs in.</summary>
    public List<string> StoreCodes { get; set; } = [];
    public List<WeeklyAdCouponItem> Items { get; set; } = [];
}

/// <summary>One coupon in one member's wallet.</summary>
public sealed class WalletAccount
{
    public string AccountId { get; set; }
    public string CampaignId { get; set; }
    public string State { get; set; }
}

/// <summary>
/// Everything the stand-in knows and changes. One lock guards all of it; the data is small.
/// </summary>
public sealed class ApiState
{
    public const string Loaded = "LOADED";
    public const string Unloaded = "UNLOADED";

    public object Gate { get; } = new();
    public SeedData Data { get; }

    /// <summary>Wallet id → campaign id → account.</summary>
    public Dictionary<string, Dictionary<string, WalletAccount>> Wallets { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Recipe id → member ids who like (true) or dislike (false) it.</summary>
    public Dictionary<string, Dictionary<string, bool>> RecipeRatings { get; } = new(StringComparer.OrdinalIgnoreCase);

    public ApiState(SeedData data)
    {
        Data = data;
        foreach (var member in data.Members)
        {
            var wallet = new Dictionary<string, WalletAccount>(StringComparer.OrdinalIgnoreCase);
            foreach (var campaignId in member.ClippedCouponIds)
            {
                wallet[campaignId] = new WalletAccount { AccountId = NewAccountId(member.WalletId, campaignId), CampaignId = campaignId, State = Loaded };
            }

            Wallets[member.WalletId ?? string.Empty] = wallet;
        }
    }

    public static ApiState Load(string dataFile)
    {
        string json;
        if (!string.IsNullOrEmpty(dataFile))
        {
            json = File.ReadAllText(dataFile);
        }
        else
        {
            using var stream = typeof(ApiState).Assembly.GetManifestResourceStream("DrariNo.ApiStandIn.data.json")
                ?? throw new InvalidOperationException("data.json is not embedded in the stand-in.");
            using var reader = new StreamReader(stream);
            json = reader.ReadToEnd();
        }

        // Dates are written relative to the day the stand-in starts ("today", "today+7", "today-30"),
        // so weekly ads, coupons and promotions are current whenever it runs.
        json = System.Text.RegularExpressions.Regex.Replace(json, "\"today([+-]\\d+)?\"", m =>
        {
            int days = m.Groups[1].Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
            return "\"" + DateTime.UtcNow.Date.AddDays(days).AddHours(12).ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) + "\"";
        });

        var skipped = new List<string>();
        var settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            DateTimeZoneHandling = DateTimeZoneHandling.Utc,
            // A seed value that does not fit its model property is skipped (and reported), not fatal.
            Error = (_, e) =>
            {
                skipped.Add(e.ErrorContext.Path + ": " + e.ErrorContext.Error.Message);
                e.ErrorContext.Handled = true;
            },
        };
        var data = JsonConvert.DeserializeObject<SeedData>(json, settings);
        foreach (var line in skipped.Take(20))
        {
            Console.Error.WriteLine("data.json: skipped " + line);
        }

        return new ApiState(data);
    }

    public static string NewAccountId(string walletId, string campaignId) => $"{walletId}-{campaignId}";

    #region Look-ups

    public MemberSeed MemberById(string memberId) =>
        string.IsNullOrEmpty(memberId) ? null : Data.Members.FirstOrDefault(m => string.Equals(m.Customer?.MemberId, memberId, StringComparison.OrdinalIgnoreCase));

    public MemberSeed MemberByWallet(string walletId) =>
        string.IsNullOrEmpty(walletId) ? null : Data.Members.FirstOrDefault(m => string.Equals(m.WalletId, walletId, StringComparison.OrdinalIgnoreCase));

    public MemberSeed MemberByCard(string crcNumber) =>
        string.IsNullOrEmpty(crcNumber) ? null : Data.Members.FirstOrDefault(m => string.Equals(m.CrcNumber, crcNumber, StringComparison.OrdinalIgnoreCase));

    public StoreLocatorDisplay StoreByCode(string code) =>
        long.TryParse(code?.Trim().TrimStart('#'), out var number) ? Data.Stores.FirstOrDefault(s => Reflect.Long(s, "StoreCode") == number) : null;

    public ProductResult ProductByWdCode(long wdCode) => Data.Products.FirstOrDefault(p => Reflect.Long(p, "ProductWDCode") == wdCode);

    public ProductResult ProductByUpc(string upc)
    {
        var wanted = Upc(upc);
        return string.IsNullOrEmpty(wanted) ? null : Data.Products.FirstOrDefault(p => Upc(Reflect.Str(p, "PrimaryUPC")) == wanted);
    }

    /// <summary>UPCs are compared without leading zeros: the scanner pads them to 14 digits.</summary>
    public static string Upc(string upc) => upc?.Trim().TrimStart('0') ?? string.Empty;

    /// <summary>All coupons (offers and rewards) with this member's wallet state written on copies.</summary>
    public IEnumerable<Coupon> CouponsFor(string walletId, IEnumerable<Coupon> coupons)
    {
        Wallets.TryGetValue(walletId ?? string.Empty, out var wallet);
        foreach (var coupon in coupons)
        {
            var copy = Json.Clone(coupon);
            if (wallet != null && coupon.CouponID != null && wallet.TryGetValue(coupon.CouponID, out var account))
            {
                copy.AccountID = account.AccountId;
                copy.State = account.State;
            }
            else
            {
                copy.AccountID = null;
                copy.State = Unloaded;
            }

            yield return copy;
        }
    }

    public Coupon FindCoupon(Func<Coupon, bool> match) => Data.Offers.Concat(Data.Rewards).FirstOrDefault(match);

    /// <summary>A product from the catalogue as sold at a store: the store id written on a copy.</summary>
    public ProductResult AtStore(ProductResult product, long storeId, MemberSeed member = null)
    {
        var copy = Json.Clone(product);
        if (storeId > 0)
        {
            Reflect.Set(copy, "StoreID", storeId);
        }

        if (member != null)
        {
            var wd = Reflect.Long(product, "ProductWDCode");
            Reflect.Set(copy, "IsFavorite", member.Favorites.Any(f => Reflect.Long(f, "ProductWDCode") == wd));
        }

        return copy;
    }

    #endregion
}

/// <summary>One set of Newtonsoft settings for reading the seed, the bodies and writing answers.</summary>
public static class Json
{
    public static readonly JsonSerializerSettings Settings = new()
    {
        NullValueHandling = NullValueHandling.Ignore,
        DateTimeZoneHandling = DateTimeZoneHandling.Utc,
        MissingMemberHandling = MissingMemberHandling.Ignore,
    };

    public static T Clone<T>(T value) => value == null ? default : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, Settings), Settings);

    public static T Convert<T>(object value) => value == null ? default : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, Settings), Settings);
}

/// <summary>
/// Reads and writes model properties by name, for the fields whose CLR type (int, long, string,
/// nullable) the stand-in does not care about.
/// </summary>
public static class Reflect
{
    /// <summary>The property of that name: exact case first, then a settable one in any case.</summary>
    private static PropertyInfo Prop(object target, string name)
    {
        if (target == null) return null;
        var props = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToList();
        return props.FirstOrDefault(p => p.Name == name)
               ?? props.FirstOrDefault(p => p.CanWrite && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
               ?? props.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public static object Get(object target, string name) => Prop(target, name)?.GetValue(target);

    public static string Str(object target, string name)
    {
        var value = Get(target, name);
        return value switch
        {
            null => null,
            string s => s,
            System.Collections.IEnumerable list => string.Join(",", list.Cast<object>()),
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString()
        };
    }

    public static long Long(object target, string name) =>
        long.TryParse(Str(target, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;

    public static double? Double(object target, string name) =>
        double.TryParse(Str(target, name), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : null;

    public static bool Bool(object target, string name) => Get(target, name) is true;

    public static DateTime? Date(object target, string name) => Get(target, name) switch
    {
        DateTime d => d,
        DateTimeOffset o => o.UtcDateTime,
        string s when DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var d) => d,
        _ => null
    };

    /// <summary>Sets a property if the model has it, converting the value to the property's type.</summary>
    public static void Set(object target, string name, object value)
    {
        var prop = Prop(target, name);
        if (prop == null || !prop.CanWrite)
        {
            return;
        }

        var type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
        try
        {
            object converted = value == null ? null
                : type.IsInstanceOfType(value) ? value
                : type == typeof(string) ? System.Convert.ToString(value, CultureInfo.InvariantCulture)
                : type == typeof(Guid) ? Guid.Parse(value.ToString())
                : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            prop.SetValue(target, converted);
        }
        catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
        {
            try
            {
                // Collections and nested objects go through JSON into the model's own type.
                prop.SetValue(target, JsonConvert.DeserializeObject(JsonConvert.SerializeObject(value, Json.Settings), prop.PropertyType, Json.Settings));
            }
            catch (JsonException)
            {
                // A value that does not fit the model's type is left out, as the real API would.
            }
        }
    }

    /// <summary>A new model object with the given properties set by name (see <see cref="Set"/>).</summary>
    public static T Make<T>(object values) where T : new()
    {
        var target = new T();
        foreach (var p in values.GetType().GetProperties())
        {
            Set(target, p.Name, p.GetValue(values));
        }

        return target;
    }

    /// <summary>Copies every property the target lacks (null or default) from a source of another type.</summary>
    public static void Fill(object target, object source)
    {
        if (target == null || source == null) return;
        foreach (var prop in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
        {
            var current = prop.GetValue(target);
            bool empty = current == null || (current is string s && s.Length == 0)
                || (prop.PropertyType.IsValueType && Nullable.GetUnderlyingType(prop.PropertyType) == null && current.Equals(Activator.CreateInstance(prop.PropertyType)));
            if (!empty || prop.PropertyType == typeof(bool)) continue;
            var value = Get(source, prop.Name);
            if (value != null) Set(target, prop.Name, value);
        }
    }

    /// <summary>Strings of a list property (e.g. a recipe's category ids), however the model holds them.</summary>
    public static List<string> Strings(object target, string name) => Get(target, name) switch
    {
        null => [],
        string s => s.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList(),
        System.Collections.IEnumerable list => list.Cast<object>().Select(o => o?.ToString()).Where(o => o != null).ToList(),
        var other => [other.ToString()]
    };
}
