using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Flybuy;

/// <summary>
/// A curbside pickup order. OrderState is created, delay, ready or completed; CustomerState is
/// created, en_route, arrived, waiting or completed.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Order
{
    public int Id { get; set; }

    public string Number { get; set; }

    public string RedeemCode { get; set; }

    public string OrderState { get; set; }

    public string CustomerState { get; set; }

    public DateTime PickupStart { get; set; }

    public Site Site { get; set; }
}
