/*
 * Holds a redirected URL string, a success flag and an error message typed only as object.
 */
namespace DrariNo.Services.Api.MobileFirst.Models
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage(Justification = "Response model")]
    internal sealed class CouponRedirectUrlResponse
    {
        public string RedirectedUrl { get; set; }

        public bool IsSuccess { get; set; }

        public object ErrorMessage { get; set; }
    }
}
