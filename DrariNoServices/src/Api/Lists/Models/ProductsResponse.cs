/*
 * One page of product results plus the total page count. Result may be null.
 */
using System.Diagnostics.CodeAnalysis;
using DrariNo.Models.Lists;

namespace DrariNo.Services.Api.Lists.Models;

[ExcludeFromCodeCoverage(Justification = "Response model")]
internal sealed class ProductsResponse
{
    public List<ProductResult>? Result { get; set; }
    public int TotalPageCount { get; set; }
}
