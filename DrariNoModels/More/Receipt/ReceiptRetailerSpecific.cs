using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.More.Receipt;

/// <summary>
/// Retailer data of a receipt; an ECommerceChannelId other than empty or "-1" marks an online order.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Response model")]
public class ReceiptRetailerSpecific
{
    public string ItemsSold { get; set; }

    public string ECommerceChannelId { get; set; }

    public ReceiptRewards Rewards { get; set; }
}
