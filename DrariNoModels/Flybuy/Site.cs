using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Flybuy;

/// <summary>
/// The store of a pickup order; Number is the store id.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Site
{
    public string Name { get; set; }

    public string Number { get; set; }

    /// <summary>
    /// The pickup text formats the site itself, which shows its name.
    /// </summary>
    public override string ToString() => Name;
}
