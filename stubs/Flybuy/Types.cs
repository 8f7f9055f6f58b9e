// Stand-in for the FlyBuy curbside-pickup SDK, which the registry here does not serve: only the members DrariNo uses.
namespace FlyBuy;

/// <summary>Customer states an order's customer moves through, as the SDK names them.</summary>
public static class CustomerStates
{
    public const string Created = "created";
    public const string EnRoute = "en_route";
    public const string Nearby = "nearby";
    public const string Arrived = "arrived";
    public const string Waiting = "waiting";
    public const string Completed = "completed";

    public static readonly IReadOnlyList<string> All = [Created, EnRoute, Nearby, Arrived, Waiting, Completed];
}

/// <summary>Order states the store moves an order through, as the SDK names them.</summary>
public static class OrderStates
{
    public const string Created = "created";
    public const string Delay = "delay";
    public const string Ready = "ready";
    public const string Completed = "completed";
    public const string Cancelled = "cancelled";

    public static readonly IReadOnlyList<string> All = [Created, Delay, Ready, Completed, Cancelled];

    public static bool IsClosed(string state) => state is Completed or Cancelled;
}

/// <summary>What the customer tells the store about themselves and their car.</summary>
public sealed record CustomerInfo(string? Name, string? CarType, string? CarColor, string? LicensePlate = null, string? Phone = null);

/// <summary>The pickup customer of this device. Created once, kept until Logout.</summary>
public sealed class FlybuyCustomer
{
    internal FlybuyCustomer(int id, CustomerInfo info)
    {
        Id = id;
        Info = info;
    }

    public int Id { get; }

    public CustomerInfo Info { get; internal set; }
}

/// <summary>
/// One pickup order as the SDK reports it: a snapshot, taken when the call or event was made.
/// </summary>
public sealed record FlybuyOrder(
    int Id,
    string PartnerIdentifier,
    string RedemptionCode,
    string State,
    string CustomerState,
    DateTime PickupWindowStart,
    string SiteName,
    string SitePartnerIdentifier,
    int? CustomerId,
    string? CustomerCarType,
    string? CustomerCarColor);

public enum SdkErrorType
{
    NotFound,
    NoCustomer,
    AlreadyClaimed,
    NotClaimed,
    OrderClosed,
    InvalidState,
}

/// <summary>Why a call failed; handed to the callback in place of a result.</summary>
public sealed record SdkError(SdkErrorType Type, string Message);
