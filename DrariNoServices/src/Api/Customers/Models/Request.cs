using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Api.Customers.Models;

/// <summary>
/// A request body that names only the member.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Request model")]
internal sealed class Request<T>
{
    public T MemberId { get; set; }
}
