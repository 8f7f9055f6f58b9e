using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Flybuy;

/// <summary>
/// The pickup customer's car, stored as the localized type and colour names.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Customer
{
    public string CarType { get; set; }

    public string CarColor { get; set; }
}
