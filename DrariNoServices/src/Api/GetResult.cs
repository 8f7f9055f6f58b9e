/*
 * Holds a result of type T with an internal completion flag.
 */
namespace DrariNo.Services.Api
{
    public class GetResult<T>
    {
        internal T Result { get; set; }

        internal bool IsComplete { get; set; }
    }
}
