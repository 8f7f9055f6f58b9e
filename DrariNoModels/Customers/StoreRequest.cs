using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Customers;

/// <summary>
/// Request for the details of one store.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Request model")]
public class StoreRequest
{
    public string Appcode { get; set; }

    public string TransactionID { get; set; }

    public string AppVer { get; set; }

    public string StoreID { get; set; }

    public bool IsChildStore { get; set; }
}
