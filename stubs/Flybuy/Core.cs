// Stand-in for the FlyBuy curbside-pickup SDK, which the registry here does not serve: only the members DrariNo uses.
namespace FlyBuy;

/// <summary>
/// The SDK's entry point. There is no FlyBuy server here: the orders the store has placed for
/// pickup are seeded from orders.json and kept in memory, and the store's side (the crew bringing
/// the order out) is played by the stand-in itself (see OrdersManager.CrewDelay).
/// </summary>
public static class Core
{
    static readonly object _gate = new();

    public static CustomerManager Customer { get; } = new(_gate);

    public static OrdersManager Orders { get; } = new(_gate, Customer);

    /// <summary>The push token last handed to the SDK.</summary>
    public static string? PushToken { get; private set; }

    public static void OnNewPushToken(string token) => PushToken = token;

    /// <summary>
    /// A push message. FlyBuy's own messages name an order ("flybuy_order_id") and its new order
    /// state and/or customer state ("order_state", "customer_state"); the stand-in applies them as
    /// the store sent them. Returns whether the message was FlyBuy's.
    /// </summary>
    public static bool OnMessageReceived(IDictionary<string, string>? data)
    {
        if (data is null || !data.TryGetValue("flybuy_order_id", out var idText) || !int.TryParse(idText, out var id))
        {
            return false;
        }

        data.TryGetValue("order_state", out var orderState);
        data.TryGetValue("customer_state", out var customerState);
        Orders.ApplyStoreUpdate(id, orderState, customerState);
        return true;
    }

    /// <summary>Forgets the customer and every change, and reloads the seeded orders.</summary>
    public static void Reset()
    {
        Customer.Reset();
        Orders.Reset();
        PushToken = null;
    }
}
