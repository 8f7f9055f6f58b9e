// Stand-in for the FlyBuy curbside-pickup SDK, which the registry here does not serve: only the members DrariNo uses.
using System.Text.Json;

namespace FlyBuy;

/// <summary>
/// The pickup orders. Each order carries the redemption code the store gave the customer; the
/// customer fetches it by that code, claims it (with a car description) and reports their way in
/// (en_route, arrived, waiting). Once the customer has arrived, the crew brings the order out after
/// CrewDelay and the order and its customer become completed. Every change, the customer's or the
/// store's, is told through OrderUpdated (before the call that made it is answered).
/// </summary>
public sealed class OrdersManager
{
    readonly object _gate;
    readonly CustomerManager _customers;
    readonly Dictionary<int, OrderRecord> _orders = new();
    readonly Dictionary<int, Timer> _crew = new();

    internal OrdersManager(object gate, CustomerManager customers)
    {
        _gate = gate;
        _customers = customers;
        Load();
    }

    /// <summary>
    /// How long after the customer's arrival the crew completes the order; 5 seconds unless set.
    /// Timeout.InfiniteTimeSpan leaves completion to the store's push messages (Core.OnMessageReceived).
    /// </summary>
    public TimeSpan CrewDelay { get; set; } = TimeSpan.FromSeconds(5);

    /// <summary>Raised with the order after every change of its state or customer state.</summary>
    public event EventHandler<FlybuyOrder>? OrderUpdated;

    /// <summary>The current customer's claimed orders, open or closed.</summary>
    public IReadOnlyList<FlybuyOrder> All => Select(_ => true);

    /// <summary>The current customer's claimed orders that are neither completed nor cancelled.</summary>
    public IReadOnlyList<FlybuyOrder> Open => Select(order => !OrderStates.IsClosed(order.State));

    /// <summary>Looks an order up by its redemption code (letter case does not matter).</summary>
    public void Fetch(string redemptionCode, Action<FlybuyOrder?, SdkError?> callback)
    {
        FlybuyOrder? found;
        lock (_gate)
        {
            found = Find(redemptionCode)?.Snapshot();
        }

        if (found is null)
        {
            callback(null, new SdkError(SdkErrorType.NotFound, $"No order has the redemption code '{redemptionCode}'."));
        }
        else
        {
            callback(found, null);
        }
    }

    /// <summary>Refreshes the current customer's orders from the store.</summary>
    public void Fetch(Action<IReadOnlyList<FlybuyOrder>?, SdkError?> callback)
    {
        if (_customers.Current is null)
        {
            callback(null, new SdkError(SdkErrorType.NoCustomer, "No customer: create one first."));
            return;
        }

        callback(All, null);
    }

    /// <summary>
    /// Makes the order the current customer's, with their car description, and puts the customer
    /// on their way (en_route) unless they are further along already. Claiming one's own order
    /// again only updates the description.
    /// </summary>
    public void Claim(string redemptionCode, CustomerInfo info, Action<FlybuyOrder?, SdkError?> callback)
    {
        ArgumentNullException.ThrowIfNull(info);
        FlybuyOrder? claimed = null;
        SdkError? error;
        lock (_gate)
        {
            var customer = _customers.Current;
            var order = Find(redemptionCode);
            error = customer is null ? new SdkError(SdkErrorType.NoCustomer, "No customer: create one first.")
                : order is null ? new SdkError(SdkErrorType.NotFound, $"No order has the redemption code '{redemptionCode}'.")
                : OrderStates.IsClosed(order.State) ? new SdkError(SdkErrorType.OrderClosed, $"Order {order.Id} is {order.State}.")
                : order.CustomerId is { } owner && owner != customer.Id ? new SdkError(SdkErrorType.AlreadyClaimed, $"Order {order.Id} was claimed by another customer.")
                : null;

            if (error is null)
            {
                order!.CustomerId = customer!.Id;
                order.CarType = info.CarType;
                order.CarColor = info.CarColor;
                if (order.CustomerState == CustomerStates.Created)
                {
                    order.CustomerState = CustomerStates.EnRoute;
                }

                claimed = order.Snapshot();
            }
        }

        if (error is not null)
        {
            callback(null, error);
            return;
        }

        OrderUpdated?.Invoke(this, claimed!);
        callback(claimed, null);
    }

    /// <summary>
    /// The customer reports where they are (en_route, nearby, arrived, waiting). Only the order's
    /// own customer can, and only while the order is open. The answer reports whether the state
    /// changed: the order, or null when it already stood in that state.
    /// </summary>
    public void UpdateCustomerState(int orderId, string customerState, Action<FlybuyOrder?, SdkError?> callback)
    {
        FlybuyOrder? updated = null;
        SdkError? error;
        bool changed = false;
        lock (_gate)
        {
            var customer = _customers.Current;
            _orders.TryGetValue(orderId, out var order);
            error = order is null ? new SdkError(SdkErrorType.NotFound, $"No order {orderId}.")
                : customer is null || order.CustomerId != customer.Id ? new SdkError(SdkErrorType.NotClaimed, $"Order {orderId} is not claimed by this customer.")
                : OrderStates.IsClosed(order.State) ? new SdkError(SdkErrorType.OrderClosed, $"Order {orderId} is {order.State}.")
                : !CustomerStates.All.Contains(customerState) || customerState == CustomerStates.Completed
                    ? new SdkError(SdkErrorType.InvalidState, $"'{customerState}' is not a state a customer can report.")
                : null;

            if (error is null && order!.CustomerState != customerState)
            {
                order.CustomerState = customerState;
                changed = true;
                updated = order.Snapshot();
                if (customerState is CustomerStates.Arrived or CustomerStates.Waiting)
                {
                    ScheduleCrew(order.Id);
                }
            }
        }

        // Observers hear of the change before the caller's answer, so whatever the caller does in
        // its answer (another update) is told after it, in order.
        if (changed)
        {
            OrderUpdated?.Invoke(this, updated!);
        }

        callback(updated, error);
    }

    /// <summary>
    /// The store's side: sets an order's state and/or its customer's state (null leaves it), as
    /// the store's staff or its push messages would. Completing an order completes its customer.
    /// </summary>
    public void ApplyStoreUpdate(int orderId, string? orderState, string? customerState)
    {
        FlybuyOrder? updated = null;
        lock (_gate)
        {
            if (!_orders.TryGetValue(orderId, out var order))
            {
                return;
            }

            if (orderState is not null && OrderStates.All.Contains(orderState))
            {
                order.State = orderState;
            }

            if (customerState is not null && CustomerStates.All.Contains(customerState))
            {
                order.CustomerState = customerState;
            }

            if (order.State == OrderStates.Completed)
            {
                order.CustomerState = CustomerStates.Completed;
            }

            if (OrderStates.IsClosed(order.State) && _crew.Remove(orderId, out var timer))
            {
                timer.Dispose();
            }

            updated = order.Snapshot();
        }

        OrderUpdated?.Invoke(this, updated);
    }

    internal void Reset()
    {
        lock (_gate)
        {
            foreach (var timer in _crew.Values)
            {
                timer.Dispose();
            }

            _crew.Clear();
            _orders.Clear();
            Load();
        }

        CrewDelay = TimeSpan.FromSeconds(5);
    }

    void ScheduleCrew(int orderId)
    {
        if (CrewDelay == Timeout.InfiniteTimeSpan || _crew.ContainsKey(orderId))
        {
            return;
        }

        _crew[orderId] = new Timer(_ => ApplyStoreUpdate(orderId, OrderStates.Completed, null), null, CrewDelay, Timeout.InfiniteTimeSpan);
    }

    IReadOnlyList<FlybuyOrder> Select(Func<OrderRecord, bool> filter)
    {
        lock (_gate)
        {
            var customer = _customers.Current;
            return customer is null
                ? []
                : _orders.Values.Where(order => order.CustomerId == customer.Id && filter(order)).OrderBy(order => order.Id).Select(order => order.Snapshot()).ToList();
        }
    }

    OrderRecord? Find(string redemptionCode) =>
        string.IsNullOrWhiteSpace(redemptionCode)
            ? null
            : _orders.Values.FirstOrDefault(order => string.Equals(order.RedemptionCode, redemptionCode.Trim(), StringComparison.OrdinalIgnoreCase));

    void Load()
    {
        using var stream = typeof(OrdersManager).Assembly.GetManifestResourceStream("FlyBuy.orders.json")
            ?? throw new InvalidOperationException("The seeded orders (FlyBuy.orders.json) are missing.");
        var seeds = JsonSerializer.Deserialize<List<OrderSeed>>(stream) ?? [];
        foreach (var seed in seeds)
        {
            _orders[seed.Id] = new OrderRecord
            {
                Id = seed.Id,
                PartnerIdentifier = seed.PartnerIdentifier,
                RedemptionCode = seed.RedemptionCode,
                State = seed.State ?? OrderStates.Created,
                CustomerState = seed.CustomerState ?? CustomerStates.Created,
                PickupWindowStart = DateTime.Now.AddMinutes(seed.PickupInMinutes),
                SiteName = seed.SiteName,
                SitePartnerIdentifier = seed.SitePartnerIdentifier,
            };
        }
    }

    sealed record OrderSeed(int Id, string PartnerIdentifier, string RedemptionCode, string? State, string? CustomerState,
        string SiteName, string SitePartnerIdentifier, int PickupInMinutes);

    sealed class OrderRecord
    {
        public int Id { get; init; }
        public required string PartnerIdentifier { get; init; }
        public required string RedemptionCode { get; init; }
        public required string State { get; set; }
        public required string CustomerState { get; set; }
        public DateTime PickupWindowStart { get; init; }
        public required string SiteName { get; init; }
        public required string SitePartnerIdentifier { get; init; }
        public int? CustomerId { get; set; }
        public string? CarType { get; set; }
        public string? CarColor { get; set; }

        public FlybuyOrder Snapshot() => new(Id, PartnerIdentifier, RedemptionCode, State, CustomerState, PickupWindowStart,
            SiteName, SitePartnerIdentifier, CustomerId, CarType, CarColor);
    }
}
