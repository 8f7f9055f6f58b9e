/*
 * Response wrapper holding the list starters that the service returns.
 */
namespace DrariNo.Models.Lists;

public class ListStarterResult
{
    public List<ListStarter> ListStarters { get; set; }
}
