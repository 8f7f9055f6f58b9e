/*
 * One list starter image; ListStarterDisplay shows only the first one.
 */
namespace DrariNo.Models.Lists;

public class ListStarterImage
{
    public string ListStarterImageAbsoluteURL { get; set; }
}
