namespace DrariNo.Models.Lists;

/// <summary>
/// A list starter tile: the starter and its first image.
/// </summary>
public class ListStarterDisplay
{
    public ListStarterDisplay(ListStarter listStarter)
    {
        ListStarter = listStarter;
    }

    public ListStarter ListStarter { get; }

    public string ListStarterImageAbsoluteURL => ListStarter?.ListStarterImages?.FirstOrDefault()?.ListStarterImageAbsoluteURL;
}
