#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FlyBuy;
using FlyBuyCore = global::FlyBuy.Core;
using DrariNo.Models.Flybuy;

namespace DrariNo.Services.Data
{
    /// <summary>
    /// Curbside pickup through the FlyBuy SDK. Calls hand on to FlyBuy.Core and its answers come
    /// back as this service's events, on the thread that made the call (or, for the store's own
    /// changes, the thread the SDK reports them on):
    /// - FetchUnclaimedOrder: OnOrderFetched with the order, or OnOrderFetchedFailed with why.
    /// - UpdateCustomer: OnUpdateCustomerDetails with "success" or why not.
    /// - ClaimOrder: OnOrderClaimed with the order, or OnOrderFetchedFailed with why it cannot be
    ///   claimed (unknown code, claimed by someone else, closed, no customer).
    /// - UpdateCustomerState: OnCustomerStateUpdate answers the customer's arrival, the one report
    ///   the pickup page waits on: "success" once the store has the customer as arrived. Other
    ///   reports (en_route, waiting) are answered only when they fail, with why; so the pickup
    ///   page's own "waiting" report after "success" does not answer itself.
    /// - After RegisterMessages, the store's changes to the customer's orders refresh Orders, and an
    ///   order that becomes completed raises OnOrderCompleted.
    /// - Logout: OnReset.
    /// </summary>
    public class FlybuyService : IFlybuyService
    {
        public const string Success = "success";

        readonly object _gate = new();
        bool _registered;

        public event EventHandler<Order>? OnOrderClaimed;
        public event EventHandler<Order>? OnOrderFetched;
        public event EventHandler<Order>? OnOrderCompleted;
        public event EventHandler<string>? OnUpdateCustomerDetails;
        public event EventHandler<string>? OnCustomerStateUpdate;
        public event EventHandler<string>? OnOrderFetchedFailed;
        public event EventHandler? OnReset;

        /// <summary>The customer's open (claimed, neither completed nor cancelled) orders.</summary>
        public ObservableCollection<Order> Orders { get; set; } = new();

        public Customer CreateCustomer() =>
            ToCustomer(FlyBuyCore.Customer.Create(new CustomerInfo(null, null, null)));

        /// <summary>The device's pickup customer, or null when none was created (or after Logout).</summary>
        public Customer? CurrentCustomer() =>
            FlyBuyCore.Customer.Current is { } current ? ToCustomer(current) : null;

        /// <summary>
        /// Saves the car description. The orders the customer claimed show the description they
        /// were claimed with until claimed again, which is what the pickup pages do after this.
        /// </summary>
        public void UpdateCustomer(Customer customer, string RedeemCode)
        {
            ArgumentNullException.ThrowIfNull(customer);
            var name = FlyBuyCore.Customer.Current?.Info.Name;
            FlyBuyCore.Customer.Update(new CustomerInfo(name, customer.CarType, customer.CarColor),
                (_, error) => OnUpdateCustomerDetails?.Invoke(this, error is null ? Success : error.Message));
        }

        public void UpdateCustomerState(Order order, string customerState)
        {
            ArgumentNullException.ThrowIfNull(order);
            FlyBuyCore.Orders.UpdateCustomerState(order.Id, customerState, (updated, error) =>
            {
                if (error is not null)
                {
                    OnCustomerStateUpdate?.Invoke(this, error.Message);
                    return;
                }

                // The caller's copy follows the SDK's, whether this report changed it or not.
                order.CustomerState = customerState;
                if (updated is not null)
                {
                    Refresh(updated);
                    if (customerState == CustomerStates.Arrived)
                    {
                        OnCustomerStateUpdate?.Invoke(this, Success);
                    }
                }
            });
        }

        /// <summary>Forgets the customer and their orders.</summary>
        public void Logout()
        {
            FlyBuyCore.Customer.Logout();
            Orders.Clear();
            OnReset?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A push message: FlyBuy's own (the store's order updates) go to the SDK.</summary>
        public void OnMessageReceived(IDictionary<string, string> data) => FlyBuyCore.OnMessageReceived(data);

        public void FetchUnclaimedOrder(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                OnOrderFetchedFailed?.Invoke(this, "No redemption code.");
                return;
            }

            FlyBuyCore.Orders.Fetch(code, (order, error) =>
            {
                if (order is null)
                {
                    OnOrderFetchedFailed?.Invoke(this, error?.Message ?? "Order not found.");
                }
                else
                {
                    OnOrderFetched?.Invoke(this, ToOrder(order));
                }
            });
        }

        public void ClaimOrder(Customer customer, string code)
        {
            ArgumentNullException.ThrowIfNull(customer);
            var name = FlyBuyCore.Customer.Current?.Info.Name;
            FlyBuyCore.Orders.Claim(code ?? string.Empty, new CustomerInfo(name, customer.CarType, customer.CarColor), (order, error) =>
            {
                if (order is null)
                {
                    OnOrderFetchedFailed?.Invoke(this, error?.Message ?? "The order could not be claimed.");
                    return;
                }

                Refresh(order);
                OnOrderClaimed?.Invoke(this, ToOrder(order));
            });
        }

        /// <summary>Refills Orders with the customer's open orders.</summary>
        public void FetchOrders()
        {
            FlyBuyCore.Orders.Fetch((IReadOnlyList<FlybuyOrder>? orders, SdkError? _) =>
            {
                lock (_gate)
                {
                    Orders.Clear();
                    foreach (var order in (orders ?? []).Where(order => !OrderStates.IsClosed(order.State)))
                    {
                        Orders.Add(ToOrder(order));
                    }
                }
            });
        }

        public ObservableCollection<Order> GetOrders()
        {
            FetchOrders();
            return Orders;
        }

        /// <summary>Starts listening to the store's changes to the orders; once is enough.</summary>
        public void RegisterMessages()
        {
            lock (_gate)
            {
                if (_registered)
                {
                    return;
                }

                _registered = true;
            }

            FlyBuyCore.Orders.OrderUpdated += OnSdkOrderUpdated;
        }

        void OnSdkOrderUpdated(object? sender, FlybuyOrder order)
        {
            var customer = FlyBuyCore.Customer.Current;
            if (customer is null || order.CustomerId != customer.Id)
            {
                return;
            }

            Refresh(order);
            if (order.State == OrderStates.Completed)
            {
                OnOrderCompleted?.Invoke(this, ToOrder(order));
            }
        }

        /// <summary>Puts the SDK's latest copy of an order in Orders, or takes it out once closed.</summary>
        void Refresh(FlybuyOrder order)
        {
            lock (_gate)
            {
                var index = Orders.ToList().FindIndex(candidate => candidate.Id == order.Id);
                var open = !OrderStates.IsClosed(order.State);
                if (index >= 0 && open)
                {
                    Orders[index] = ToOrder(order);
                }
                else if (index >= 0)
                {
                    Orders.RemoveAt(index);
                }
                else if (open && order.CustomerId is not null && order.CustomerId == FlyBuyCore.Customer.Current?.Id)
                {
                    Orders.Add(ToOrder(order));
                }
            }
        }

        static Customer ToCustomer(FlybuyCustomer customer) =>
            new() { CarType = customer.Info.CarType, CarColor = customer.Info.CarColor };

        static Order ToOrder(FlybuyOrder order) => new()
        {
            Id = order.Id,
            Number = order.PartnerIdentifier,
            RedeemCode = order.RedemptionCode,
            OrderState = order.State,
            CustomerState = order.CustomerState,
            PickupStart = order.PickupWindowStart,
            Site = new Site { Name = order.SiteName, Number = order.SitePartnerIdentifier },
        };
    }
}
