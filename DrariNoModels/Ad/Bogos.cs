using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Ad;

/// <summary>
/// A buy-one-get-one deal of the weekly ad landing page.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class Bogos
{
}
