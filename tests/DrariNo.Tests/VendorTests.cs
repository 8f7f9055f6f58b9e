using DrariNo.Models.Flybuy;
using DrariNo.Models.MobilePush;
using DrariNo.Services.Data;
using FlyBuyCore = FlyBuy.Core;
using MarketingCloudSdk = MarketingCloud.MarketingCloudSdk;

namespace DrariNo.Tests;

/// <summary>
/// The pickup flow's and the inbox's rules, through the app's FlybuyService, InboxMessageManager
/// and RegisterMobilePush over the SDK stand-ins (orders and messages seeded from their data files).
/// </summary>
[Collection("vendor stand-ins")]
public class VendorTests : IDisposable
{
    /// <summary>The stand-ins are the started app's too, in this process: back to their seed.</summary>
    public void Dispose()
    {
        FlyBuyCore.Reset();
        MarketingCloudSdk.Reset();
    }

    private static FlybuyService Pickup()
    {
        FlyBuyCore.Reset();
        FlyBuyCore.Orders.CrewDelay = Timeout.InfiniteTimeSpan;
        var service = new FlybuyService();
        service.RegisterMessages();
        return service;
    }

    [Fact]
    public void Fetch_by_a_known_code_gives_the_order_and_by_an_unknown_one_fails()
    {
        var service = Pickup();
        Order fetched = null;
        string failed = null;
        service.OnOrderFetched += (_, order) => fetched = order;
        service.OnOrderFetchedFailed += (_, message) => failed = message;

        // An unknown code raises OnOrderFetchedFailed with a message naming the code, and leaves
        // fetched null.
        service.FetchUnclaimedOrder("NOSUCHCODE");
        Assert.Null(fetched);
        Assert.Contains("NOSUCHCODE", failed);

        // The lowercase code still finds RC1001, so the lookup ignores case.
        service.FetchUnclaimedOrder("rc1001");
        Assert.Equal(("RC1001", "ready", "created", "DrariNo Midtown", "101"),
            (fetched.RedeemCode, fetched.OrderState, fetched.CustomerState, fetched.Site.Name, fetched.Site.Number));
        // Fetching shows an order without claiming it, so the service's order list stays empty.
        Assert.Empty(service.GetOrders());
    }

    [Fact]
    public void A_claimed_order_moves_through_arrival_and_completion()
    {
        var service = Pickup();
        var events = new List<string>();
        service.OnUpdateCustomerDetails += (_, message) => events.Add("details " + message);
        service.OnOrderClaimed += (_, order) => events.Add($"claimed {order.Id} {order.CustomerState}");
        service.OnCustomerStateUpdate += (_, message) => events.Add("state " + message);
        service.OnOrderCompleted += (_, order) => events.Add($"completed {order.Id}");
        service.OnOrderFetchedFailed += (_, message) => events.Add("failed");

        // No customer exists before CreateCustomer is called.
        Assert.Null(service.CurrentCustomer());
        var customer = service.CreateCustomer();
        customer.CarType = "SUV";
        customer.CarColor = "Blue";
        service.UpdateCustomer(customer, "RC1001");
        // Claiming RC1001 raises the claimed event in state en_route; the claim of RC1004 below
        // raises OnOrderFetchedFailed, which is the "failed" entry.
        service.ClaimOrder(customer, "RC1001");
        service.ClaimOrder(customer, "RC1004");   // completed already: cannot be claimed
        // The car details passed through UpdateCustomer are what CurrentCustomer returns
        // afterwards.
        Assert.Equal(("SUV", "Blue"), (service.CurrentCustomer().CarType, service.CurrentCustomer().CarColor));

        var order = Assert.Single(service.GetOrders());
        // "arrived" is answered with "state success", "waiting" is applied, and the unknown
        // "teleported" is refused, so the order stays at waiting.
        service.UpdateCustomerState(order, "arrived");
        service.UpdateCustomerState(order, "waiting");
        service.UpdateCustomerState(order, "teleported");
        Assert.Equal("waiting", Assert.Single(service.GetOrders()).CustomerState);

        // A push message carrying the order id and order_state "completed" removes the order and
        // raises OnOrderCompleted.
        service.OnMessageReceived(new Dictionary<string, string> { ["flybuy_order_id"] = order.Id.ToString(), ["order_state"] = "completed" });
        Assert.Empty(service.GetOrders());
        Assert.Equal(["details success", "claimed 5001 en_route", "failed", "state success"], events.Take(4));
        Assert.Contains("teleported", events[4]);   // a failed report is answered with why; "waiting" is not answered
        Assert.Equal(["completed 5001"], events.Skip(5));

        // Logout drops the current customer.
        service.Logout();
        Assert.Null(service.CurrentCustomer());
    }

    [Fact]
    public void The_inbox_counts_reads_and_deletes_the_members_messages()
    {
        MarketingCloudSdk.Reset();
        var push = new RegisterMobilePush();
        var inbox = new InboxMessageManager();
        push.UpdateSubscriberKey("1000001");
        // SetAttributes stores the card number under CRCID and turns push on.
        push.SetAttributes("4400000000011", true);
        Assert.Equal("4400000000011", MarketingCloudSdk.Instance.RegistrationManager.Attributes["CRCID"]);
        Assert.True(MarketingCloudSdk.Instance.PushMessageManager.IsPushEnabled);

        // Everyone's three live messages and Ada's own; last week's ad has expired.
        List<InboxNotification> messages = inbox.GetMessages("1000001");
        Assert.Equal(4, inbox.GetMessageCount());
        Assert.Equal(["Welcome back, Ada", "This week's ad is here", "A coupon for you", "Recipe of the month"], messages.Select(m => m.Subject));
        Assert.Equal("https://www.drarino.localhost/coupon?cid=100201", messages[2].ActionUrl);

        // Marking one message read keeps it in the total count and lowers the unread count from 4
        // to 3.
        inbox.MarkMessageAsRead(messages[0]);
        Assert.Equal((4, 3), (inbox.GetMessageCount(), inbox.GetUnreadMessageCount()));

        // Deleting all messages empties this member's inbox only.
        inbox.MarkAllMessagesDeleted();
        Assert.Equal(0, inbox.GetMessageCount());
        Assert.Empty(inbox.GetMessages("1000001"));
        Assert.Equal(4, inbox.GetMessages("1000002").Count);   // another member keeps theirs
    }
}
