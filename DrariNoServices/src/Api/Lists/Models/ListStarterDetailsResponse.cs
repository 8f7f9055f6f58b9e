/*
 * Response shape for list starter details: the starter ID and its products, both nullable.
 */
using System.Diagnostics.CodeAnalysis;
using DrariNo.Models.Lists;

namespace DrariNo.Services.Api.Lists.Models;

[ExcludeFromCodeCoverage(Justification = "Response model")]
public sealed class ListStarterDetailsResponse
{
    public string? ListStarterID { get; set; }

    public List<Product>? Products { get; set; }
}
