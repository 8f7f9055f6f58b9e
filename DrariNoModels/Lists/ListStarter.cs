namespace DrariNo.Models.Lists;

/// <summary>
/// A ready-made list (for example a recipe or occasion) the member can add products from.
/// </summary>
public class ListStarter
{
    public string ListStarterID { get; set; }

    public string ListStarterTitle { get; set; }

    public string ListStarterSubTitle { get; set; }

    public List<ListStarterImage> ListStarterImages { get; set; }
}
