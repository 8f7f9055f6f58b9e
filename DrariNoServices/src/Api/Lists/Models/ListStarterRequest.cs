/*
 * Request body for fetching list starters: banner, paging values and an optional starter ID, all
 * nullable.
 */
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Api.Lists.Models;

[ExcludeFromCodeCoverage(Justification = "Request model")]
internal sealed class ListStarterRequest
{
    public int? BannerId { get; set; }
    public int? PaginationLimit { get; set; }
    public int? PaginationOffset { get; set; }
    public string? ListStarterId { get; set; }
}
