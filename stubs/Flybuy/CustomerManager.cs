// Stand-in for the FlyBuy curbside-pickup SDK, which the registry here does not serve: only the members DrariNo uses.
namespace FlyBuy;

/// <summary>
/// The device's pickup customer: created once (with the terms accepted), updated with the car
/// description, cleared by Logout.
/// </summary>
public sealed class CustomerManager
{
    readonly object _gate;
    int _nextId = 9001;

    internal CustomerManager(object gate) => _gate = gate;

    /// <summary>The customer of this device, or null before Create and after Logout.</summary>
    public FlybuyCustomer? Current { get; private set; }

    /// <summary>Raised after Logout has cleared the customer.</summary>
    public event EventHandler? LoggedOut;

    /// <summary>Creates the customer; a device that has one already keeps it and gets it back.</summary>
    public FlybuyCustomer Create(CustomerInfo info)
    {
        ArgumentNullException.ThrowIfNull(info);
        lock (_gate)
        {
            return Current ??= new FlybuyCustomer(_nextId++, info);
        }
    }

    /// <summary>Replaces the customer's details; fails when there is no customer.</summary>
    public void Update(CustomerInfo info, Action<FlybuyCustomer?, SdkError?> callback)
    {
        ArgumentNullException.ThrowIfNull(info);
        FlybuyCustomer? customer;
        lock (_gate)
        {
            customer = Current;
            if (customer is not null)
            {
                customer.Info = info;
            }
        }

        if (customer is null)
        {
            callback(null, new SdkError(SdkErrorType.NoCustomer, "No customer: create one first."));
        }
        else
        {
            callback(customer, null);
        }
    }

    /// <summary>Forgets the customer; its orders are no longer this device's.</summary>
    public void Logout()
    {
        lock (_gate)
        {
            Current = null;
        }

        LoggedOut?.Invoke(this, EventArgs.Empty);
    }

    internal void Reset()
    {
        lock (_gate)
        {
            Current = null;
        }
    }
}
